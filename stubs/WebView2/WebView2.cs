// Stand-in for Edge's WebView2 control (a Windows-only browser runtime, not rebuilt here):
// only the members FileUP uses. It shows the address it was sent to instead of rendering it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    /// <summary>
    /// Imitates WebView2 without a browser: after EnsureCoreWebView2Async, which finishes at once,
    /// Navigate only writes the address into a label instead of loading the page.
    /// </summary>
    public class CoreWebView2
    {
        private readonly Action<string> navigate;

        internal CoreWebView2(Action<string> navigate)
        {
            this.navigate = navigate;
        }

        public void Navigate(string uri)
        {
            navigate(uri);
        }
    }

    public class CoreWebView2CreationProperties
    {
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        private readonly Label address = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public WebView2()
        {
            Controls.Add(address);
        }

        public bool AllowExternalDrop { get; set; }
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public double ZoomFactor { get; set; }
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Color DefaultBackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 == null)
                CoreWebView2 = new CoreWebView2(uri => address.Text = uri);
            return Task.CompletedTask;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

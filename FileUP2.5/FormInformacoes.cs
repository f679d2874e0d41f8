/*
 * Shows the program manual: on load it waits for the WebView2 runtime to initialize, then
 * navigates the embedded view to a fixed remote document.
 */
using MetroFramework.Forms;
using Microsoft.Web.WebView2.Core;
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace FileUP2._5
{
    public partial class FormInformacoes : MetroForm
    {
        public FormInformacoes()
        {
            InitializeComponent();
        }

        private async void FormInformacoes_Load(object sender, EventArgs e)
        {
            // CoreWebView2 is not available until this await finishes, so Navigate must come after
            // it.
            await webView21.EnsureCoreWebView2Async();
            webView21.CoreWebView2.Navigate("https://manuais.example/interno/manuais/manual_fileup.pdf");
            webView21.Refresh();
        }

        private void webView21_Click(object sender, EventArgs e)
        {

        }
    }
}

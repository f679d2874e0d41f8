// Stand-in for the MetroFramework library (MetroModernUI is not served here): the surface FileUP uses,
// on plain WinForms controls. Dark theme = dark background, light text.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    /// <summary>
    /// Imitates MetroFramework's controls with plain WinForms ones. Most Theme setters only
    /// recolour the control through MetroPalette.Apply, whereas the library paints its controls
    /// itself.
    /// </summary>
    public enum MetroColorStyle { Default, Black, White, Silver, Blue, Green, Lime, Teal, Orange, Brown, Pink, Magenta, Purple, Red, Yellow }

    public enum MetroThemeStyle { Default, Light, Dark }

    internal static class MetroPalette
    {
        public static readonly Color DarkBack = Color.FromArgb(17, 17, 17);

        public static Color Style(MetroColorStyle style)
        {
            switch (style)
            {
                case MetroColorStyle.Teal: return Color.FromArgb(0, 170, 173);
                case MetroColorStyle.Red: return Color.FromArgb(209, 17, 65);
                case MetroColorStyle.White: return Color.White;
                default: return Color.FromArgb(0, 174, 219);
            }
        }

        public static void Apply(Control control, MetroThemeStyle theme, MetroColorStyle style, bool useStyleColors)
        {
            bool dark = theme == MetroThemeStyle.Dark;
            control.BackColor = dark ? DarkBack : SystemColors.Control;
            control.ForeColor = useStyleColors ? Style(style) : (dark ? Color.Gainsboro : SystemColors.ControlText);
        }
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormTextAlign { Left, Center, Right }

    public class MetroForm : Form
    {
        private MetroThemeStyle theme;
        public MetroColorStyle Style { get; set; }
        public MetroFormTextAlign TextAlign { get; set; }

        public MetroThemeStyle Theme
        {
            get { return theme; }
            set { theme = value; MetroPalette.Apply(this, value, Style, false); }
        }
    }
}

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
        private MetroThemeStyle theme;
        private bool useStyleColors;
        public MetroColorStyle Style { get; set; }
        public bool UseSelectable { get; set; }
        public MetroThemeStyle Theme { get { return theme; } set { theme = value; MetroPalette.Apply(this, theme, Style, useStyleColors); } }
        public bool UseStyleColors { get { return useStyleColors; } set { useStyleColors = value; MetroPalette.Apply(this, theme, Style, value); } }
    }

    public class MetroLabel : Label
    {
        private MetroThemeStyle theme;
        private bool useStyleColors;
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get { return theme; } set { theme = value; MetroPalette.Apply(this, theme, Style, useStyleColors); } }
        public bool UseStyleColors { get { return useStyleColors; } set { useStyleColors = value; MetroPalette.Apply(this, theme, Style, value); } }
    }

    public class MetroProgressBar : ProgressBar
    {
        /// <summary>
        /// This is only stored, and the bar still draws as a plain ProgressBar, while the library's
        /// bar can hide its percentage text.
        /// </summary>
        public bool HideProgressText { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        private MetroThemeStyle theme;
        public MetroColorStyle Style { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
        /// <summary>
        /// The watermark settings are kept but never drawn, unlike in the library's text box.
        /// </summary>
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }
        public MetroTextButton CustomButton { get; } = new MetroTextButton();
        public MetroThemeStyle Theme { get { return theme; } set { theme = value; MetroPalette.Apply(this, value, Style, false); } }

        public class MetroTextButton : Button
        {
            public MetroColorStyle Style { get; set; }
            public MetroThemeStyle Theme { get; set; }
            public bool UseSelectable { get; set; }
        }
    }
}

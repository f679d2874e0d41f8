/*
 * Read-only text preview of a batch report before it is emailed. The caller sets configuracoes and
 * html before showing the form and reads result afterwards: Yes only after ENVIAR E-MAIL,
 * otherwise No, also when the window is closed another way.
 */
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FileUP.Classes;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace FileUP2._5
{
    public partial class FormVisualizaEmail : MetroForm
    {
        public Configuracoes configuracoes;
        public string html;
        public DialogResult result = DialogResult.No;

        private TextBox txtRelatorio;
        private MetroLabel lblDestinatario;
        private MetroButton btnEnviar;
        private MetroButton btnFechar;

        public FormVisualizaEmail()
        {
            InitializeComponent();
        }

        private void FormVisualizaEmail_Load(object sender, EventArgs e)
        {
            lblDestinatario.Text = "Enviar para: " + configuracoes?.usuario?.Email;
            txtRelatorio.Text = TextoDoRelatorio(html);
        }

        // O relatório em texto: uma linha por linha da tabela, colunas separadas por " | "
        private static string TextoDoRelatorio(string relatorio)
        {
            // Null html gives empty text. Example: <td>A</td><td>B</td> becomes <td>A | B</td>;
            // ends of rows, paragraphs and headings and br tags then become line breaks, remaining
            // tags are stripped and entities decoded, leaving A | B.
            string texto = Regex.Replace(relatorio ?? string.Empty, @"</t[dh]>\s*<t[dh][^>]*>", " | ");
            texto = Regex.Replace(texto, @"<br\s*/?>|</(p|h\d|tr)>", "\r\n");
            return WebUtility.HtmlDecode(Regex.Replace(texto, "<[^>]+>", string.Empty)).Trim();
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            result = DialogResult.Yes;
            this.Close();
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            result = DialogResult.No;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtRelatorio = new TextBox();
            this.lblDestinatario = new MetroLabel();
            this.btnEnviar = new MetroButton();
            this.btnFechar = new MetroButton();
            this.SuspendLayout();
            //
            // txtRelatorio
            //
            this.txtRelatorio.Location = new Point(23, 63);
            this.txtRelatorio.Multiline = true;
            this.txtRelatorio.Name = "txtRelatorio";
            this.txtRelatorio.ReadOnly = true;
            this.txtRelatorio.ScrollBars = ScrollBars.Both;
            this.txtRelatorio.Size = new Size(754, 330);
            this.txtRelatorio.WordWrap = false;
            //
            // lblDestinatario
            //
            this.lblDestinatario.AutoSize = true;
            this.lblDestinatario.Location = new Point(23, 404);
            this.lblDestinatario.Name = "lblDestinatario";
            this.lblDestinatario.Theme = MetroFramework.MetroThemeStyle.Dark;
            //
            // btnEnviar
            //
            this.btnEnviar.Location = new Point(543, 400);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new Size(114, 23);
            this.btnEnviar.Text = "ENVIAR E-MAIL";
            this.btnEnviar.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnEnviar.UseSelectable = true;
            this.btnEnviar.Click += new EventHandler(this.btnEnviar_Click);
            //
            // btnFechar
            //
            this.btnFechar.Location = new Point(663, 400);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(114, 23);
            this.btnFechar.Text = "FECHAR";
            this.btnFechar.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnFechar.UseSelectable = true;
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            //
            // FormVisualizaEmail
            //
            this.ClientSize = new Size(800, 440);
            this.Controls.Add(this.txtRelatorio);
            this.Controls.Add(this.lblDestinatario);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.btnFechar);
            this.Name = "FormVisualizaEmail";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = MetroFramework.MetroColorStyle.Teal;
            this.Text = "Relatório do Lote";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Load += new EventHandler(this.FormVisualizaEmail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows a document in an embedded web view so the user can enter or pick a key, skip the document
 * or mark it for deletion. Chave carries the outcome: a key, "DEL", "SKIP", "False" or "CLOSE".
 * Every button goes through retornaChave, which writes the same value to Chave and
 * arquivoAtual.chave and closes the form, except when a proposed key is declined.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;
using System.Data.SqlClient;
using FileUP.Classes;
using System.Security.Cryptography;
using MetroFramework;
using Microsoft.Web.WebView2.Core;

namespace FileUP2._5
{
    public partial class FormCorrigeErro : MetroForm
    {
        /// <summary>
        /// Supplies the path and file name for the preview and receives the chosen key.
        /// </summary>
        public Arquivo arquivoAtual = new Arquivo();
        /// <summary>
        /// "CLOSE" means no decision and "False" a declined key; Load treats both as nothing to
        /// prefill.
        /// </summary>
        public string Chave = "CLOSE";
        public FormCorrigeErro()
        {
            InitializeComponent();
        }

        private async void FormCorrigeErro_Load(object sender, EventArgs e)
        {
            // CoreWebView2 is only usable after this await completes, so Navigate must follow it.
            await webView21.EnsureCoreWebView2Async();
            // With fileName set it is appended to originalPath with no separator; otherwise a
            // backslash is added, e.g. "C:\in" and "a.pdf" give "C:\in\a.pdf".
            webView21.CoreWebView2.Navigate(!string.IsNullOrEmpty(arquivoAtual.fileName) ? arquivoAtual.originalPath + arquivoAtual.fileName : arquivoAtual.originalPath + "\\" + arquivoAtual.originalFileName);
            webView21.Refresh();

            if (Chave != "CLOSE" && Chave != "False")
            {
                txtChave.Text = Chave;
            }

            txtChave.Focus();
        }

        private void btnBuscarChave_Click(object sender, EventArgs e)
        {
            using FormBuscaChave formBuscaChave = new FormBuscaChave();
            formBuscaChave.ShowDialog();
            // The search result is handled like typed text, so an empty result changes nothing and
            // the form stays open.
            retornaChave(formBuscaChave.chave);
        }

        private void retornaChave(string chave)
        {
            // Empty input, such as GRAVAR with a blank box, is ignored.
            if (!string.IsNullOrEmpty(chave))
            {
                // "DEL" and "SKIP" close at once; any other text asks for Yes/No confirmation
                // first.
                if (chave != "DEL" && chave != "SKIP")
                {
                    DialogResult msgBox = MessageBox.Show("Deseja utilizar a Chave:" + chave + "?", "ATENÇÃO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (msgBox == DialogResult.Yes)
                    {
                        arquivoAtual.chave = chave;
                        Chave = chave;
                        txtChave.Text = chave;
                        txtChave.Refresh();
                        this.Close();
                    }
                    else
                    {
                        // Declining records "False" and leaves the form open for another try.
                        arquivoAtual.chave = "False";
                        Chave = "False";
                    }
                }
                else
                {
                    arquivoAtual.chave = chave;
                    Chave = chave;
                    txtChave.Text = chave;
                    txtChave.Refresh();
                    this.Close();
                }
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            retornaChave(txtChave.Text);
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            DialogResult msgBox = MessageBox.Show("Tem certeza que deseja excluir o arquivo?", "ATENÇÂO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (msgBox == DialogResult.Yes)
            {
                retornaChave("DEL");
            }
        }

        private void btnPular_Click(object sender, EventArgs e)
        {
            retornaChave("SKIP");
        }

        private void FormCorrigeErro_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close with an empty box forces "CLOSE"; otherwise Chave keeps its
                // last value, such as "False" or the prefilled key.
                if (txtChave.Text.Length == 0)
                {
                    Chave = "CLOSE";
                }
            }
        }
    }
}

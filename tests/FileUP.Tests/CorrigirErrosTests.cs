/*
 * Tests the "Corrigir Erros" pass and the key-search window. Dialogos answers confirmations and
 * drives FormCorrigeErro per file. The first test seeds three PDFs in the erros folder and handles
 * each one differently: save, skip or delete. A second run then cancels on a new file. Afterwards
 * the test checks what was moved to the output folder and what stayed behind. The second test
 * checks FormBuscaChave's input validation, its results grid and double-click selection.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FileUP.Classes;
using FileUP2._5;
using MetroFramework.Controls;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

namespace FileUP.Tests
{
    // "Corrigir Erros" (processaLote(true) com FormCorrigeErro) e a busca de chave (FormBuscaChave)
    public class CorrigirErrosTests
    {
        /// <summary>
        /// Clicks btnCorrigeErros and waits until DebugBox contains "PROCESSO FINALIZADO!", passing
        /// 300 to Ambiente.Esperar.
        /// </summary>
        private static string CorrigirErros(FormPrincipal form)
        {
            MetroTextBox log = Ambiente.Campo<MetroTextBox>(form, "DebugBox");
            Ambiente.Campo<MetroButton>(form, "btnCorrigeErros").PerformClick();
            Ambiente.Esperar(() => log.Text.Contains("PROCESSO FINALIZADO!"), 300);
            return log.Text;
        }

        private static void Clicar(Form f, string botao)
        {
            Ambiente.Campo<Button>(f, botao).PerformClick();
        }

        [Fact]
        public void CorrigirErros_GravaPulaExcluiECancela()
        {
            Ambiente a = Ambiente.Novo();
            foreach (string nome in new[] { "a", "b", "c" })
                Pdfs.Criar(a.Entrada + "erros/" + nome + ".pdf", (string)null);
            int perguntas = 0;
            string enderecoA = null;

            // Only the first question starting with "Deseja utilizar" is answered No; every later
            // question and any other prompt gets Yes. Thanks to &&, perguntas only increments on
            // matching questions.
            using (Dialogos dialogos = new Dialogos(texto => texto.StartsWith("Deseja utilizar") && ++perguntas == 1 ? DialogResult.No : DialogResult.Yes, f =>
            {
                FormCorrigeErro corrige = (FormCorrigeErro)f;
                // Each file is handled by its original name: a.pdf gets a key and is saved, b.pdf
                // is skipped, c.pdf is deleted, and any other file closes the form.
                switch (corrige.arquivoAtual.originalFileName)
                {
                    case "a.pdf":
                        enderecoA = Ambiente.Campo<WebView2>(f, "webView21").Controls[0].Text;
                        Ambiente.Campo<MetroTextBox>(f, "txtChave").Text = Ambiente.ChaveNFe;
                        Clicar(f, "btnGravar");
                        // Closes only if btnGravar left the form open.
                        if (f.Visible)
                            f.Close();
                        break;
                    case "b.pdf":
                        Clicar(f, "btnPular");
                        break;
                    case "c.pdf":
                        Clicar(f, "btnExcluir");
                        break;
                    // On the second run d.pdf lands here, and closing the form must produce
                    // "CORREÇÃO DE ERROS CANCELADA".
                    default:
                        f.Close();
                        break;
                }
            }))
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                CorrigirErros(form);
                Assert.Contains("Correção inválida, verifique!", dialogos.Mensagens);
                Assert.Contains("Tem certeza que deseja excluir o arquivo?", dialogos.Mensagens);

                Pdfs.Criar(a.Entrada + "erros/d.pdf", (string)null);
                // The log is cleared, otherwise the earlier "PROCESSO FINALIZADO!" would end the
                // next wait at once.
                Ambiente.Campo<MetroTextBox>(form, "DebugBox").Text = "";
                CorrigirErros(form);
                Assert.Contains("CORREÇÃO DE ERROS CANCELADA", dialogos.Mensagens);
                form.Dispose();
            }

            Assert.EndsWith("a.pdf", enderecoA);
            // Backslashes are normalized so the viewer's address can be compared with the erros
            // folder path.
            Assert.StartsWith(a.Entrada + "erros", enderecoA.Replace('\\', '/'));
            Assert.Single(Directory.GetFiles(a.Saida, Ambiente.ChaveNFe + "_*.pdf"));
            // b.pdf (skipped) and d.pdf (cancelled) remain; ordinal sorting keeps the expected
            // order fixed.
            Assert.Equal(new[] { "b.pdf", "d.pdf" }, Directory.GetFiles(a.Entrada + "erros").Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));
        }

        [Fact]
        public void BuscaChave_ValidaEListaOsDocumentosDoTenant()
        {
            Ambiente.Novo();
            using (Dialogos dialogos = new Dialogos())
            {
                Ambiente.ContextoDaInterface();
                FormBuscaChave busca = new FormBuscaChave();
                busca.Show();
                DataGridView grade = Ambiente.Campo<DataGridView>(busca, "dgDados");
                // Waits until btnBuscar can take focus before clicking.
                Ambiente.Esperar(() => Ambiente.Campo<Button>(busca, "btnBuscar").CanSelect);

                // An empty NF, then "12a", then a valid NF and series must yield exactly the two
                // validation messages and then results.
                Clicar(busca, "btnBuscar");
                busca.txtNF.Text = "12a";
                Clicar(busca, "btnBuscar");
                busca.txtNF.Text = "1234";
                busca.txtSerie.Text = "1";
                Clicar(busca, "btnBuscar");
                Ambiente.Esperar(() => grade.Rows.Count > 0);

                Assert.Equal(new[] { "DIGITE O NUMERO DA NF/CT-E!", "NF E SÉRIE DEVEM SER NUMÉRICAS!" }, dialogos.Mensagens);
                Assert.Equal(new[] { "35240512345678000190550010000012341000012345", "35240522333444000155550010000012341000012346" },
                    grade.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[6].Value.ToString()).OrderBy(c => c));
                // Column 6 holds the access key; double-clicking the selected row must set
                // busca.chave and hide the form.
                DataGridViewRow linha = grade.Rows.Cast<DataGridViewRow>().First(r => r.Cells[6].Value.ToString() == Ambiente.ChaveNFe);
                linha.Selected = true;
                Ambiente.Invocar(busca, "dgDados_DoubleClick");

                Assert.Equal(Ambiente.ChaveNFe, busca.chave);
                Ambiente.Esperar(() => !busca.Visible);
            }
        }
    }
}

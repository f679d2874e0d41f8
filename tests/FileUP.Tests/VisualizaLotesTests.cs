/*
 * Covers the lote viewer, whether opened from FormPrincipal or built directly as
 * FormVisualizaLotes. The tests exercise the per-lote report and its email, Reintegrar with
 * Brudam, with ESL Cloud and with neither, and the manual viewer. Lotes come either from a JSON
 * file written to Ambiente.PastaDados before the form opens, or from a list assigned to lotes
 * before Show. Forms opened by the code under test go to the Dialogos formulario callback, which
 * inspects and closes them, while plain messages collect in Mensagens. A row is selected with
 * SelecionarLote before each double click or reintegration.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using FileUP.Classes;
using FileUP2._5;
using MetroFramework.Controls;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Xunit;

namespace FileUP.Tests
{
    // "Visualiza Lotes" (relatório, e-mail, Reintegrar) e "Visualizar Manual"
    public class VisualizaLotesTests
    {
        /// <summary>
        /// Clears any default selection first so only the first cell of the given row is selected.
        /// </summary>
        private static void SelecionarLote(Form f, int indice)
        {
            DataGridView grade = Ambiente.Campo<DataGridView>(f, "dgLotes");
            grade.ClearSelection();
            grade.Rows[indice].Cells[0].Selected = true;
        }

        [Fact]
        public void RelatorioDoLote_EnviadoPorEmailSoParaEmailValido()
        {
            Ambiente a = Ambiente.Novo(c => c.configESL.Add(new ESLCloud { tenant = "transportesteste", Token = "esl-token-0001", identificador = "Transportes Teste", Ativo = true }));
            var lotes = new List<Lote>
            {
                new Lote { loteID = 1, loteIdentifier = "lote-um" },
                new Lote { loteID = 2, loteIdentifier = "lote-dois", arquivos = { new Arquivo { originalFileName = "scan01.pdf", chave = Ambiente.ChaveNFe, processado = true, status = FileUP.Classes.Enum.Status.Erro_integracao, OBS = "SEM RESPOSTA DO TMS" } } }
            };
            // Overwrites lotes2.5.json before the viewer opens, so the grid shows exactly these
            // two lotes.
            File.WriteAllText(Ambiente.PastaDados + "lotes2.5.json", JsonConvert.SerializeObject(lotes));
            List<string> linhasDaGrade = null;
            string relatorio = null;

            // The callback runs for each form opened; the viewer branch drives the report, and the
            // email branch captures its text and sends it.
            using (new Dialogos(formulario: async f =>
            {
                if (f is FormVisualizaLotes)
                {
                    linhasDaGrade = Ambiente.Campo<DataGridView>(f, "dgLotes").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
                    // Row 1 is lote-dois, the only lote with a file to report.
                    SelecionarLote(f, 1);
                    Ambiente.Invocar(f, "dgLotes_DoubleClick");
                    // Waits until the email form has set relatorio and has closed, then pauses
                    // briefly before closing the viewer.
                    while (relatorio == null || Application.OpenForms.OfType<FormVisualizaEmail>().Any())
                        await Task.Delay(50);
                    await Task.Delay(500);
                    f.Close();
                }
                else if (f is FormVisualizaEmail)
                {
                    relatorio = Ambiente.Campo<TextBox>(f, "txtRelatorio").Text;
                    Ambiente.Campo<Button>(f, "btnEnviar").PerformClick();
                }
            }))
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                Ambiente.Campo<MetroButton>(form, "btnVisualizaLotes").PerformClick();
                // The first send must produce exactly one stored email mentioning lote-dois.
                Ambiente.Esperar(() => Ambiente.Linhas("select * from emails where html like '%lote-dois%'") == 1);

                a.Config.usuario.Email = "email-invalido";
                a.Salvar();
                // Resets relatorio so the email branch fills it again when the viewer reopens with
                // the invalid address.
                relatorio = null;
                Ambiente.Campo<MetroButton>(form, "btnVisualizaLotes").PerformClick();
                // The form's configuracoes field must already hold the invalid address after the
                // viewer reopens.
                Assert.Equal("email-invalido", Ambiente.Campo<Configuracoes>(form, "configuracoes").usuario.Email);
                // a execução depois de Visualiza Lotes ainda marca tbdImagens
                Pdfs.Criar(a.Entrada + Ambiente.ChaveNFe + ".pdf", (string)null);
                VerificarPastaTests.VerificarPasta(form);
                form.Dispose();
            }

            Assert.Equal(new[] { "Lote 1 | lote-um", "Lote 2 | lote-dois" }, linhasDaGrade);
            // Report lines read name | key | status | SIM | NÃO | OBS for the processado file.
            Assert.Contains("scan01.pdf | " + Ambiente.ChaveNFe + " | Erro_integracao | SIM | NÃO | SEM RESPOSTA DO TMS", relatorio);
            // The count is still 1, so nothing was sent to the invalid address.
            Assert.Equal(1, Ambiente.Linhas("select * from emails where html like '%lote-dois%'"));
            Arquivo integrado = Ambiente.Lotes().Last().arquivos.Single();
            // The single file of the last saved lote must be marked integrado = 1 in tbdImagens.
            Assert.Equal(1, Ambiente.Linhas("use comprovantes select * from tbdImagens where idImagem = '" + integrado.guid + "' and integrado = 1"));
        }

        [Fact]
        public void Reintegrar_ReenviaAoBrudamOsArquivosNaoIntegrados()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraBrudam = true;
                // The wrong tokenFixo makes the first run leave every file processado but not
                // integrado.
                c.brudamConfig = new Brudam { tenant = "transportesteste", tokenFixo = "token-errado", ocorrencia = 1, tipoEnvio = 0 };
            });
            Pdfs.Criar(a.Entrada + Ambiente.ChaveNFe + ".pdf", (string)null);
            Pdfs.Criar(a.Entrada + Ambiente.ChaveCTe + ".pdf", (string)null);
            using (new Dialogos())
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                VerificarPastaTests.VerificarPasta(form);
                form.Dispose();
            }
            Lote processado = Assert.Single(Ambiente.Lotes());
            Assert.All(processado.arquivos, x => Assert.True(x.processado && !x.integrado));

            // Reloads the saved settings into a.Config before editing them, so the edits start
            // from what was actually persisted.
            a.Config = ConfiguracoesTests.Salva();
            a.Config.brudamConfig.tokenFixo = "brudam-token-0001";
            // The serial settings are added only to check that reintegration keeps them when it
            // saves configuration.
            a.Config.validaSerialScanner = true;
            a.Config.serialNumberScanner = "SN-0001";
            a.Salvar();
            using (Dialogos dialogos = new Dialogos())
            {
                Ambiente.ContextoDaInterface();
                FormVisualizaLotes lotes = new FormVisualizaLotes { lotes = Ambiente.Lotes() };
                lotes.Show();
                SelecionarLote(lotes, 0);
                Ambiente.Invocar(lotes, "toolReintegrar_ClickAsync");
                Ambiente.Esperar(() => dialogos.Mensagens.Contains("REINTEGRAÇÃO CONCLUÍDA COM SUCESSO!"));
                lotes.Dispose();
            }

            List<Lote> depois = Ambiente.Lotes();
            // Reintegration adds a second lote (IDs 1 and 2) and the saved lotes counter becomes
            // 2.
            Assert.Equal(new[] { 1, 2 }, depois.Select(l => l.loteID));
            Configuracoes salva = ConfiguracoesTests.Salva();
            Assert.Equal(2, salva.lotes);
            Assert.True(salva.validaSerialScanner);
            Assert.Equal("SN-0001", salva.serialNumberScanner);
            // Both files of the new lote must be integrated with an OBS starting with the
            // occurrence-1 text.
            Assert.Equal(2, depois[1].arquivos.Count(x => x.integrado && x.OBS.StartsWith("Ocorrência 1 registrada para")));
            Assert.True(depois[1].integrado);
        }

        [Fact]
        public void Reintegrar_ReenviaAoESLCloud()
        {
            Ambiente.Novo();
            // Configurações com "Integra ESL Cloud?" marcado: a janela salva ao fechar, com a configuração ESL do tenant
            using (new Dialogos(formulario: async f =>
            {
                // Waits until the settings form has loaded before ticking chkESLCloud; closing
                // then triggers the save.
                await ConfiguracoesTests.Carregado(f);
                Ambiente.Campo<CheckBox>(f, "chkESLCloud").Checked = true;
                f.Close();
            }))
            {
                Ambiente.ContextoDaInterface();
                using (FormConfig config = new FormConfig())
                {
                    config.ShowDialog();
                    // Polls the saved settings until at least one configESL entry exists.
                    Ambiente.Esperar(() => ConfiguracoesTests.Salva().configESL.Count > 0);
                }
            }
            // Counts requests received so far, so that Skip(antes) searches only the ones sent by
            // this reintegration.
            int antes = Ambiente.Recebidos().Count;
            // The file already carries a fileName and URLDireta, which the ESL Cloud submission
            // works from.
            Lote lote = new Lote { loteID = 1, loteIdentifier = "lote-esl", arquivos = { new Arquivo { chave = Ambiente.ChaveNFe, processado = true, fileName = "nfe.pdf", URLDireta = "https://api.docstore.example/file/Transportes%20Teste/nfe.pdf" } } };
            using (Dialogos dialogos = new Dialogos())
            {
                Ambiente.ContextoDaInterface();
                FormVisualizaLotes lotes = new FormVisualizaLotes { lotes = new List<Lote> { lote } };
                lotes.Show();
                SelecionarLote(lotes, 0);
                Ambiente.Invocar(lotes, "toolReintegrar_ClickAsync");
                Ambiente.Esperar(() => dialogos.Mensagens.Count > 0);
                lotes.Dispose();
                // Only the first message is asserted, and it must be the success text.
                Assert.Equal("REINTEGRAÇÃO CONCLUÍDA COM SUCESSO!", dialogos.Mensagens[0]);
            }
            Assert.True(Ambiente.Lotes().Last().arquivos.Single().integrado);
            Assert.Contains(Ambiente.Recebidos().Skip(antes), r => (string)r.host == "transportesteste.eslcloud.com.br" && (string)r.caminho == "/api/freight_invoice_delivery_receipts");
        }

        [Fact]
        public void Reintegrar_SemBrudamNemESLCloud_Avisa()
        {
            Ambiente.Novo();
            // No integration is configured, so reintegration can only warn.
            Lote lote = new Lote { loteID = 1, loteIdentifier = "lote-um", arquivos = { new Arquivo { chave = Ambiente.ChaveNFe, processado = true } } };
            using (Dialogos dialogos = new Dialogos())
            {
                Ambiente.ContextoDaInterface();
                FormVisualizaLotes lotes = new FormVisualizaLotes { lotes = new List<Lote> { lote } };
                lotes.Show();
                SelecionarLote(lotes, 0);
                Ambiente.Invocar(lotes, "toolReintegrar_ClickAsync");
                // Exactly three messages are expected; only the first two are checked.
                Ambiente.Esperar(() => dialogos.Mensagens.Count == 3);
                lotes.Dispose();

                Assert.StartsWith("NENHUM ARQUIVO VÁLIDO PARA REINTEGRAÇÃO", dialogos.Mensagens[0]);
                Assert.StartsWith("OPERAÇÃO DISPONÍVEL APENAS PARA INTEGRAÇÃO BRUDAM OU ESLCLOUD", dialogos.Mensagens[1]);
            }
        }

        [Fact]
        public void VisualizarManual_MostraOEnderecoDoManual()
        {
            Ambiente.Novo();
            string endereco = null;
            using (new Dialogos(formulario: f =>
            {
                // The manual address is read as the text of the WebView2's first child control
                // before the form is closed.
                endereco = Ambiente.Campo<WebView2>(f, "webView21").Controls[0].Text;
                f.Close();
            }))
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                Ambiente.Campo<MetroButton>(form, "btnManual").PerformClick();
                form.Dispose();
            }
            Assert.Equal("https://manuais.example/interno/manuais/manual_fileup.pdf", endereco);
        }
    }
}

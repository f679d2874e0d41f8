/*
 * Drives FormConfig and the main window's F7 toggle through xUnit tests, with Dialogos
 * intercepting every form and message box the code under test shows. Each test seeds an Ambiente
 * configuration and opens the form. The Dialogos callback then waits for Carregado, edits controls
 * and clicks private handlers by name. The form is shown modally, so the outer code only resumes
 * after the callback calls f.Close(). Values are captured into locals inside the callback and
 * asserted afterwards, together with what Salva reads back from config.json.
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
using Newtonsoft.Json;
using Xunit;

namespace FileUP.Tests
{
    // "Configurações": FormConfig (carga, salvar, exportar/importar, certificados, integrações) e o F7 da janela principal
    public class ConfiguracoesTests
    {
        /// <summary>
        /// Shortens Ambiente.Campo, which fetches a form's private control or field by its member
        /// name.
        /// </summary>
        private static T Campo<T>(Form f, string nome)
        {
            return Ambiente.Campo<T>(f, nome);
        }

        /// <summary>
        /// Polls every 50 ms until the asynchronous load has filled both the tenant combo and the
        /// input-folder box, since they are filled separately. There is no timeout, so a load that
        /// never completes hangs the test.
        /// </summary>
        internal static async Task Carregado(Form f)
        {
            while (Campo<ComboBox>(f, "cmbTabela").Items.Count == 0 || Campo<TextBox>(f, "txtPastaEntrada").Text == "")
                await Task.Delay(50);
        }

        /// <summary>
        /// Reads config.json from Ambiente.PastaDados, so assertions see what a save actually
        /// persisted rather than any in-memory copy.
        /// </summary>
        internal static Configuracoes Salva()
        {
            return JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText(Ambiente.PastaDados + "config.json"));
        }

        // Responde a janela de arquivo do Mono (Salvar/Abrir) com o caminho dado
        private static void EscolherArquivo(Form dialogo, string caminho)
        {
            // The exact-type and DropDown-style filter picks the editable path combo, skipping
            // subclassed or list-only combos on the same dialog.
            dialogo.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = caminho;
            // Accepts either caption, so one helper answers both the export (Save) and import
            // (Open) dialogs.
            dialogo.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        }

        // Clica em Salvar e espera a mensagem que o salvamento mostra (sucesso ou erro)
        private static async Task Salvar(Form f, Dialogos dialogos)
        {
            // Takes the message count first, so the loop waits for a message produced by this
            // click and not one left by an earlier save.
            int antes = dialogos.Mensagens.Count;
            Ambiente.Invocar(f, "picSalvar_Click");
            while (dialogos.Mensagens.Count == antes)
                await Task.Delay(50);
        }

        // Os controles dados que a janela mostra; nas caixas de texto entre eles escreve "<nome>-valor"
        private static string[] Visiveis(Form f, string[] nomes)
        {
            // Visibility is read before any text is written, and only names starting with "txt"
            // are typed into. Labels in the list are only checked for visibility.
            string[] visiveis = nomes.Where(n => Campo<Control>(f, n).Visible).ToArray();
            foreach (string n in visiveis.Where(n => n.StartsWith("txt")))
                Campo<TextBox>(f, n).Text = n + "-valor";
            // Keeps the input order, so a caller can compare the result with the full list to
            // prove every field became visible.
            return visiveis;
        }

        /// <summary>
        /// Covers load, a failed and a successful save, and the main window picking up the new
        /// settings for its next run.
        /// </summary>
        [Fact]
        public void SalvaAConfiguracao_QueAJanelaPrincipalPassaAUsar()
        {
            // Brudam integration is seeded as on, so the run at the end also has to mark the image
            // as integrated in tbdImagens.
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraBrudam = true;
                c.brudamConfig = new Brudam { tenant = "transportesteste", tokenFixo = "brudam-token-0001", ocorrencia = 1 };
            });
            string novaSaida = a.Pasta + "saida2/";
            string[] tenants = null;
            string entradaMostrada = null;
            Configuracoes comSenhaErrada = null;
            Form mostrada = null;

            // The callback ignores every form except FormConfig, so other dialogs pass through
            // untouched.
            using (Dialogos dialogos = new Dialogos(formulario: async f =>
            {
                if (!(f is FormConfig))
                    return;
                mostrada = f;
                await Carregado(f);
                tenants = Campo<ComboBox>(f, "cmbTabela").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                entradaMostrada = Campo<TextBox>(f, "txtPastaEntrada").Text;
                // With no scanner present this yields the first expected message, "NENHUM SCANNER
                // ENCONTRADO!".
                Ambiente.Invocar(f, "btnDetectarScanners_Click");

                Campo<TextBox>(f, "txtPastaSaida").Text = novaSaida;
                Campo<CheckBox>(f, "chkSalvaNomeNF").Checked = true;
                Campo<TextBox>(f, "txtSenhaCertificado").Text = "errada";
                // The wrong password must make the save fail. config.json is read immediately
                // afterwards, and the assertion on comSenhaErrada expects the old output folder,
                // proving nothing was persisted.
                Ambiente.Invocar(f, "picSalvar_Click");
                comSenhaErrada = Salva();
                // The second save with the right password produces "CONFIGURAÇÕES SALVAS COM
                // SUCESSO!" and writes novaSaida and nomeiaPeloDoc.
                Campo<TextBox>(f, "txtSenhaCertificado").Text = "1234";
                Ambiente.Invocar(f, "picSalvar_Click");
                f.Close();
            }))
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                MetroButton btnConfig = Ambiente.Campo<MetroButton>(form, "btnConfig");
                // F7 is pressed twice, first hiding btnConfig and then showing it again, which
                // asserts a toggle rather than a one-way switch.
                Ambiente.Invocar(form, "DebugBox_KeyDown", new KeyEventArgs(Keys.F7));
                Assert.False(btnConfig.Visible);
                Ambiente.Invocar(form, "DebugBox_KeyDown", new KeyEventArgs(Keys.F7));
                Assert.True(btnConfig.Visible);

                // The click runs FormConfig modally and only returns after the callback closes it,
                // hence the IsDisposed check.
                btnConfig.PerformClick();
                Assert.True(mostrada.IsDisposed);

                // The main form's own configuracoes field must already hold the saved values, not
                // just config.json.
                Configuracoes usada = Ambiente.Campo<Configuracoes>(form, "configuracoes");
                Assert.Equal(novaSaida, usada.pastaSaida);
                Assert.True(usada.nomeiaPeloDoc);
                Assert.Equal("Transportes Teste", usada.tenant.tenantName);
                // a execução depois das Configurações ainda marca tbdImagens (isComprovantes do tenant configurado)
                Directory.CreateDirectory(novaSaida);
                Pdfs.Criar(a.Entrada + Ambiente.ChaveNFe + ".pdf", (string)null);
                VerificarPastaTests.VerificarPasta(form);
                form.Dispose();

                // Splitting on '\r' keeps only each message's first line, so detail lines don't
                // matter. The order must be scanner, certificate error, then success.
                Assert.Equal(new[] { "NENHUM SCANNER ENCONTRADO!", "ERRO AO VALIDAR O CERTIFICADO!", "CONFIGURAÇÕES SALVAS COM SUCESSO!" },
                    dialogos.Mensagens.Select(m => m.Split('\r')[0]));
            }
            Assert.Equal(new[] { "Legado", "Transportes Teste", "Renvetor" }, tenants);
            Assert.Equal(a.Entrada, entradaMostrada);
            Assert.Equal(a.Saida, comSenhaErrada.pastaSaida);
            // Exactly one lot with one file must exist, and that file must be marked integrated
            // both in the lot and in tbdImagens.
            Arquivo integrado = Assert.Single(Ambiente.Lotes().Single().arquivos);
            Assert.True(integrado.integrado);
            Assert.Equal(1, Ambiente.Linhas("use comprovantes select * from tbdImagens where idImagem = '" + integrado.guid + "' and integrado = 1"));
        }

        /// <summary>
        /// Exports to a file, imports a broken copy that must fail, then imports a corrected copy
        /// and saves it.
        /// </summary>
        [Fact]
        public void ExportaEImportaAConfiguracao()
        {
            // One seeded certificate lets the test check that the grid still has exactly one row
            // after import and save.
            Ambiente a = Ambiente.Novo(c =>
            {
                c.multiplosCertificados = true;
                c.certificados = new List<Certificado> { new Certificado { cnpjRaiz = "12345678", certificado = Pdfs.CriarCertificado(Pdfs.NovaPasta(), "4321"), senha = "NDMyMQ==" } };
            });
            string arquivo = a.Pasta + "exportada.json";
            string importada = a.Pasta + "outra-entrada/";
            string entradaDepois = null;
            int certificadosDepois = 0;

            // Declared before the using, so the callback can poll dialogos.Mensagens of the same
            // instance it belongs to.
            Dialogos dialogos = null;
            using (dialogos = new Dialogos(formulario: async f =>
            {
                if (f is FormConfig)
                {
                    await Carregado(f);
                    // Export opens a file dialog, which the DialogForm branch answers with
                    // arquivo.
                    Ambiente.Invocar(f, "picExportConfig_Click");
                    Configuracoes exportada = JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText(arquivo));
                    // um arquivo que a carga não aceita (senha fora de base64) mostra o erro, não o sucesso
                    string senha = exportada.senhaCertificado;
                    // Replacing the password with a value that is not base64 makes import fail, so
                    // "ERRO AO IMPORTAR" must appear instead of the success message.
                    exportada.senhaCertificado = "não é base64";
                    File.WriteAllText(arquivo, JsonConvert.SerializeObject(exportada));
                    Ambiente.Invocar(f, "picImportConfig_Click");
                    // Import finishes asynchronously, so this waits for either outcome message.
                    while (!dialogos.Mensagens.Any(m => m.StartsWith("CONFIGURAÇÕES IMPORTADAS") || m.StartsWith("ERRO AO IMPORTAR")))
                        await Task.Delay(50);
                    exportada.senhaCertificado = senha;
                    exportada.pastaEntrada = importada;
                    File.WriteAllText(arquivo, JsonConvert.SerializeObject(exportada));
                    // The second import restores the original password and changes only
                    // pastaEntrada. The loop detects completion by the text box taking the new
                    // path.
                    Ambiente.Invocar(f, "picImportConfig_Click");
                    while (Campo<TextBox>(f, "txtPastaEntrada").Text != importada)
                        await Task.Delay(50);
                    entradaDepois = Campo<TextBox>(f, "txtPastaEntrada").Text;
                    certificadosDepois = Campo<DataGridView>(f, "dgCertificados").Rows.Count;
                    // Saving is what makes the imported input folder reach config.json, as the
                    // final assertion checks.
                    Ambiente.Invocar(f, "picSalvar_Click");
                    f.Close();
                }
                else if (f.GetType().Name == "DialogForm")
                {
                    // Any form whose runtime type name is "DialogForm" is treated as the file
                    // chooser.
                    EscolherArquivo(f, arquivo);
                }
            }))
            {
                Ambiente.ContextoDaInterface();
                using (FormConfig config = new FormConfig())
                    config.ShowDialog();
                // Across both imports exactly one success and exactly one error message must have
                // appeared.
                Assert.Single(dialogos.Mensagens, "CONFIGURAÇÕES IMPORTADAS COM SUCESSO, SALVE PARA FINALIZAR");
                Assert.Single(dialogos.Mensagens, m => m.StartsWith("ERRO AO IMPORTAR CONFIGURAÇÕES"));
            }

            Assert.Equal(1, certificadosDepois);
            Assert.Single(Salva().certificados);
            Assert.Equal(importada, entradaDepois);
            Assert.Equal(importada, Salva().pastaEntrada);
        }

        /// <summary>
        /// Covers per-tenant integration validation on save, the SSW list, certificate rows, field
        /// visibility for two integrations, and a reopen that persists only what changed.
        /// </summary>
        [Fact]
        public void IntegracoesECertificados()
        {
            // The box-import settings are seeded so caixaCarregada can prove that the form shows
            // them on load.
            Ambiente a = Ambiente.Novo(c => { c.importaCaixa = true; c.posicaoCaixa = "2"; });
            bool caixaCarregada = false;
            string outroPfx = Pdfs.CriarCertificado(Pdfs.NovaPasta(), "4321");
            string[] linhasSSW = null;
            // Text boxes are listed before labels, so Take(4) in the final assertions selects
            // exactly the four typed values.
            string[] camposWayOut = { "txtIPDBWayOut", "txtNomeBDWayOut", "txtUsuarioWayOut", "txtSenhaWayOut", "lblIPWayOut", "lblNomeBD", "lblUsuarioWayOut", "lblSenhaWayOut" };
            string[] camposRuntec = { "txtRuntecCNPJTransportadora", "txtRuntecCNPJCliente", "lblRuntecCNPJTransportadora", "lblRuntecCNPJCliente" };
            string[] vistosWayOut = null, vistosRuntec = null;

            Dialogos dialogos = null;
            using (dialogos = new Dialogos(formulario: async f =>
            {
                if (!(f is FormConfig))
                    return;
                await Carregado(f);
                caixaCarregada = Campo<CheckBox>(f, "chkImportaCaixa").Checked && Campo<TextBox>(f, "txtPosicaoCaixa").Text == "2";
                ComboBox tabela = Campo<ComboBox>(f, "cmbTabela");
                // With the "Legado" tenant, enabling chkESLCloud and then chkSSW makes each save
                // fail with "not found" messages. Each Salvar waits for its own message, which
                // fixes their indices 0 and 1.
                tabela.SelectedIndex = tabela.FindStringExact("Legado");
                Campo<CheckBox>(f, "chkESLCloud").Checked = true;
                await Salvar(f, dialogos);
                Campo<CheckBox>(f, "chkESLCloud").Checked = false;
                Campo<CheckBox>(f, "chkSSW").Checked = true;
                await Salvar(f, dialogos);
                Campo<CheckBox>(f, "chkSSW").Checked = false;

                tabela.SelectedIndex = tabela.FindStringExact("Transportes Teste");
                DataGridView ssw = Campo<DataGridView>(f, "dgSSWMulti");
                // The SSW refresh fills the grid asynchronously. Each row is then flattened to its
                // cell values joined with ';' for comparison with a single string.
                Ambiente.Invocar(f, "btnAtualizarSSWMulti_Click");
                while (ssw.Rows.Count == 0)
                    await Task.Delay(50);
                linhasSSW = ssw.Rows.Cast<DataGridViewRow>().Select(r => string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();

                Campo<CheckBox>(f, "chkMultCert").Checked = true;
                DataGridView certificados = Campo<DataGridView>(f, "dgCertificados");
                // Grid columns are path, password, CNPJ root, in that order. The second row's
                // password comes back from config.json in its stored encoded form.
                certificados.Rows.Add(a.Config.certificadoPFX, "1234", "12345678");
                certificados.Rows.Add(outroPfx, "4321", "98765432");
                Campo<CheckBox>(f, "chkImportaCaixa").Checked = false;
                // A non-numeric occurrence code ends up saved as 0.
                Campo<TextBox>(f, "txtOcorrenciaBrudam").Text = "abc";
                await Salvar(f, dialogos);

                // WayOut e Runtec: os campos aparecem ao marcar a integração, como o usuário os vê na aba
                TabControl integracoes = Campo<TabControl>(f, "tabIntegracoes");
                // The tab is selected first because Control.Visible reports false while a parent
                // is not shown. Checking the box then has to reveal every field.
                integracoes.SelectedTab = Campo<TabPage>(f, "tabWayOut");
                Campo<CheckBox>(f, "chkIntegraWayOut").Checked = true;
                vistosWayOut = Visiveis(f, camposWayOut);
                integracoes.SelectedTab = Campo<TabPage>(f, "tabRuntec");
                Campo<CheckBox>(f, "chkIntegraRuntec").Checked = true;
                vistosRuntec = Visiveis(f, camposRuntec);
                f.Close();
            }))
            {
                Ambiente.ContextoDaInterface();
                using (FormConfig config = new FormConfig())
                    config.ShowDialog();

                Assert.StartsWith("CONFIGURAÇÃO ESL CLOUD NÃO LOCALIZADA", dialogos.Mensagens[0]);
                Assert.StartsWith("CONFIGURAÇÃO SSW NÃO LOCALIZADA", dialogos.Mensagens[1]);
                Assert.Equal("CONFIGURAÇÕES SALVAS COM SUCESSO!", dialogos.Mensagens[2]);
            }

            Assert.Equal(new[] { "*;TST;98765432000110;1;pelvilio" }, linhasSSW);
            Configuracoes salva = Salva();
            Assert.True(salva.multiplosCertificados);
            Assert.True(caixaCarregada);
            Assert.False(salva.importaCaixa);
            Assert.Equal(0, salva.brudamConfig.ocorrencia);
            Assert.Equal(new[] { "12345678", "98765432" }, salva.certificados.Select(c => c.cnpjRaiz));
            Assert.Equal(outroPfx, salva.certificados[1].certificado);
            Assert.Equal("NDMyMQ==", salva.certificados[1].senha);
            Assert.Equal(camposWayOut, vistosWayOut);
            Assert.Equal(camposRuntec, vistosRuntec);
            Assert.Equal(camposWayOut.Take(4).Select(n => n + "-valor"), new[] { salva.configWayOut.dbAdress, salva.configWayOut.dbName, salva.configWayOut.dbUser, salva.configWayOut.dbPassword });
            Assert.Equal(camposRuntec.Take(2).Select(n => n + "-valor"), new[] { salva.configRuntec.cnpjTransportadora, salva.configRuntec.cnpjCliente });

            // Second phase: starts from the saved configuration, turns off multiple certificates,
            // adds an ESL entry and writes it with a.Salvar before reopening the form.
            a.Config = salva;
            a.Config.multiplosCertificados = false;
            a.Config.certificados = null;
            a.Config.configESL = new List<ESLCloud> { new ESLCloud { tenant = "transportesteste", Token = "esl-token-0001", identificador = "Transportes Teste", alteraDataEntrega = true } };
            a.Salvar();
            // No type check is needed here because FormConfig is the only form this phase shows.
            using (new Dialogos(formulario: async f =>
            {
                await Carregado(f);
                Campo<CheckBox>(f, "chkCertificadoNuvem").Checked = true;
                f.Close();
            }))
            {
                using (FormConfig config = new FormConfig())
                {
                    config.ShowDialog();
                    // No save button is clicked, so this polls config.json until
                    // assinaCertificadoNuvem has been persisted.
                    Ambiente.Esperar(() => Salva().assinaCertificadoNuvem);
                }
            }
            salva = Salva();
            // Exactly one cloud certificate must be listed, with the expected name.
            Assert.Equal("TRANSPORTES TESTE LTDA", Assert.Single(salva.certificadosNuvem).name);
            // configurações que a janela não mudou continuam as mesmas depois de aberta e fechada
            Assert.True(Assert.Single(salva.configESL).alteraDataEntrega);
            Assert.True(salva.integraWayOut);
            // Compared as serialized JSON, because the two objects are separate instances.
            Assert.Equal(JsonConvert.SerializeObject(a.Config.configWayOut), JsonConvert.SerializeObject(salva.configWayOut));
        }
    }
}

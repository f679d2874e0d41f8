/*
 * Runs the main window of a PDF intake tool. On load it restores the batch list from lotes2.5.json
 * and checks the tenant, certificates and scanner, disabling the processing buttons when a check
 * fails. The processing button first splits PDFs waiting in the "_split" subfolder and then runs
 * processaLote. atualizaTextBox is the shared log: newest line first, capped at 1000 lines, and
 * safe to call from any thread. trocaCodV2 queries the comprovantes API by NF and series and
 * returns the JSON reply with a success flag added.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using FileUP.Classes;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework.Controls;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Net.Http.Headers;
using Microsoft.Web.WebView2.Core;
using System.Runtime.Serialization.Json;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Net.Sockets;
using System.Xml;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace FileUP2._5
{
    public partial class FormPrincipal : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Read when the form is constructed; a missing config.json gives default settings, but
        /// invalid JSON throws out of the constructor. btnConfig_Click replaces this object after
        /// the settings dialog closes.
        /// </summary>
        Configuracoes configuracoes = File.Exists(folder + "config.json") ? JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText(folder + "config.json")) : new Configuracoes();
        /// <summary>
        /// Stays null until FormPrincipal_Load assigns it; salvarLotes serializes whatever this
        /// holds at the time.
        /// </summary>
        private List<Lote> lotes = null;
        
        
        Tools t = new Tools();
        
        List<Task> _tasks = new List<Task>();

        private MetroButton btnConfig;
        private MetroButton btnVerificaPasta;
        private MetroTextBox DebugBox;
        private MetroProgressBar metroProgressBar1;
        private NumericUpDown numValidar;
        private MetroLabel lblVersao;
        private MetroLabel lblDataEntrega;
        private DateTimePicker dtDataEntrega;
        private MetroButton btnCorrigeErros;
        private MetroButton btnVisualizaLotes;
        private MetroLabel lblTotalArquivos;
        private MetroLabel lblTotalErros;
        private MetroButton btnManual;
        private CheckBox chkDevolucao;
        private System.ComponentModel.IContainer components = null;

        public FormPrincipal()
        {
            InitializeComponent();
            
              
        }

        /// <summary>
        /// Shortens a name only when the full path is over 260 characters or the bare name is over
        /// 200, and only if the name contains an underscore; then it keeps the text before the
        /// first one, so a long "ABC_123_..." becomes "ABC". Otherwise the name comes back
        /// unchanged.
        /// </summary>
        string GetSafeFileNameWithoutExtension(string filePath)
        {
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            const int MaxPath = 260;
            if (filePath.Length > MaxPath || fileName.Length > 200)
            {
                if (fileName.Contains("_"))
                    return fileName.Split('_')[0];
            }
            return fileName;
        }
        public void atualizaTextBox(MetroTextBox textBox, string value)
        {
            string lineToAdd = value;
            // A 44-character value is treated as an access key: characters 20–21 are the model
            // code ("55" is labelled NF-e, "57" CT-e), and the nine characters from index 25 are
            // appended as the document number. Any other length or code is logged as given.
            if (value.Length == 44)
            {
                if (value.Substring(20, 2) == "55")
                {
                    lineToAdd = "Chave de Acesso Digitalizada: " + value + " NF-e: " + value.Substring(25, 9);
                }
                else if (value.Substring(20, 2) == "57")
                {
                    lineToAdd = "Chave de Acesso Digitalizada: " + value + " CT-e: " + value.Substring(25, 9);
                }
            }

            // The timestamp is taken on the calling thread before marshalling, so it reflects when
            // the call was made, not when the UI thread runs it.
            string horaAtual = NtpClient.GetBrasiliaTime().ToString("HH:mm:ss");
            string linhaComData = horaAtual + " - " + lineToAdd;

            Action uiAction = () =>
            {
                // Prepending keeps the newest entry at the top, which is why the trim below keeps
                // the first lines.
                textBox.Text = linhaComData + Environment.NewLine + textBox.Text;

                // Limite de linhas
                var lines = textBox.Lines;
                // Keeps the 1000 newest lines and drops the oldest. A value that contains line
                // breaks counts as several lines.
                if (lines.Length > 1000)
                    textBox.Lines = lines.Take(1000).ToArray();

                textBox.SelectionStart = 0;
            };

            // Invoke is synchronous, so a background caller waits until the UI thread has applied
            // the line.
            if (textBox.InvokeRequired)
                textBox.Invoke(uiAction);
            else
                uiAction();
        }


        /// <summary>
        /// Both branches leave lotes2.5.json holding the indented JSON of the current list. If this
        /// runs before FormPrincipal_Load, the file receives a JSON null.
        /// </summary>
        private void salvarLotes()
        {
            string jsonLotes = JsonConvert.SerializeObject(lotes, Newtonsoft.Json.Formatting.Indented);

            if (File.Exists(folder + "lotes2.5.json"))
            {
                File.Delete(folder + "lotes2.5.json");
                File.WriteAllText(folder + "lotes2.5.json", jsonLotes);
            }
            else
            {
                File.WriteAllText(folder + "lotes2.5.json", jsonLotes);
            }
        }

        /// <summary>
        /// Order matters: the batch list is restored first, so later failures in this method still
        /// leave lotes usable. Every failed check only disables buttons and never re-enables them,
        /// so one bad certificate or scanner keeps processing blocked until the next start.
        /// </summary>
        private async void FormPrincipal_Load(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(folder + "lotes2.5.json"))
                {
                    lotes = JsonConvert.DeserializeObject<List<Lote>>(File.ReadAllText(folder + "lotes2.5.json"));
                }
                else
                {
                    lotes = new List<Lote>();
                }
            }
            catch (Exception ex)
            {
                // A corrupt batch file is renamed with a
                // day-month-year_hour-minute-second-millisecond suffix, so the next save does not
                // overwrite it and the session starts with an empty list.
                lotes = new List<Lote>();
                if (File.Exists(folder + "lotes2.5.json"))
                {
                    File.Move(folder + "lotes2.5.json", folder + "lotes2.5_old" + NtpClient.GetBrasiliaTime().ToString("dd-MM-yyyy_HH-mm-ss-fff") + ".json");
                }
                atualizaTextBox(DebugBox, "Erro ao pegar arquivo de lotes atual, arquivo novo gerado");
            }

            // Runs even when tabela is empty; only the exists flag of the result is kept.
            var check = await checkTenantComprovantes(configuracoes.tabela);
            configuracoes.isComprovantes = check.exists;
            
            

            FileVersionInfo infoLocal = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            lblVersao.Text = "Versão: " + infoLocal.FileVersion;

            // pastaEntrada is joined by plain concatenation, so it must end with a path separator
            // for "erros" to become a subfolder.
            if (!Directory.Exists(configuracoes.pastaEntrada + "erros"))
            {
                Directory.CreateDirectory(configuracoes.pastaEntrada + "erros");
            }

            // With no tabela, only btnVerificaPasta is disabled; btnCorrigeErros keeps its
            // designer state.
            if (!string.IsNullOrEmpty(configuracoes.tabela))
            {
                if (configuracoes.multiplosCertificados)
                {
                    // Every certificate is checked; any single failure disables both buttons.
                    foreach (var cert in configuracoes.certificados)
                    {
                        if (!cert.validarCertificado())
                        {
                            btnVerificaPasta.Enabled = false;
                            btnCorrigeErros.Enabled = false;
                        }
                    }
                }
                else
                {


                    if (!configuracoes.assinaCertificadoNuvem)
                    {
                        Certificado cert = new Certificado()
                            {certificado = configuracoes.certificadoPFX, senha = configuracoes.senhaCertificado};

                        if (!cert.validarCertificado())
                        {
                            btnVerificaPasta.Enabled = false;
                            btnCorrigeErros.Enabled = false;
                        }
                    }
                    else if (configuracoes.assinaCertificadoNuvem)
                    {

                        // The cloud certificate list is fetched again on each load and stored on
                        // configuracoes; each expired one is logged with its name and full CNPJ.
                        configuracoes.certificadosNuvem =
                            await CertificadoNuvem.GetCertificados(configuracoes.tenant.tenantName);


                        foreach (var cert in configuracoes.certificadosNuvem)
                        {

                            if (!cert.validarCertificado())
                            {
                                atualizaTextBox(DebugBox,"CERTIFICADO VENCIDO:\r\n"+cert.name + "\r\n" + cert.cnpjCompleto);
                                btnVerificaPasta.Enabled = false;
                                btnCorrigeErros.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("ERRO AO CONFIGURAR O CERTIFICADO, VERIFIQUE COM O SUPORTE", "ERRO", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        btnVerificaPasta.Enabled = false;
                        btnCorrigeErros.Enabled = false;
                    }
                }

                // Counts only top-level PDFs in the input folder and in its "erros" subfolder.
                lblTotalArquivos.Text = string.Format("Arquivos: {0}", Directory.GetFiles(configuracoes.pastaEntrada, "*.pdf").Length);
                lblTotalErros.Text = string.Format("Erros: {0}", Directory.GetFiles(configuracoes.pastaEntrada + "erros", "*.pdf").Length);

                // The scanner is checked only when validation is switched on and a serial is set;
                // the log lists the connected scanners to help match the expected serial.
                if (configuracoes.validaSerialScanner && !string.IsNullOrEmpty(configuracoes.serialNumberScanner))
                {
                    if (!TwainScanner.ValidateScanner(configuracoes.serialNumberScanner))
                    {
                        atualizaTextBox(DebugBox, "SCANNER NÃO AUTORIZADO! Serial esperado: " + configuracoes.serialNumberScanner + "\r\nScanners conectados:\r\n" + TwainScanner.GetScannersInfoText());
                        btnVerificaPasta.Enabled = false;
                        btnCorrigeErros.Enabled = false;
                    }
                    else
                    {
                        atualizaTextBox(DebugBox, "Scanner validado com sucesso: " + configuracoes.serialNumberScanner);
                    }
                }

                // The tenant is resolved once by matching tenantName to tabela and then saved.
                // FirstOrDefault can store null, and btnVerificaPasta_Click then refuses to
                // process.
                if (configuracoes.tenant == null)
                {
                    List<Tenant> tenants = await configuracoes.GetTenants();

                    configuracoes.tenant = tenants.Where(c => c.tenantName == configuracoes.tabela).FirstOrDefault();

                    await salvarConfiguracoes();
                }
            }
            else
            {
                btnVerificaPasta.Enabled = false;
            }

            // Shows the settings button only for users with origem 1 or a specific email domain.
            if (configuracoes.usuario.origem == 1 || configuracoes.usuario.Email.EndsWith("@pelvilio.com.br"))
            {
                btnConfig.Visible = true;
            }

            try
            {
                // Errors while reading the ESL settings are swallowed, so a malformed entry only
                // leaves the delivery-date controls hidden.
                if (configuracoes.configESL != null && configuracoes.configESL.Count > 0)
                {
                    if (configuracoes.configESL[0].alteraDataEntrega)
                    {
                        lblDataEntrega.Visible = true;
                        dtDataEntrega.Visible = true;
                    }
                }
            }
            catch { }

            if (configuracoes.integraMultiCTe)
            {
                lblDataEntrega.Visible = true;
                dtDataEntrega.Visible = true;
            }

            
            
            // The return checkbox follows the date picker only when it is shown; this code never
            // hides it.
            if (dtDataEntrega.Visible)
            {
                chkDevolucao.Visible = dtDataEntrega.Visible;
            }
        }

        /// <summary>
        /// After the dialog closes, config.json is always reread from disk, so File.ReadAllText
        /// throws if the dialog did not leave the file in place. The comprovantes flag is then
        /// rechecked for the possibly changed tabela.
        /// </summary>
        private async void btnConfig_Click(object sender, EventArgs e)
        {
            using (FormConfig formConfig = new FormConfig())
            {
                formConfig.ShowDialog();
            }

            configuracoes =
            JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText(folder + "config.json"));
            configuracoes.isComprovantes = (await checkTenantComprovantes(configuracoes.tabela)).exists;
        }

        private async void btnVerificaPasta_Click(object sender, EventArgs e)
        {
            if (configuracoes.tenant == null)
            {
                atualizaTextBox(DebugBox, "TENANT NÃO CONFIGURADO, ENTRE EM CONTATO COM O SUPORTE PELVILIO");
                return;
            }

            // The scanner is checked again at click time, so a device swapped after load is still
            // caught before any file is touched.
            if (configuracoes.validaSerialScanner && !string.IsNullOrEmpty(configuracoes.serialNumberScanner))
            {
                if (!TwainScanner.ValidateScanner(configuracoes.serialNumberScanner))
                {
                    atualizaTextBox(DebugBox, "SCANNER NÃO AUTORIZADO! Serial esperado: " + configuracoes.serialNumberScanner + "\r\nProcessamento bloqueado.");
                    MessageBox.Show("SCANNER NÃO AUTORIZADO!\r\nSerial esperado: " + configuracoes.serialNumberScanner + "\r\n\r\nVerifique se o equipamento correto está conectado e ligado.", "SCANNER NÃO AUTORIZADO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Splitting must finish before processaLote, so the split pages are in the input
            // folder when the batch runs.
            await splitPDF();

            await processaLote(false);
        }

        /// <summary>
        /// Files are split one at a time into the input folder, using splitPrefix or "IA" as the
        /// prefix. A source is deleted only after a successful split; failed ones stay in "_split"
        /// and are retried on the next run.
        /// </summary>
        private async Task splitPDF()
        {
            if (Directory.Exists(configuracoes.pastaEntrada + "_split"))
            {
                foreach (var file in Directory.GetFiles(configuracoes.pastaEntrada + "_split", "*.pdf"))
                {
                    bool suc = await t.splitPDF(file, configuracoes.pastaEntrada, configuracoes.splitPrefix ?? "IA");

                    if (suc)
                    {
                        File.Delete(file);
                    }
                    else
                    {
                        atualizaTextBox(DebugBox, "ERRO AO DIVIDIR O ARQUIVO " + Path.GetFileName(file));
                    }
                }
            }
        }

        /// <summary>
        /// Filters on NF equal to nf and Serie equal to serie, and adds a Tipo equals "NF-e" filter
        /// when nfOnly is true. tenantName is sent with a "$" prefix, and only the first 100
        /// results are requested.
        /// </summary>
        private async Task<dynamic> trocaCodV2(string nf, string serie, bool nfOnly)
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Get,
                "https://portal.example/api/v2/views/comprovantes?tenantIdentifier=" +
                configuracoes.tenant.tenantIdentifier + "&tenantName=$" +
                configuracoes.tenant.tenantName +
                "&page=1&pageSize=100&logicOperator=AND&useSimpleView=true&filters=[{\"field\":\"NF\",\"operator\":\"equals\",\"value\":\"" +
                nf +
                "\"},{\"field\":\"Serie\",\"operator\":\"equals\",\"value\":\"" +
                serie + "\"}" + (nfOnly ? ",{\"field\":\"Tipo\",\"operator\":\"equals\",\"value\":\"NF-e\"}" : "") +
                "]");
            request.Headers.Add("Authorization",
                "Bearer " + await SupabaseHelper.GetAuthenticatedTokenAsync());
            var response = await client.SendAsync(request);

            // Any status other than 200 returns an object that holds only success = false, so
            // callers must check success before reading other fields.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                dynamic response2 = new System.Dynamic.ExpandoObject();
                response2.success = false;

                return response2;
            }

            // The body is read twice; SendAsync buffers content by default, so the second read
            // returns the same text.
            Console.WriteLine(await response.Content.ReadAsStringAsync());
            dynamic json = JsonConvert.DeserializeObject<dynamic>(await response.Content.ReadAsStringAsync());

            // The parsed JSON is returned with success = true added to it, so both outcomes share
            // the same flag.
            json.success = true;

            return json;
        }


    }
}

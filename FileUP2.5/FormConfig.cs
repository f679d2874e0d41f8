/*
 * Settings window that loads a Configuracoes object from config.json when the form is created,
 * lets the user pick a certificate file and input and output folders, and on save rebuilds the
 * whole Configuracoes from the controls and writes it back as indented JSON. Saving goes through
 * salvarConfiguracoes, which first checks the ESL Cloud entries, the certificate choice and the
 * SSW entries, returning false with nothing written if one of them fails. It then copies every
 * tab's text boxes, grid rows and checkboxes into one new object. A few values have no control
 * here and are carried over from the loaded configuration, so a save does not reset them. The
 * configuracoes field and the tenants list are the state that loading and saving share.
 */
using FileUP.Classes;
using MetroFramework;
using MetroFramework.Forms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace FileUP2._5
{
    public partial class FormConfig : MetroForm
    {
        /// <summary>
        /// Runs as a field initializer, before the constructor calls InitializeComponent, so the
        /// stored settings exist as soon as the form object is built. An instance field initializer
        /// can only use static members, so folder must be static, and because it is joined directly
        /// to config.json it has to end with its own separator. With no file, a default
        /// Configuracoes is used. On save, tabela, lotes, usuario, campoExtra, utilizaCampoExtra
        /// and ocultarProcessados are read back from this object, and its GetESLCloudConfig and
        /// GetSSWConfig supply the stored integration entries.
        /// </summary>
        Configuracoes configuracoes = File.Exists($"{folder}config.json") ?
            JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText($"{folder}config.json")) : new Configuracoes();

        Tools t = new Tools();
        /// <summary>
        /// Tenants searched by name when saving: the selected combo item is matched against
        /// tenantName to pick the Tenant written to the file and the tenantIdentifier used to
        /// filter SSW entries. When the list is empty, both lookups find nothing, the saved tenant
        /// is null and an enabled SSW integration fails its check.
        /// </summary>
        List<Tenant> tenants = new List<Tenant>();

        private GroupBox gpConfig;
        private PictureBox picImportConfig;
        private PictureBox picExportConfig;
        private ComboBox cmbTabela;
        private PictureBox picSalvar;
        private PictureBox picEscolherCertificado;
        private PictureBox picEscolherSaida;
        private TextBox txtPastaSaida;
        private Label lblPastaSaida;
        private PictureBox picEscolherEntrada;
        private TextBox txtSenhaCertificado;
        private Label lblSenhaCertificado;
        private TextBox txtCertificado;
        private Label lblCertificado;
        private TextBox txtPastaEntrada;
        private Label lblPastaEntrada;
        private CheckBox chkESLCloud;
        private TextBox txtCodOcorrencia;
        private Label lblCodOcorrencia;
        private GroupBox gpIntegracoes;
        private TabControl tabIntegracoes;
        private TabPage tabESLCloud;
        private TabPage tabLanveren;
        private TabPage tabGalneto;
        private TabPage tabMO;
        private TabPage tabTrocaCod;
        private TabPage tabSSW;
        private TabPage tabESLDesktop;
        private TabPage tabFTPExterno;
        private TabPage tabRuntec;
        private TabPage tabMultiCTe;
        private TabPage tabBrudam;
        private CheckBox chkDownloadXMLESL;
        private CheckBox chkAplicaOcorrencia;
        private GroupBox gpESLCLoud;
        private CheckBox chkMultCert;
        private Button btnAddCertificado;
        /// <summary>
        /// Read by cell index in salvarConfiguracoes: column 0 is the certificate path, 1 the
        /// password and 2 the CNPJ root, so reordering the columns changes which value lands in
        /// which field.
        /// </summary>
        private DataGridView dgCertificados;
        private DataGridViewTextBoxColumn clmCertr;
        private DataGridViewTextBoxColumn clmSenha;
        private DataGridViewTextBoxColumn clmCNPJRaiz;
        private GroupBox gpLanveren;
        private TextBox txtUsuarioFTPLanveren;
        private Label lblUsuarioFTP;
        private TextBox txtSenhaFTPLanveren;
        private Label lblSenhaFTP;
        private TextBox txtIndexadorLanveren;
        private Label lblIndexadorLanveren;
        private CheckBox chkIntegraLanveren;
        private CheckBox chkSalvaNomeNF;
        private CheckBox chkGalneto;
        private GroupBox gpMO;
        private TextBox txtCNPJRaizMO;
        private Label lblCNPJMO;
        private TextBox txtAPIKeyMO;
        private Label lblAPIMO;
        private TextBox txtURLMO;
        private Label lblURLMO;
        private CheckBox chkMO;
        private GroupBox gpGeral;
        private GroupBox gpTrocaCod;
        private CheckBox chkTrocaCod;
        private TextBox txtCampoExterno;
        private Label lblCampoExterno;
        private TextBox txtCampoChave;
        private Label lblCampoChave;
        private GroupBox gpSSW;
        private TextBox txtCNPJSSW;
        private Label lblCNPJSSW;
        private TextBox txtPasswordSSW;
        private TextBox txtDomainSSW;
        private Label lblPasswordSSW;
        private CheckBox chkSSW;
        private TextBox txtUsernameSSW;
        private Label lblDomainSSW;
        private Label lblUsernameSSW;
        /// <summary>
        /// salvarConfiguracoes reads only rdSSW1: checked gives metodo 1, any other state gives 2,
        /// whatever rdSSW2 shows.
        /// </summary>
        private RadioButton rdSSW2;
        private RadioButton rdSSW1;
        private TextBox txtCodOcorrenciaSSW;
        private Label lblCodOcorrenciaSSW;
        private GroupBox gpESLDesktop;
        private CheckBox chkIntegraESLDesk;
        private TextBox txtBDESLDesk;
        private TextBox txtSenhaBDESLDesk;
        private Label lblSenhaBDESLDesk;
        private Label lblBDESLDesk;
        private TextBox txtUsuBDESLDesk;
        private Label lblUsuarioBDEslDesk;
        private TextBox txtIPBDESLDesk;
        private Label lblIPBDESLDesk;
        private GroupBox gpFTPExterno;
        private TextBox txtSenhaFTPExterno;
        private Label lblSenhaFTPExterno;
        private TextBox txtUsuFTPExterno;
        private Label lblUsuFTPExterno;
        private TextBox txtURLFTPExterno;
        private Label lblURLFTPExterno;
        private CheckBox chkFTPExterno;
        private CheckBox chkAlteraDataOcorrencia;
        private CheckBox chkIntegraNFServico;
        private CheckBox chkFirstPageOnly;
        private CheckBox chkCode39;
        private CheckBox chkDocumentosDiversos;
        private CheckBox chkChecaDocumentos;
        private GroupBox gpRuntec;
        private CheckBox chkIntegraRuntec;
        private TextBox txtSenhaFTPRuntec;
        private Label lblSenhaFTPRuntec;
        private TextBox txtUsuFTPRuntec;
        private Label lblUsuFTPRuntec;
        private TextBox txtHostFTPRuntec;
        private Label lblHostFTPRuntec;
        private GroupBox gpMultiCTe;
        /// <summary>
        /// Read by cell index on save: tenant, token, user id and CNPJ root as text, and column 4
        /// unboxed to bool, so that cell must hold a bool value.
        /// </summary>
        private DataGridView dgMultiCTe;
        private CheckBox chkMultiCTe;
        private Button btnAddConfigMultiCte;
        private DataGridViewTextBoxColumn clmTenant;
        private DataGridViewTextBoxColumn clmToken;
        private DataGridViewTextBoxColumn clmIdUsuario;
        private DataGridViewTextBoxColumn clmCNPJRaizMulti;
        private DataGridViewCheckBoxColumn clmHttp;
        private CheckBox chkUploadLocal;
        private GroupBox gpBrudam;
        private TextBox txtTenantBrudam;
        private Label lblTenantBrudam;
        private CheckBox chkIntegraBrudam;
        private TextBox txtOcorrenciaBrudam;
        private Label lblOcorrenciaBrudam;
        /// <summary>
        /// tipoEnvio is saved as 1 only when this URL option is checked and the Base64 option is
        /// not; every other combination saves 0.
        /// </summary>
        private RadioButton radioBrudamEnvioURL;
        private RadioButton radioBrudamEnvioBase64;
        private TextBox txtTokenBrudam;
        private Label lblTokenBrudam;
        private CheckBox chkLoginSupabase;
        private CheckBox chkCertificadoNuvem;
        private CheckBox chkIA;
        private TabPage tabCRM;
        private GroupBox gpCRM;
        private CheckBox chkCRM;
        private TextBox txtIndexadorCRM;
        private Label lblIndexadorCRM;
        private TextBox txtSenhaFTPCRM;
        private Label lblSenhaFTPCRM;
        private TextBox txtUsuarioFTPCRM;
        private Label lblUsuarioFTPCRM;
        private TabPage tabGWCloud;
        private GroupBox gpGWCloud;
        private CheckBox chkGWCloud;
        private TextBox txtUsuarioGWCloud;
        private Label lblUsuarioGWCloud;
        private TextBox txtSenhaGWCloud;
        private Label lblSenhaGWCloud;
        private TextBox txtCNPJGWCloud;
        private Label lblCNPJGWCloud;
        private TextBox txtCodigoOcorrenciaGWCloud;
        private Label lblCodigoOcorrenciaGWCloud;
        private TabPage tabIxleDex;
        private GroupBox gpIxleDex;
        private Button btnAddConfigIxleDex;
        /// <summary>
        /// Read by cell index on save: column 0 tenant, 1 token, 2 CNPJ root.
        /// </summary>
        private DataGridView dgIxleDex;
        private DataGridViewTextBoxColumn clmTenantIxleDex;
        private DataGridViewTextBoxColumn clmTokenIxleDex;
        private DataGridViewTextBoxColumn clmCNPJRaizIxleDex;
        private CheckBox chkIxleDex;
        private TabPage tabTranzit;
        private GroupBox gpTranzit;
        private Button btnAddConfigTranzit;
        /// <summary>
        /// Read by cell index on save: column 0 user, 1 password, 2 CNPJ root.
        /// </summary>
        private DataGridView dgTranzit;
        private DataGridViewTextBoxColumn clmUsuarioTranzit;
        private DataGridViewTextBoxColumn clmSenhaTranzit;
        private DataGridViewTextBoxColumn clmCNPJRaizTranzit;
        private CheckBox chkTranzit;
        private TabPage tabWayOut;
        private GroupBox groupBox1;
        private TextBox txtNomeBDWayOut;
        private Label lblNomeBD;
        private TextBox txtIPDBWayOut;
        private Label lblIPWayOut;
        private Label lblSenhaWayOut;
        private TextBox txtUsuarioWayOut;
        private Label lblUsuarioWayOut;
        private CheckBox chkIntegraWayOut;
        private TextBox txtSenhaWayOut;
        private TextBox txtSplitPrefix;
        private Label lblPrefixoSplit;
        private CheckBox chkImportaCaixa;
        private TextBox txtPosicaoCaixa;
        private Label lblPosicaoCaixa;
        private CheckBox chkValidaSerialScanner;
        private Label lblSerialScanner;
        private TextBox txtSerialScanner;
        private Button btnDetectarScanners;
        private TabPage tabSSWMulti;
        private GroupBox gpSSWMulti;
        private DataGridView dgSSWMulti;
        private DataGridViewTextBoxColumn clmSSWCnpjRaizChave;
        private DataGridViewTextBoxColumn clmSSWDomain;
        private DataGridViewTextBoxColumn clmSSWCnpj;
        private DataGridViewTextBoxColumn clmSSWCodOcorrencia;
        private DataGridViewTextBoxColumn clmSSWUsername;
        private Button btnAtualizarSSWMulti;
        private Label lblInfoSSWMulti;
        private TextBox txtRuntecCNPJTransportadora;
        private Label lblRuntecCNPJTransportadora;
        private CheckBox chkRuntecUsaAPI;
        private TextBox txtRuntecCNPJCliente;
        private Label lblRuntecCNPJCliente;
        private System.ComponentModel.IContainer components = null;

        public FormConfig()
        {
            // Only builds the controls; configuracoes has already been read from disk by its field
            // initializer when this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Puts the chosen .pfx path into txtCertificado; cancelling leaves the current text
        /// unchanged. The path is checked only on save, where validarCertificado runs on it unless
        /// the multi-certificate or cloud option is selected.
        /// </summary>
        private void picEscolherCertificado_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Certificate files *.pfx|*.pfx";
            dialog.Title = "Select a file";

            if (dialog.ShowDialog() != DialogResult.OK) return;

            txtCertificado.Text = dialog.FileName;
        }

        private void picEscolherEntrada_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                DialogResult result = folderBrowserDialog.ShowDialog();

                // Cancel and an empty or whitespace selection are both ignored, so the box keeps
                // its previous value.
                if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                {
                    // A trailing backslash is appended so the saved folder can be joined directly
                    // with file names, e.g. choosing C:\Docs stores C:\Docs\.
                    txtPastaEntrada.Text = folderBrowserDialog.SelectedPath + "\\";
                }
            }
        }

        private void picEscolherSaida_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                DialogResult result = folderBrowserDialog.ShowDialog();

                if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                {
                    // Same trailing backslash rule as the input folder, so the saved output path
                    // also ends with a separator.
                    txtPastaSaida.Text = folderBrowserDialog.SelectedPath + "\\";
                }
            }
        }

        /// <summary>
        /// async void as a UI event handler; because the save is awaited inside the try, any
        /// exception it raises, such as a null combo selection, a null grid cell or a file error,
        /// reaches this catch and is shown in a message box.
        /// </summary>
        private async void picSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // False means a check stopped the save before anything was written, and any error
                // text comes from that check, so the success box appears only for true.
                if (await salvarConfiguracoes(true))
                MessageBox.Show("CONFIGURAÇÕES SALVAS COM SUCESSO!", "SUCESSO", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ERRO AO SALVAR CONFIGURAÇÕES!\r\n{ex.Message}", "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds, checks and persists the full settings. The checks (ESL Cloud entries,
        /// certificates, SSW entries) return false before configuracoes or the file is touched.
        /// buttonClick decides where tabela comes from: true takes the combo selection, false keeps
        /// the value already loaded. Exceptions are not caught here, so callers must handle them as
        /// picSalvar_Click does.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> salvarConfiguracoes(bool buttonClick)
        {
            List<ESLCloud> configs = new List<ESLCloud>();
            List<Certificado> certs = new List<Certificado>();
            List<CertificadoNuvem> certsNuvem = new List<CertificadoNuvem>();

            if (chkESLCloud.Checked)
            {
                // Stored entries come from the current configuracoes and are edited in place; the
                // matching ones become configESL.
                List<ESLCloud> eslConfigs = await configuracoes.GetESLCloudConfig();

                // Keeps only entries whose identificador equals the selected table name ignoring
                // case, e.g. Filial matches FILIAL; each match gets this tab's occurrence code and
                // its three flags. A null SelectedItem or identificador throws here.
                foreach (var config in eslConfigs.Where(e => e.identificador.ToLower() == cmbTabela.SelectedItem.ToString().ToLower()))
                {
                    config.CodOcorrencia = txtCodOcorrencia.Text;
                    config.downloadXML = chkDownloadXMLESL.Checked;
                    config.aplicaOcorrencia = chkAplicaOcorrencia.Checked;
                    config.alteraDataEntrega = chkAlteraDataOcorrencia.Checked;

                    configs.Add(config);
                }

                // With the integration on but no entry for the selected table, the save is refused
                // instead of writing an empty configESL.
                if (configs.Count <= 0)
                {
                    MessageBox.Show("CONFIGURAÇÃO ESL CLOUD NÃO LOCALIZADA, CADASTRE ANTES DE FINALIZAR A CONFIGURAÇÃO, TENTE NOVAMENTE!", "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // One certificate source is used, by priority: the multi-certificate grid, then cloud
            // certificates, then the single file in txtCertificado.
            if (chkMultCert.Checked)
            {
                foreach (DataGridViewRow row in dgCertificados.Rows)
                {
                    // Each row's password is stored as Base64 of its UTF-8 bytes, e.g. abc becomes
                    // YWJj; a null cell throws on ToString.
                    Certificado cert = new Certificado()
                    {
                        certificado = row.Cells[0].Value.ToString(),
                        senha = Convert.ToBase64String(Encoding.UTF8.GetBytes(row.Cells[1].Value.ToString())),
                        cnpjRaiz = row.Cells[2].Value.ToString()
                    };

                    // One failing row aborts the whole save with false; rows already accepted are
                    // dropped with the local list.
                    if (cert.validarCertificado()) certs.Add(cert);
                    else return false;
                }
            }
            else if(chkCertificadoNuvem.Checked)
            {
                // Cloud certificates are fetched for the selected table name and each must pass
                // validarCertificado or the save is refused; an empty result passes and saves an
                // empty list.
                List<CertificadoNuvem> certificadosNuvem = await CertificadoNuvem.GetCertificados(cmbTabela.SelectedItem.ToString());

                foreach (var cert in certificadosNuvem)
                {
                    if(!cert.validarCertificado())
                    {
                        MessageBox.Show("CERTIFICADO NA NUVEM INVÁLIDO OU EXPIRADO, VERIFIQUE!", "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Saved as fetched, with no Base64 step like the grid passwords.
                certsNuvem = certificadosNuvem;
            }
            else
            {
                // The single certificate is only checked here, not added to certs; its path and
                // encoded password are saved separately as certificadoPFX and senhaCertificado.
                Certificado cert = new Certificado()
                {
                    certificado = txtCertificado.Text,
                    senha = Convert.ToBase64String(Encoding.UTF8.GetBytes(txtSenhaCertificado.Text))
                };

                if (!cert.validarCertificado()) return false;
            }

            List<MultiCTe_NFe> configsMultiCTe_NFE = new List<MultiCTe_NFe>();
            if (chkMultiCTe.Checked)
            {
                // A null cell throws on ToString, and column 4 is unboxed, so a null or non-bool
                // value there throws as well; with the integration off an empty list is saved.
                foreach (DataGridViewRow row in dgMultiCTe.Rows)
                {
                    MultiCTe_NFe multiCTe_NFe = new MultiCTe_NFe()
                    {
                        tenant = row.Cells[0].Value.ToString(),
                        token = row.Cells[1].Value.ToString(),
                        idUsuario = row.Cells[2].Value.ToString(),
                        CNPJRaiz = row.Cells[3].Value.ToString(),
                        usaHttp = (bool)row.Cells[4].Value
                    };

                    configsMultiCTe_NFE.Add(multiCTe_NFe);
                }
            }

            List<IxleDex> configsIxleDex = new List<IxleDex>();
            if (chkIxleDex.Checked)
            {
                // Same row-by-index reading as the other grids; a null cell throws, and with
                // IxleDex off an empty list is saved.
                foreach (DataGridViewRow row in dgIxleDex.Rows)
                {
                    IxleDex ixleDex = new IxleDex()
                    {
                        tenant = row.Cells[0].Value.ToString(),
                        token = row.Cells[1].Value.ToString(),
                        cnpjRaiz = row.Cells[2].Value.ToString()
                    };

                    configsIxleDex.Add(ixleDex);
                }
            }

            // An empty Wayout is saved even when the integration is off; its connection fields are
            // filled only while the checkbox is checked.
            Wayout configWayout = new Wayout();
            if (chkIntegraWayOut.Checked)
            {
                configWayout.dbAdress = txtIPDBWayOut.Text;
                configWayout.dbName = txtNomeBDWayOut.Text;
                configWayout.dbUser = txtUsuarioWayOut.Text;
                configWayout.dbPassword = txtSenhaWayOut.Text;
            }

            List<Tranzit> configsTranzit = new List<Tranzit>();
            if(chkTranzit.Checked)
            {
                // Rows are read by index like the other grids; with Tranzit off the saved list
                // stays empty.
                foreach (DataGridViewRow row in dgTranzit.Rows)
                {
                    Tranzit tranzit = new Tranzit()
                    {
                        usuario = row.Cells[0].Value.ToString(),
                        senha = row.Cells[1].Value.ToString(),
                        cnpjRaiz = row.Cells[2].Value.ToString()
                    };

                    configsTranzit.Add(tranzit);
                }
            }

            // Built from the text boxes on every save and stored as configuracoesSSW whether SSW
            // is enabled or not.
            SSW ssw = new SSW()
            {
                username = txtUsernameSSW.Text,
                password = txtPasswordSSW.Text,
                cnpj = txtCNPJSSW.Text,
                domain = txtDomainSSW.Text,
                codOcorrencia = txtCodOcorrenciaSSW.Text,
                metodo = rdSSW1.Checked ? 1 : 2
            };
            List<SSW> configsSSW = new List<SSW>();

            if (chkSSW.Checked)
            {
                var sswConfigs = await configuracoes.GetSSWConfig();
                // tenantName is cast to object, so this compares references and matches only when
                // the combo item is the same string instance, unlike the case-insensitive name
                // match used for the saved tenant further down. No match leaves selectedTenant
                // null, which filters out every SSW entry.
                var selectedTenant = tenants.Where(t => (object)t.tenantName == cmbTabela.SelectedItem).FirstOrDefault();

                foreach (var config in sswConfigs.Where(s => selectedTenant != null && s.tenantIdentifier == selectedTenant.tenantIdentifier))
                {
                    // Stored values take precedence: a text box fills a field only when that field
                    // is null, so an empty string already stored is kept. metodo, in contrast, is
                    // always overwritten from the radio button.
                    config.username = config.username ?? txtUsernameSSW.Text;
                    config.password = config.password ?? txtPasswordSSW.Text;
                    config.domain = config.domain ?? txtDomainSSW.Text;
                    config.codOcorrencia = config.codOcorrencia ?? txtCodOcorrenciaSSW.Text;
                    config.metodo = rdSSW1.Checked ? 1 : 2;
                    configsSSW.Add(config);
                }

                // No SSW entry for the selected tenant refuses the save.
                if (configsSSW.Count <= 0)
                {
                    MessageBox.Show("CONFIGURAÇÃO SSW NÃO LOCALIZADA, CADASTRE ANTES DE FINALIZAR A CONFIGURAÇÃO, TENTE NOVAMENTE!", "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The MO, ESL Desktop, external FTP, Lanveren, CRM, GW Cloud and Runtec objects are
            // filled from their text boxes regardless of their checkboxes; the enabling flags are
            // saved as separate booleans.
            MO_TMS mo = new MO_TMS()
            {
                APIKey = txtAPIKeyMO.Text,
                URL = txtURLMO.Text,
                cnpjRaiz = txtCNPJRaizMO.Text
            };

            ESLDesk eslDesk = new ESLDesk()
            {
                BD = txtBDESLDesk.Text,
                IP = txtIPBDESLDesk.Text,
                usuarioBD = txtUsuBDESLDesk.Text,
                senhaBD = txtSenhaBDESLDesk.Text
            };

            FTP ftp = new FTP()
            {
                Usuario = txtUsuFTPExterno.Text,
                Senha = txtSenhaFTPExterno.Text,
                Servidor = txtURLFTPExterno.Text
            };

            EasyDoc configLanveren = new EasyDoc()
            {
                usuarioFTP = txtUsuarioFTPLanveren.Text,
                senhaFTP = txtSenhaFTPLanveren.Text,
                indexador = txtIndexadorLanveren.Text
            };

            // The CRM tab reuses the EasyDoc shape of the Lanveren settings, with its own text
            // boxes.
            EasyDoc configCRM = new EasyDoc()
            {
                usuarioFTP = txtUsuarioFTPCRM.Text,
                senhaFTP = txtSenhaFTPCRM.Text,
                indexador = txtIndexadorCRM.Text
            };

            GWCloud configGWCloud = new GWCloud()
            {
                Usuario = txtUsuarioGWCloud.Text,
                Senha = txtSenhaGWCloud.Text,
                CNPJ = txtCNPJGWCloud.Text,
                codigoOcorrencia = txtCodigoOcorrenciaGWCloud.Text
            };

            Runtec configRuntec = new Runtec()
            {
                enderecoFTP = txtHostFTPRuntec.Text,
                usuarioFTP = txtUsuFTPRuntec.Text,
                senhaFTP = txtSenhaFTPRuntec.Text,
                cnpjTransportadora = txtRuntecCNPJTransportadora.Text, 
                usarAPI = chkRuntecUsaAPI.Checked,
                cnpjCliente = txtRuntecCNPJCliente.Text 
            };

            // ocorrencia falls back to 0 when the text is not an integer: 12 gives 12, while blank
            // or abc gives 0. tipoAutenticacao is fixed at 1. tipoEnvio is 0 for Base64, 1 for
            // URL, and 0 when neither option is checked.
            Brudam brudamConfig = new Brudam()
            {
                tenant = txtTenantBrudam.Text,
                ocorrencia = int.TryParse(txtOcorrenciaBrudam.Text, out int ocorrenciaBrudam) ? ocorrenciaBrudam : 0,
                tokenFixo = txtTokenBrudam.Text,
                tipoAutenticacao = 1,
                tipoEnvio = radioBrudamEnvioBase64.Checked ? 0 : radioBrudamEnvioURL.Checked ? 1 : 0
            };

            // Case-insensitive name match against the combo text, e.g. Matriz matches MATRIZ; the
            // first match is saved, or null when none matches. A tenant with a null tenantName
            // throws here.
            Tenant tenant = tenants.Where(i => i.tenantName.ToLower() == cmbTabela.SelectedItem.ToString().ToLower()).FirstOrDefault();

            // Every listed property is set from this form or copied from the loaded configuracoes;
            // any property not assigned here is saved with the value a new Configuracoes has.
            // lotes keeps a positive previous value and turns anything else into 0, e.g. 10 stays
            // 10 while -3 becomes 0. usuario, campoExtra, utilizaCampoExtra and ocultarProcessados
            // have no control here and are copied so saving does not reset them.
            Configuracoes c = new Configuracoes
            {
                //CONFIG GERAIS
                certificadoPFX = txtCertificado.Text,
                senhaCertificado = Convert.ToBase64String(Encoding.UTF8.GetBytes(txtSenhaCertificado.Text)),
                pastaEntrada = txtPastaEntrada.Text,
                pastaSaida = txtPastaSaida.Text,
                tabela = buttonClick ? cmbTabela.SelectedItem.ToString() : configuracoes.tabela,
                lotes = configuracoes.lotes > 0 ? configuracoes.lotes : 0,
                usuario = configuracoes.usuario,
                campoExtra = configuracoes.campoExtra,
                utilizaCampoExtra = configuracoes.utilizaCampoExtra,
                ocultarProcessados = configuracoes.ocultarProcessados,
                multiplosCertificados = chkMultCert.Checked,

                //CONFIG ESL CLOUD
                configESL = configs,
                integraESLCloud = chkESLCloud.Checked,
                certificados = certs,
                certificadosNuvem = certsNuvem,
                assinaCertificadoNuvem = chkCertificadoNuvem.Checked,

                //CONFIG LANVEREN
                integraLanveren = chkIntegraLanveren.Checked,
                nomeiaPeloDoc = chkSalvaNomeNF.Checked,

                //CONFIG GALNETO
                integraGalneto = chkGalneto.Checked,

                //CONFIG M.O.
                integraMO = chkMO.Checked,
                configuracoesMO = mo,

                //CONFIG LANVEREN
                configLanveren = configLanveren,

                //CONFIG TROCA CÓD.
                usaTrocaCod = chkTrocaCod.Checked,
                campoChave = txtCampoChave.Text,
                campoExterno = txtCampoExterno.Text,

                //CONFIG SSW
                integraSSW = chkSSW.Checked,
                configuracoesSSW = ssw,
                configSSW = configsSSW,

                //CONFIG ESL DESKTOP
                integraESLDesk = chkIntegraESLDesk.Checked,

                //CONFIG FTP EXTERNO
                uploadFTPExterno = chkFTPExterno.Checked,
                configuracoesESLDesk = eslDesk,
                ftpExterno = ftp,

                //ALTERAÇÕES VERSÃO 2.0.0
                integraNFServico = chkIntegraNFServico.Checked,
                firstPageOnly = chkFirstPageOnly.Checked,
                leCode39 = chkCode39.Checked,
                documentosDiversos = chkDocumentosDiversos.Checked,
                checarDocumentos = chkChecaDocumentos.Checked,

                //CONFIG RUNTEC
                configRuntec = configRuntec,
                integraRuntec = chkIntegraRuntec.Checked,

                //CONFIG MULTI CTE
                multiCTe_NFe = configsMultiCTe_NFE,
                integraMultiCTe = chkMultiCTe.Checked,

                //UPLOAD DIRETO
                uploadDiretoBucket = chkUploadLocal.Checked,

                //INTEGRAÇÃO BRUDAM
                integraBrudam = chkIntegraBrudam.Checked,
                brudamConfig = brudamConfig,

                //SELEÇÃO DE TENANT
                tenant = tenant,

                //LOGIN SUPABASE
                loginSupabase = chkLoginSupabase.Checked,

                //LEITURA COM IA
                leituraIA = chkIA.Checked,

                //CONFIGURAÇÕES CRM
                configCRM = configCRM,
                integraCRM = chkCRM.Checked,

                //CONFIGURAÇÕES GW CLOUD
                configGWCloud = configGWCloud,
                integraGWCloud= chkGWCloud.Checked,

                //CONFIGURAÇÕES IxleDex
                configIxleDex = configsIxleDex,
                integraIxleDex = chkIxleDex.Checked,

                //CONFIGURAÇÕES Tranzit
                configTranzit = configsTranzit,
                integraTranzit = chkTranzit.Checked,

                //CONFIGURAÇÕES WayOut
                configWayOut = configWayout,
                integraWayOut = chkIntegraWayOut.Checked,

                //CONFIGURAÇÕES DE UPLOAD
                splitPrefix = txtSplitPrefix.Text,

                //CONFIGURAÇÕES PARA IMPORTAÇÃO DE CAIXA
                importaCaixa = chkImportaCaixa.Checked,
                posicaoCaixa = txtPosicaoCaixa.Text,
                validaSerialScanner = chkValidaSerialScanner.Checked,
                serialNumberScanner = txtSerialScanner.Text
            };

            // The in-memory settings are replaced before the file is written, so later reads
            // through configuracoes see the new values even if the write below throws.
            configuracoes = c;

            // Indented JSON, the format the field initializer reads back with JsonConvert.
            string jsonConfig = JsonConvert.SerializeObject(c, Newtonsoft.Json.Formatting.Indented);

            string configFile = folder + "config.json";

            // An existing file is deleted and then rewritten; if the write fails after the delete,
            // no config.json remains and the next form starts from a new Configuracoes.
            if (File.Exists(configFile))
            {
                File.Delete(configFile);
                File.WriteAllText(configFile, jsonConfig);
            }
            else
            {
                File.WriteAllText(configFile, jsonConfig);
            }
            // True only after the file is written; every failed check has already returned false
            // above.
            return true;
        }
    }
}

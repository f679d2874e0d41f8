/*
 * Fills a configuration form from the shared configuracoes object and reacts to its controls.
 * FormConfig_Load clears the four grids and cmbTabela, refills the combo from the tenants returned
 * by configuracoes.GetTenants, and fills the remaining fields only when configuracoes.tabela is
 * not null. The CheckedChanged handlers show, hide or disable each group's fields to match its
 * check box. Import replaces configuracoes with a deserialized JSON file and reruns the load,
 * export writes the object out as JSON, and closing the form calls salvarConfiguracoes(true). The
 * tenants list filled during the load is read again by CarregarGridSSWMulti to pick the dgSSWMulti
 * rows for the tenant chosen in cmbTabela.
 */
using FileUP;
using FileUP.Classes;
using MetroFramework.Forms;
using MetroFramework.Controls;
using System;
using System.Windows.Forms;
using System.Linq;

using System.Drawing;
using Newtonsoft.Json;
using System.IO;
using System.Threading.Tasks;

namespace FileUP2._5
{
    public partial class FormConfig : MetroForm
    {
        /// <summary>
        /// Copies every stored setting into its control. It returns Task rather than void so
        /// picImportConfig_Click can await it after swapping in a freshly deserialized
        /// configuracoes. Several groups, such as the FTP, database and API sections, are written
        /// only when their integration flag is true. When a flag is false, that group's check box
        /// and text boxes keep whatever they held before the call. A Base64 password that does not
        /// decode makes Convert.FromBase64String throw, and the steps after it are then skipped.
        /// </summary>
        private async Task FormConfig_Load(object sender, EventArgs e)
        {

            this.dgCertificados.ForeColor = System.Drawing.Color.Black;
            this.dgMultiCTe.ForeColor = System.Drawing.Color.Black; this.dgIxleDex.ForeColor = System.Drawing.Color.Black; this.dgTranzit.ForeColor = System.Drawing.Color.Black;
            // Clearing every grid and the combo first lets this method run more than once, as the
            // import handler does, without duplicating rows or combo items.
            this.dgCertificados.Rows.Clear(); this.dgMultiCTe.Rows.Clear(); this.dgIxleDex.Rows.Clear(); this.dgTranzit.Rows.Clear();
            if (cmbTabela.Items.Count > 0)
            {
                cmbTabela.Items.Clear();
            }
            // The tenants field is shared state: CarregarGridSSWMulti later searches this same
            // list for the entry behind cmbTabela's selection.
            tenants = await configuracoes.GetTenants();

            foreach (Tenant t in tenants)
            {
                // Each combo item is the tenantName string object itself. The reference comparison
                // in CarregarGridSSWMulti relies on exactly that.
                cmbTabela.Items.Add(t.tenantName);
            }

            // "Renvetor" is always appended after the tenant names, so the combo has one more item
            // than tenants has entries.
            cmbTabela.Items.Add("Renvetor");
            // With no stored table name, nothing below runs. The form then shows only the cleared
            // grids and the refilled combo.
            if (configuracoes.tabela != null)
            {
                this.chkIA.Checked = configuracoes.leituraIA;
                this.chkSalvaNomeNF.Checked = configuracoes.nomeiaPeloDoc;
                this.chkUploadLocal.Checked = configuracoes.uploadDiretoBucket;
                // Certificate rows are added only when multiple certificates are enabled.
                // Otherwise dgCertificados stays empty after the clear above.
                if (configuracoes.multiplosCertificados) {
                    foreach (Certificado c in configuracoes.certificados)
                    {
                        // Each row holds the file path, the password decoded from Base64 into
                        // UTF-8 text, and the root CNPJ. The password sits in column 1, the column
                        // that dgCertificados_CellFormatting masks.
                        dgCertificados.Rows.Add(c.certificado, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(c.senha)), c.cnpjRaiz);
                    }
                    dgCertificados.Refresh();
                }
                if (configuracoes.integraMultiCTe)
                {
                    foreach (MultiCTe_NFe multiCteConfig in configuracoes.multiCTe_NFe)
                    {
                        // Five columns per row, in this order: tenant, token, idUsuario, CNPJRaiz,
                        // usaHttp. The grid's column order must match.
                        this.dgMultiCTe.Rows.Add(multiCteConfig.tenant, multiCteConfig.token, multiCteConfig.idUsuario, multiCteConfig.CNPJRaiz, multiCteConfig.usaHttp);
                    }
                    this.dgMultiCTe.Refresh();
                }
                // Rows are added only when the flag is on and the list exists. The check box
                // itself is still set from the flag afterwards.
                if (configuracoes.integraIxleDex && configuracoes.configIxleDex != null)
                {
                    foreach (FileUP.Classes.IxleDex ixleDexConfig in configuracoes.configIxleDex)
                    {
                        this.dgIxleDex.Rows.Add(ixleDexConfig.tenant, ixleDexConfig.token, ixleDexConfig.cnpjRaiz);
                    }
                    this.dgIxleDex.Refresh();
                }
                if (configuracoes.splitPrefix != null)
                {
                    this.txtSplitPrefix.Text = configuracoes.splitPrefix;
                }
                this.chkIxleDex.Checked = configuracoes.integraIxleDex;
                // Same pattern as the IxleDex grid: three columns (user, password, root CNPJ),
                // filled only when the flag is set and the list is present.
                if (configuracoes.integraTranzit && configuracoes.configTranzit != null)
                {
                    foreach (FileUP.Classes.Tranzit tranzitConfig in configuracoes.configTranzit)
                    {
                        this.dgTranzit.Rows.Add(tranzitConfig.usuario, tranzitConfig.senha, tranzitConfig.cnpjRaiz);
                    }
                    this.dgTranzit.Refresh();
                }
                this.chkTranzit.Checked = configuracoes.integraTranzit;
                this.chkMultiCTe.Checked = configuracoes.integraMultiCTe;
                this.t.atualizaTextBox(this.txtCertificado, configuracoes.certificadoPFX);
                this.t.atualizaTextBox(this.txtPastaEntrada , configuracoes.pastaEntrada);
                this.t.atualizaTextBox(this.txtPastaSaida, configuracoes.pastaSaida);
                // The certificate password is stored Base64-encoded and is decoded to UTF-8 text
                // before it is shown.
                this.t.atualizaTextBox(this.txtSenhaCertificado, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(configuracoes.senhaCertificado)));
                // FindStringExact returns -1 when the stored name is not among the items, and
                // assigning -1 leaves the combo with no selection.
                this.cmbTabela.SelectedIndex = cmbTabela.FindStringExact(configuracoes.tabela);
                this.chkMultCert.Checked = configuracoes.multiplosCertificados;
                // Only the first configESL entry is read. The cloud box is checked only when that
                // entry has a token, and is otherwise left as it was.
                if (configuracoes.configESL.Count > 0)
                {
                    if (configuracoes.configESL[0].Token != null)
                    {
                        this.txtCodOcorrencia.Text = configuracoes.configESL[0].CodOcorrencia;
                        this.chkAplicaOcorrencia.Checked = configuracoes.configESL[0].aplicaOcorrencia;
                        this.chkDownloadXMLESL.Checked = configuracoes.configESL[0].downloadXML;
                        this.chkAlteraDataOcorrencia.Checked = configuracoes.configESL[0].alteraDataEntrega;
                        this.chkESLCloud.Checked = true;
                    }
                }
                // The check box is written inside the flag test, so a false flag never unchecks a
                // box that an earlier load had checked.
                if (configuracoes.integraLanveren)
                {
                    this.chkIntegraLanveren.Checked = configuracoes.integraLanveren;
                    this.txtUsuarioFTPLanveren.Text = configuracoes.configLanveren.usuarioFTP;
                    this.txtSenhaFTPLanveren.Text = configuracoes.configLanveren.senhaFTP;
                    this.txtIndexadorLanveren.Text = configuracoes.configLanveren.indexador;
                    this.gpLanveren.Refresh();
                }
                if (configuracoes.integraCRM)
                {
                    this.chkCRM.Checked = configuracoes.integraCRM;
                    this.txtUsuarioFTPCRM.Text = configuracoes.configCRM.usuarioFTP;
                    this.txtSenhaFTPCRM.Text = configuracoes.configCRM.senhaFTP;
                    this.txtIndexadorCRM.Text = configuracoes.configCRM.indexador;
                    this.gpCRM.Refresh();
                }
                if (configuracoes.integraMO)
                {
                    this.chkMO.Checked = configuracoes.integraMO;
                    this.txtURLMO.Text = configuracoes.configuracoesMO.URL;
                    this.txtAPIKeyMO.Text = configuracoes.configuracoesMO.APIKey;
                    this.txtCNPJRaizMO.Text = configuracoes.configuracoesMO.cnpjRaiz;
                    this.gpMO.Refresh();
                }
                if (configuracoes.usaTrocaCod)
                {
                    this.chkTrocaCod.Checked = configuracoes.usaTrocaCod;
                    this.txtCampoChave.Text = configuracoes.campoChave;
                    this.txtCampoExterno.Text = configuracoes.campoExterno;
                    this.gpTrocaCod.Refresh();
                }
                if (configuracoes.integraSSW)
                {
                    chkSSW.Checked = configuracoes.integraSSW;
                    // Picks which stored entry to display. With a non-empty configSSW list it
                    // takes the first entry whose cnpjRaizChave is not "*", or falls back to the
                    // list's first entry. With no list it uses configuracoesSSW. Example: entries
                    // with keys "*" then "12345678" display the second entry; a list holding only
                    // "*" displays that "*" entry.
                    SSW sswExibicao = (configuracoes.configSSW != null && configuracoes.configSSW.Count > 0)
                        ? (configuracoes.configSSW.FirstOrDefault(s => s.cnpjRaizChave != "*") ?? configuracoes.configSSW.First())
                        : configuracoes.configuracoesSSW;
                    txtUsernameSSW.Text = sswExibicao.username;
                    txtPasswordSSW.Text = sswExibicao.password;
                    txtCNPJSSW.Text = sswExibicao.cnpj;
                    txtDomainSSW.Text = sswExibicao.domain;
                    txtCodOcorrenciaSSW.Text = sswExibicao.codOcorrencia;
                    int metodo = sswExibicao.metodo;
                    // metodo 1 selects rdSSW1. Any other value, including 0 or an unset value,
                    // selects rdSSW2.
                    switch (metodo)
                    {
                        case 1: rdSSW1.Checked = true; break;
                        case 2: rdSSW2.Checked = true; break;
                        default: rdSSW2.Checked = true; break; // Método 2 como padrão
                    }
                    this.gpSSW.Refresh();
                }
                if (configuracoes.integraESLDesk)
                    {
                        chkIntegraESLDesk.Checked = configuracoes.integraESLDesk;
                        txtUsuBDESLDesk.Text = configuracoes.configuracoesESLDesk.usuarioBD;
                        txtSenhaBDESLDesk.Text = configuracoes.configuracoesESLDesk.senhaBD;
                        txtBDESLDesk.Text = configuracoes.configuracoesESLDesk.BD;
                        txtIPBDESLDesk.Text = configuracoes.configuracoesESLDesk.IP;
                        this.gpESLDesktop.Refresh();
                    }
                // The external FTP fields come from ftpExterno: user, password and server, in that
                // order.
                if (configuracoes.uploadFTPExterno)
                {
                    chkFTPExterno.Checked = configuracoes.uploadFTPExterno;
                    txtUsuFTPExterno.Text = configuracoes.ftpExterno.Usuario;
                    txtSenhaFTPExterno.Text = configuracoes.ftpExterno.Senha;
                    txtURLFTPExterno.Text = configuracoes.ftpExterno.Servidor;

                    this.gpFTPExterno.Refresh();
                }
                // Here the check box is set after the fields are filled, unlike most other groups,
                // which set the box first.
                if (configuracoes.integraRuntec)
                {
                    txtHostFTPRuntec.Text = configuracoes.configRuntec.enderecoFTP;
                    txtUsuFTPRuntec.Text = configuracoes.configRuntec.usuarioFTP;
                    txtSenhaFTPRuntec.Text = configuracoes.configRuntec.senhaFTP;
                    txtRuntecCNPJTransportadora.Text = configuracoes.configRuntec.cnpjTransportadora;
                    txtRuntecCNPJCliente.Text = configuracoes.configRuntec.cnpjCliente;
                    chkRuntecUsaAPI.Checked = configuracoes.configRuntec.usarAPI;
                    chkIntegraRuntec.Checked = configuracoes.integraRuntec;
                    this.gpRuntec.Refresh();
                }

                if (configuracoes.integraBrudam)
                {
                    txtTenantBrudam.Text = configuracoes.brudamConfig.tenant;
                    // ocorrencia is converted with ToString for display. Editing it back into a
                    // number is not done here.
                    txtOcorrenciaBrudam.Text = configuracoes.brudamConfig.ocorrencia.ToString();
                    txtTokenBrudam.Text = configuracoes.brudamConfig.tokenFixo;
                    chkIntegraBrudam.Checked = configuracoes.integraBrudam;
                    int tipoEnvio = configuracoes.brudamConfig.tipoEnvio;
                    // 0 checks the Base64 radio and 1 checks the URL radio. Any other value
                    // matches no case and leaves both radios as they were.
                    switch (tipoEnvio){
                        case 0:
                            radioBrudamEnvioBase64.Checked = true;
                            break;
                        case 1: radioBrudamEnvioURL.Checked = true; break;
                    }
                    gpBrudam.Refresh();
                }

                // These flags have no detail fields, so they are copied unconditionally. Unlike
                // the guarded groups above, they are also unchecked when false.
                this.chkGalneto.Checked = configuracoes.integraGalneto;
                this.chkIntegraNFServico.Checked = configuracoes.integraNFServico;
                this.chkFirstPageOnly.Checked = configuracoes.firstPageOnly;
                this.chkCode39.Checked = configuracoes.leCode39;
                this.chkDocumentosDiversos.Checked = configuracoes.documentosDiversos;
                this.chkChecaDocumentos.Checked = configuracoes.checarDocumentos;
                this.chkLoginSupabase.Checked = configuracoes.loginSupabase;
                this.chkCertificadoNuvem.Checked = configuracoes.assinaCertificadoNuvem;
                // Validação de Scanner
                if (configuracoes.validaSerialScanner)
                {
                    this.chkValidaSerialScanner.Checked = configuracoes.validaSerialScanner;
                    this.txtSerialScanner.Text = configuracoes.serialNumberScanner;
                }
                if (configuracoes.importaCaixa)
                {
                    chkImportaCaixa.Checked = configuracoes.importaCaixa;
                    // posicaoCaixa is shown through ToString, so a numeric position such as 3
                    // appears as "3".
                    txtPosicaoCaixa.Text = configuracoes.posicaoCaixa.ToString();
                }
                if (configuracoes.integraWayOut)
                {
                    this.chkIntegraWayOut.Checked = configuracoes.integraWayOut;
                    // The four WayOut text boxes map to dbAdress, dbName, dbUser and dbPassword.
                    // The field spellings are used as they stand in configWayOut.
                    this.txtIPDBWayOut.Text = configuracoes.configWayOut.dbAdress;
                    this.txtNomeBDWayOut.Text = configuracoes.configWayOut.dbName;
                    this.txtUsuarioWayOut.Text = configuracoes.configWayOut.dbUser;
                    this.txtSenhaWayOut.Text = configuracoes.configWayOut.dbPassword;
                }
                // Integração GW Cloud
                if (configuracoes.integraGWCloud)
                {
                    this.chkGWCloud.Checked = configuracoes.integraGWCloud;
                    this.txtUsuarioGWCloud.Text = configuracoes.configGWCloud.Usuario;
                    this.txtSenhaGWCloud.Text = configuracoes.configGWCloud.Senha;
                    this.txtCNPJGWCloud.Text = configuracoes.configGWCloud.CNPJ;
                    this.txtCodigoOcorrenciaGWCloud.Text = configuracoes.configGWCloud.codigoOcorrencia;
                    this.gpGWCloud.Refresh();
                }
                this.gpIntegracoes.Refresh();
            }
        }

        /// <summary>
        /// Saves on every close through salvarConfiguracoes(true). Because the handler is async
        /// void, the close goes on once that call reaches its first incomplete await, and e.Cancel
        /// is never set here.
        /// </summary>
        private async void FormConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            await salvarConfiguracoes(true);
        }

        /// <summary>
        /// The three cloud options are hidden, not cleared, when the box is unchecked. Their
        /// Checked values survive and can reappear when the box is checked again.
        /// </summary>
        private void chkESLCloud_CheckedChanged(object sender, EventArgs e)
        {
            this.chkDownloadXMLESL.Visible = this.chkESLCloud.Checked;
            this.chkAplicaOcorrencia.Visible = this.chkESLCloud.Checked;
            this.chkAlteraDataOcorrencia.Visible = this.chkESLCloud.Checked;
        }

        /// <summary>
        /// The occurrence code label and text box appear only while occurrences are being applied.
        /// </summary>
        private void chkAplicaOcorrencia_CheckedChanged(object sender, EventArgs e)
        {
            this.lblCodOcorrencia.Visible = this.chkAplicaOcorrencia.Checked;
            this.txtCodOcorrencia.Visible = this.chkAplicaOcorrencia.Checked;
        }

        /// <summary>
        /// Adds a row holding only the chosen .pfx path. The password and root CNPJ cells stay
        /// empty until the user types them. Cancelling the dialog adds nothing.
        /// </summary>
        private void btnAddCertificado_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgCertificado = new OpenFileDialog();
            dlgCertificado.Filter = "Certificate files *.pfx|*.pfx";
            dlgCertificado.Title = "Select a file";
            if (dlgCertificado.ShowDialog() != DialogResult.OK)
                return;
            dgCertificados.Rows.Add(dlgCertificado.FileName);
        }

        private void chkMultCert_CheckedChanged(object sender, EventArgs e)
        {
            this.dgCertificados.Visible = this.chkMultCert.Checked;
            this.btnAddCertificado.Visible = this.chkMultCert.Checked;
        }

        /// <summary>
        /// The editor TextBox can be reused between cells, so the password flag is set both ways on
        /// every edit. Otherwise masking from column 1 would carry over into the other columns.
        /// </summary>
        private void dgCertificados_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgCertificados.CurrentCell.ColumnIndex == 1) // Coluna de Senha
            {
                TextBox textBox = e.Control as TextBox;
                if (textBox != null)
                {
                    textBox.UseSystemPasswordChar = true; // Exibe pontinhos
                }
            }
            else
            {
                TextBox textBox = e.Control as TextBox;
                if (textBox != null)
                {
                    textBox.UseSystemPasswordChar = false; // Exibe normalmente
                }
            }
        }

        /// <summary>
        /// Only the displayed text is replaced. The cell keeps its real value, and the row's Tag is
        /// overwritten with it on each repaint. Example: "abc123" displays as six bullets, and Tag
        /// holds "abc123".
        /// </summary>
        private void dgCertificados_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.Value != null) // Coluna de Senha
            {
                dgCertificados.Rows[e.RowIndex].Tag = e.Value; // Guarda a senha real na Tag
                e.Value = new string('●', e.Value.ToString().Length); // Substitui por pontinhos
            }
        }

        /// <summary>
        /// Shows the user, password and indexer fields together with their labels while the box is
        /// checked.
        /// </summary>
        private void chkIntegraLanveren_CheckedChanged(object sender, EventArgs e)
        {

            this.lblUsuarioFTP.Visible = chkIntegraLanveren.Checked;
            this.txtUsuarioFTPLanveren.Visible = chkIntegraLanveren.Checked;

            this.lblSenhaFTP.Visible = chkIntegraLanveren.Checked;
            this.txtSenhaFTPLanveren.Visible = chkIntegraLanveren.Checked;

            this.lblIndexadorLanveren.Visible = chkIntegraLanveren.Checked;
            this.txtIndexadorLanveren.Visible = chkIntegraLanveren.Checked;
            this.gpLanveren.Refresh();
        }

        private void chkGalneto_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The two field-mapping text boxes and their labels appear only while code replacement is
        /// enabled.
        /// </summary>
        private void chkTrocaCod_CheckedChanged(object sender, EventArgs e)
        {
            this.txtCampoChave.Visible = chkTrocaCod.Checked;
            this.txtCampoExterno.Visible = chkTrocaCod.Checked;
            this.lblCampoChave.Visible = chkTrocaCod.Checked;
            lblCampoExterno.Visible = chkTrocaCod.Checked;
            this.gpTrocaCod.Refresh();
        }

        private void chkMO_CheckedChanged(object sender, EventArgs e)
        {
            this.txtAPIKeyMO.Visible = chkMO.Checked;
            this.txtCNPJRaizMO.Visible = chkMO.Checked;
            this.txtURLMO.Visible = chkMO.Checked;
            this.lblAPIMO.Visible = chkMO.Checked;
            this.lblCNPJMO.Visible = chkMO.Checked;
            this.lblURLMO.Visible = chkMO.Checked;
            this.gpMO.Refresh();
        }

        /// <summary>
        /// Every credential field, the occurrence code and both method radios follow the box. Their
        /// contents are kept while hidden.
        /// </summary>
        private void chkSSW_CheckedChanged(object sender, EventArgs e)
        {
            this.lblDomainSSW.Visible = chkSSW.Checked;
            this.lblCNPJSSW.Visible = chkSSW.Checked;
            this.lblUsernameSSW.Visible = chkSSW.Checked;
            this.lblPasswordSSW.Visible = chkSSW.Checked;
            this.txtDomainSSW.Visible = chkSSW.Checked;
            this.txtCNPJSSW.Visible = chkSSW.Checked;
            this.txtPasswordSSW.Visible = chkSSW.Checked;
            this.txtUsernameSSW.Visible = chkSSW.Checked;
            this.lblCodOcorrenciaSSW.Visible = chkSSW.Checked;
            this.txtCodOcorrenciaSSW.Visible = chkSSW.Checked;
            this.rdSSW1.Visible = chkSSW.Checked;
            this.rdSSW2.Visible = chkSSW.Checked;
            this.gpSSW.Refresh();
        }
        /// <summary>
        /// Keeps the two method radios opposite. Checking rdSSW1 sets rdSSW2 false. rdSSW2's
        /// handler then writes true into rdSSW1, the value it already holds, so the exchange
        /// settles after one round.
        /// </summary>
        private void rdSSW1_CheckedChanged(object sender, EventArgs e)
        {
            this.rdSSW2.Checked = !rdSSW1.Checked;
            this.gpSSW.Refresh();
        }

        /// <summary>
        /// Mirror of rdSSW1_CheckedChanged. Whichever radio changes, the other receives its
        /// negation.
        /// </summary>
        private void rdSSW2_CheckedChanged(object sender, EventArgs e)
        {
            this.rdSSW1.Checked = !rdSSW2.Checked;
            this.gpSSW.Refresh();
        }



        /// <summary>
        /// Serializes the whole configuracoes object with indentation, including its stored
        /// passwords in whatever form the object holds them. Cancelling the dialog writes nothing.
        /// </summary>
        private void picExportConfig_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "json files (*.json)|*.json";
            save.FilterIndex = 2;
            save.RestoreDirectory = true;
            if (save.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllText(save.FileName, JsonConvert.SerializeObject(configuracoes, Formatting.Indented));
            }

        }

        /// <summary>
        /// Replaces configuracoes entirely with the file's contents, then reruns FormConfig_Load to
        /// repaint every control. The message tells the user to save, since the import only changes
        /// the in-memory object.
        /// </summary>
        private async void picImportConfig_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Title = "Escolha o Arquivo de Configuração",

                CheckFileExists = true,
                CheckPathExists = true,

                DefaultExt = "json",
                Filter = "json files (*.json)|*.json",
                FilterIndex = 2,
                RestoreDirectory = true,

                ReadOnlyChecked = true,
                ShowReadOnly = true
            };
            if (open.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string conteudoArquivoConfig = File.ReadAllText(open.FileName);
                    // If the file's JSON is not a valid Configuracoes, the exception goes to the
                    // catch below. The earlier configuracoes object is then kept.
                    configuracoes = JsonConvert.DeserializeObject<Configuracoes>(conteudoArquivoConfig);
                    // The load runs against the new object. An exception thrown partway through is
                    // caught too, which can leave the controls only partly refreshed.
                    await FormConfig_Load(sender, e);
                    MessageBox.Show("CONFIGURAÇÕES IMPORTADAS COM SUCESSO, SALVE PARA FINALIZAR", "CONFIGURAÇÕES IMPORTADAS!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ERRO AO IMPORTAR CONFIGURAÇÕES\r\n" + ex.Message, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The four database fields and their labels appear only while that desktop integration is
        /// checked.
        /// </summary>
        private void chkIntegraESLDesk_CheckedChanged(object sender, EventArgs e)
        {
            this.lblUsuarioBDEslDesk.Visible = chkIntegraESLDesk.Checked;
            this.lblSenhaBDESLDesk.Visible = chkIntegraESLDesk.Checked;
            this.lblBDESLDesk.Visible = chkIntegraESLDesk.Checked;
            this.lblIPBDESLDesk.Visible = chkIntegraESLDesk.Checked;
            this.txtUsuBDESLDesk.Visible = chkIntegraESLDesk.Checked;
            this.txtSenhaBDESLDesk.Visible = chkIntegraESLDesk.Checked;
            this.txtBDESLDesk.Visible = chkIntegraESLDesk.Checked;
            this.txtIPBDESLDesk.Visible = chkIntegraESLDesk.Checked;
            this.gpESLDesktop.Refresh();
        }

        /// <summary>
        /// This group is repainted through groupBox1, the container that holds these WayOut
        /// controls.
        /// </summary>
        private void chkIntegraWayOut_CheckedChanged(object sender, EventArgs e)
        {
            this.lblUsuarioWayOut.Visible = chkIntegraWayOut.Checked;
            this.lblSenhaWayOut.Visible = chkIntegraWayOut.Checked;
            this.lblIPWayOut.Visible = chkIntegraWayOut.Checked;
            this.lblNomeBD.Visible = chkIntegraWayOut.Checked;
            this.txtUsuarioWayOut.Visible = chkIntegraWayOut.Checked;
            this.txtSenhaWayOut.Visible = chkIntegraWayOut.Checked;
            this.txtIPDBWayOut.Visible = chkIntegraWayOut.Checked;
            this.txtNomeBDWayOut.Visible = chkIntegraWayOut.Checked;
            this.groupBox1.Refresh();
        }

        /// <summary>
        /// External FTP user, password and server fields follow the box. Their text is kept while
        /// hidden.
        /// </summary>
        private void chkFTPExterno_CheckedChanged(object sender, EventArgs e)
        {
            this.lblUsuFTPExterno.Visible = chkFTPExterno.Checked;
            this.lblSenhaFTPExterno.Visible = chkFTPExterno.Checked;
            this.lblURLFTPExterno.Visible = chkFTPExterno.Checked;
            this.txtUsuFTPExterno.Visible = chkFTPExterno.Checked;
            this.txtSenhaFTPExterno.Visible = chkFTPExterno.Checked;
            this.txtURLFTPExterno.Visible = chkFTPExterno.Checked;
            this.gpFTPExterno.Refresh();
        }

        private void chkIntegraNFServico_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkFirstPageOnly_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void gpConfig_Enter(object sender, EventArgs e)
        {

        }

        private void chkDocumentosDiversos_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// chkRuntecUsaAPI is not part of this toggle and keeps its own visibility.
        /// </summary>
        private void chkIntegraRuntec_CheckedChanged(object sender, EventArgs e)
        {
            this.lblHostFTPRuntec.Visible = chkIntegraRuntec.Checked;
            this.txtHostFTPRuntec.Visible = chkIntegraRuntec.Checked;

            this.lblUsuFTPRuntec.Visible = chkIntegraRuntec.Checked;
            this.txtUsuFTPRuntec.Visible = chkIntegraRuntec.Checked;

            this.lblSenhaFTPRuntec.Visible = chkIntegraRuntec.Checked;
            this.txtSenhaFTPRuntec.Visible = chkIntegraRuntec.Checked;
            
            this.lblRuntecCNPJTransportadora.Visible = chkIntegraRuntec.Checked;
            this.txtRuntecCNPJTransportadora.Visible = chkIntegraRuntec.Checked;

            this.lblRuntecCNPJCliente.Visible = chkIntegraRuntec.Checked;
            this.txtRuntecCNPJCliente.Visible = chkIntegraRuntec.Checked;


            this.gpRuntec.Refresh();
        }

        /// <summary>
        /// The grid and its add button appear together. Hiding them leaves existing rows in place.
        /// </summary>
        private void chkMultiCTe_CheckedChanged(object sender, EventArgs e)
        {
            this.dgMultiCTe.Visible = chkMultiCTe.Checked;
            this.btnAddConfigMultiCte.Visible = chkMultiCTe.Checked;
            this.gpMultiCTe.Refresh();
        }

        private void btnAddConfigMultiCte_Click(object sender, EventArgs e)
        {
            // Adds a blank row for the user to fill. No defaults are put into its cells.
            dgMultiCTe.Rows.Add();
        }

        /// <summary>
        /// Unlike the other handlers, this one writes straight into configuracoes as soon as the
        /// box changes. That includes the moment FormConfig_Load sets it, which stores back the
        /// value just read.
        /// </summary>
        private void chkUploadLocal_CheckedChanged(object sender, EventArgs e)
        {
            configuracoes.uploadDiretoBucket = chkUploadLocal.Checked;
        }

        /// <summary>
        /// Shows the tenant, occurrence and token fields, their labels and both send-mode radios
        /// while the box is checked.
        /// </summary>
        private void chkIntegraBrudam_CheckedChanged(object sender, EventArgs e)
        {
            this.lblOcorrenciaBrudam.Visible = chkIntegraBrudam.Checked;
            this.lblTenantBrudam.Visible = chkIntegraBrudam.Checked;
            this.lblOcorrenciaBrudam.Visible = chkIntegraBrudam.Checked;
            this.lblTokenBrudam.Visible = chkIntegraBrudam.Checked;
            this.radioBrudamEnvioBase64.Visible = chkIntegraBrudam.Checked;
            this.radioBrudamEnvioURL.Visible = chkIntegraBrudam.Checked;
            this.txtTenantBrudam.Visible = chkIntegraBrudam.Checked;
            this.txtOcorrenciaBrudam.Visible = chkIntegraBrudam.Checked;
            this.txtTokenBrudam.Visible = chkIntegraBrudam.Checked;
            this.gpBrudam.Refresh();
        }

        /// <summary>
        /// Keeps the send-mode radios opposite. The second handler receives the value the first
        /// already holds, so the toggling stops after one round.
        /// </summary>
        private void radioBrudamEnvioBase64_CheckedChanged(object sender, EventArgs e)
        {
            radioBrudamEnvioURL.Checked = !radioBrudamEnvioBase64.Checked;
            gpBrudam.Refresh();
        }

        private void radioBrudamEnvioURL_CheckedChanged(object sender, EventArgs e)
        {
            radioBrudamEnvioBase64.Checked = !radioBrudamEnvioURL.Checked;
            gpBrudam.Refresh();
        }

        private void radioBrudamAutenticaToken_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void lblTokenBrudam_Click(object sender, EventArgs e)
        {

        }

        private void txtTokenBrudam_TextChanged(object sender, EventArgs e)
        {

        }

        private void chkLoginSupabase_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The local certificate fields stay on screen but greyed out, and their text is left
        /// intact, so unchecking the cloud option restores them as they were.
        /// </summary>
        private void chkCertificadoNuvem_CheckedChanged(object sender, EventArgs e)
        {
            // Alterar a propriedade Enabled dos componentes relacionados a certificado local
            this.txtCertificado.Enabled = !chkCertificadoNuvem.Checked;
            this.lblCertificado.Enabled = !chkCertificadoNuvem.Checked;
            this.txtSenhaCertificado.Enabled = !chkCertificadoNuvem.Checked;
            this.lblSenhaCertificado.Enabled = !chkCertificadoNuvem.Checked;
            this.picEscolherCertificado.Enabled = !chkCertificadoNuvem.Checked;
        }
        #region CRM
        /// <summary>
        /// Toggles only visibility. Unlike most groups, no group box Refresh follows.
        /// </summary>
        private void chkCRM_CheckedChanged(object sender, EventArgs e)
        {
            this.txtUsuarioFTPCRM.Visible = chkCRM.Checked;
            this.txtSenhaFTPCRM.Visible = chkCRM.Checked;
            this.txtIndexadorCRM.Visible = chkCRM.Checked;
            this.lblUsuarioFTPCRM.Visible = chkCRM.Checked;
            this.lblSenhaFTPCRM.Visible = chkCRM.Checked;
            this.lblIndexadorCRM.Visible = chkCRM.Checked;
        }

        /// <summary>
        /// User, password, CNPJ and occurrence code fields, with their labels, follow the box
        /// together.
        /// </summary>
        private void chkGWCloud_CheckedChanged(object sender, EventArgs e)
        {
            this.txtUsuarioGWCloud.Visible = chkGWCloud.Checked;
            this.txtSenhaGWCloud.Visible = chkGWCloud.Checked;
            this.txtCNPJGWCloud.Visible = chkGWCloud.Checked;
            this.txtCodigoOcorrenciaGWCloud.Visible = chkGWCloud.Checked;
            this.lblUsuarioGWCloud.Visible = chkGWCloud.Checked;
            this.lblSenhaGWCloud.Visible = chkGWCloud.Checked;
            this.lblCNPJGWCloud.Visible = chkGWCloud.Checked;
            this.lblCodigoOcorrenciaGWCloud.Visible = chkGWCloud.Checked;
            this.gpGWCloud.Refresh();
        }
        #endregion
        #region IxleDex
        /// <summary>
        /// The grid and its add button are hidden together. Rows already entered stay in the grid.
        /// </summary>
        private void chkIxleDex_CheckedChanged(object sender, EventArgs e)
        {
            this.dgIxleDex.Visible = chkIxleDex.Checked;
            this.btnAddConfigIxleDex.Visible = chkIxleDex.Checked;
            this.gpIxleDex.Refresh();
        }

        private void btnAddConfigIxleDex_Click(object sender, EventArgs e)
        {
            dgIxleDex.Rows.Add();
        }
        #endregion

        #region Tranzit
        /// <summary>
        /// Same show/hide pairing as the IxleDex grid and its add button.
        /// </summary>
        private void chkTranzit_CheckedChanged(object sender, EventArgs e)
        {
            this.dgTranzit.Visible = this.chkTranzit.Checked;
            this.btnAddConfigTranzit.Visible = this.chkTranzit.Checked;
            this.gpTranzit.Refresh();
        }

        private void btnAddConfigTranzit_Click(object sender, EventArgs e)
        {
            dgTranzit.Rows.Add();
        }
        #endregion

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void chkChecaDocumentos_CheckedChanged(object sender, EventArgs e) { 
        }

        /// <summary>
        /// The box position field is shown only while box import is enabled. Its text is kept when
        /// hidden.
        /// </summary>
        private void chkImportaCaixa_CheckedChanged(object sender, EventArgs e)
        {
            this.lblPosicaoCaixa.Visible = chkImportaCaixa.Checked;
            this.txtPosicaoCaixa.Visible = chkImportaCaixa.Checked;
        }

        /// <summary>
        /// The detect button appears with the serial field, since its only job is to fill that
        /// field.
        /// </summary>
        private void chkValidaSerialScanner_CheckedChanged(object sender, EventArgs e)
        {
            this.lblSerialScanner.Visible = chkValidaSerialScanner.Checked;
            this.txtSerialScanner.Visible = chkValidaSerialScanner.Checked;
            this.btnDetectarScanners.Visible = chkValidaSerialScanner.Checked;
        }
        
        /// <summary>
        /// Zero scanners shows a warning and stops. Exactly one offers to use its serial number, or
        /// the DeviceID when the serial is empty, and writes it only on Yes. Two or more only list
        /// their details for manual copying. Any exception from detection is shown as an error.
        /// </summary>
        private void btnDetectarScanners_Click(object sender, EventArgs e)
        {
            try
            {
                var scanners = TwainScanner.GetConnectedScanners();
                if (scanners.Count == 0)
                {
                    MessageBox.Show("NENHUM SCANNER ENCONTRADO!\r\nVerifique se o equipamento está conectado e ligado.",
                        "SCANNER", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The info text is fetched before the branch, although only the several-scanner
                // message uses it.
                string info = TwainScanner.GetScannersInfoText();
                if (scanners.Count == 1)
                {
                    // Example: an empty SerialNumber with a DeviceID present stores the DeviceID.
                    // The dialog then shows "(não disponível)" for the serial.
                    string deviceString = !string.IsNullOrEmpty(scanners[0].SerialNumber)
                        ? scanners[0].SerialNumber : scanners[0].DeviceID;
                    var result = MessageBox.Show(
                        $"Scanner detectado:\r\n\r\nNome: {scanners[0].Name}\r\n" +
                        $"Serial: {(string.IsNullOrEmpty(scanners[0].SerialNumber) ? "(não disponível)" : scanners[0].SerialNumber)}\r\n" +
                        $"DeviceID: {scanners[0].DeviceID}\r\n\r\n" +
                        $"Deseja usar este identificador?",
                        "SCANNER DETECTADO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        txtSerialScanner.Text = deviceString;
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Scanners encontrados:\r\n\r\n" + info +
                        "\r\nCopie o serial ou DeviceID desejado para o campo.",
                        "SCANNERS DETECTADOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERRO AO DETECTAR SCANNERS:\r\n" + ex.Message,
                    "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void btnAtualizarSSWMulti_Click(object sender, EventArgs e)
        {
            await CarregarGridSSWMulti();
        }

        /// <summary>
        /// Rebuilds dgSSWMulti from configuracoes.GetSSWConfig, keeping only entries whose
        /// tenantIdentifier matches the tenant selected in cmbTabela. Errors are shown in a message
        /// box, and the grid then stays cleared.
        /// </summary>
        private async Task CarregarGridSSWMulti()
        {
            try
            {
                dgSSWMulti.Rows.Clear();
                
                var sswConfigs = await configuracoes.GetSSWConfig();
                
                // Filtrar pelo tenant selecionado no combo da aba principal
                var selectedTenant = tenants.Where(t => (object)t.tenantName == cmbTabela.SelectedItem).FirstOrDefault();
                // With no matching tenant, the null check inside the filter rejects every entry,
                // so the grid ends up empty instead of throwing.
                var sswDoTenant = sswConfigs.Where(s => selectedTenant != null && s.tenantIdentifier == selectedTenant.tenantIdentifier).ToList();
                
                foreach (var config in sswDoTenant)
                {
                    // Row columns, in order: cnpjRaizChave, domain, cnpj, codOcorrencia, username.
                    // Passwords are not put into this grid.
                    dgSSWMulti.Rows.Add(config.cnpjRaizChave, config.domain, config.cnpj, config.codOcorrencia, config.username);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ERRO AO CARREGAR CONFIGURAÇÕES SSW:\r\n{ex.Message}", "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Releases the container of designer-created components only on an explicit dispose, then
        /// lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

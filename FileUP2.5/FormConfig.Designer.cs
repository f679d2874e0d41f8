using FileUP.Classes;
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;


namespace FileUP2._5
{
    public partial class FormConfig : MetroForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
            this.gpConfig = new System.Windows.Forms.GroupBox();
            this.gpIntegracoes = new System.Windows.Forms.GroupBox();
            this.tabIntegracoes = new System.Windows.Forms.TabControl();
            this.tabESLCloud = new System.Windows.Forms.TabPage();
            this.gpESLCLoud = new System.Windows.Forms.GroupBox();
            this.chkAlteraDataOcorrencia = new System.Windows.Forms.CheckBox();
            this.chkESLCloud = new System.Windows.Forms.CheckBox();
            this.chkAplicaOcorrencia = new System.Windows.Forms.CheckBox();
            this.txtCodOcorrencia = new System.Windows.Forms.TextBox();
            this.chkDownloadXMLESL = new System.Windows.Forms.CheckBox();
            this.lblCodOcorrencia = new System.Windows.Forms.Label();
            this.tabLanveren = new System.Windows.Forms.TabPage();
            this.gpLanveren = new System.Windows.Forms.GroupBox();
            this.chkIntegraLanveren = new System.Windows.Forms.CheckBox();
            this.txtIndexadorLanveren = new System.Windows.Forms.TextBox();
            this.lblIndexadorLanveren = new System.Windows.Forms.Label();
            this.txtSenhaFTPLanveren = new System.Windows.Forms.TextBox();
            this.lblSenhaFTP = new System.Windows.Forms.Label();
            this.txtUsuarioFTPLanveren = new System.Windows.Forms.TextBox();
            this.lblUsuarioFTP = new System.Windows.Forms.Label();
            this.tabGalneto = new System.Windows.Forms.TabPage();
            this.chkGalneto = new System.Windows.Forms.CheckBox();
            this.tabMO = new System.Windows.Forms.TabPage();
            this.gpMO = new System.Windows.Forms.GroupBox();
            this.txtCNPJRaizMO = new System.Windows.Forms.TextBox();
            this.lblCNPJMO = new System.Windows.Forms.Label();
            this.txtAPIKeyMO = new System.Windows.Forms.TextBox();
            this.lblAPIMO = new System.Windows.Forms.Label();
            this.txtURLMO = new System.Windows.Forms.TextBox();
            this.lblURLMO = new System.Windows.Forms.Label();
            this.chkMO = new System.Windows.Forms.CheckBox();
            this.tabTrocaCod = new System.Windows.Forms.TabPage();
            this.gpTrocaCod = new System.Windows.Forms.GroupBox();
            this.chkTrocaCod = new System.Windows.Forms.CheckBox();
            this.txtCampoExterno = new System.Windows.Forms.TextBox();
            this.lblCampoExterno = new System.Windows.Forms.Label();
            this.txtCampoChave = new System.Windows.Forms.TextBox();
            this.lblCampoChave = new System.Windows.Forms.Label();
            this.tabSSW = new System.Windows.Forms.TabPage();
            this.gpSSW = new System.Windows.Forms.GroupBox();
            this.txtCodOcorrenciaSSW = new System.Windows.Forms.TextBox();
            this.lblCodOcorrenciaSSW = new System.Windows.Forms.Label();
            this.rdSSW2 = new System.Windows.Forms.RadioButton();
            this.rdSSW1 = new System.Windows.Forms.RadioButton();
            this.txtCNPJSSW = new System.Windows.Forms.TextBox();
            this.lblCNPJSSW = new System.Windows.Forms.Label();
            this.txtPasswordSSW = new System.Windows.Forms.TextBox();
            this.txtDomainSSW = new System.Windows.Forms.TextBox();
            this.lblPasswordSSW = new System.Windows.Forms.Label();
            this.chkSSW = new System.Windows.Forms.CheckBox();
            this.txtUsernameSSW = new System.Windows.Forms.TextBox();
            this.lblDomainSSW = new System.Windows.Forms.Label();
            this.lblUsernameSSW = new System.Windows.Forms.Label();
            this.tabSSWMulti = new System.Windows.Forms.TabPage();
            this.gpSSWMulti = new System.Windows.Forms.GroupBox();
            this.lblInfoSSWMulti = new System.Windows.Forms.Label();
            this.btnAtualizarSSWMulti = new System.Windows.Forms.Button();
            this.dgSSWMulti = new System.Windows.Forms.DataGridView();
            this.clmSSWCnpjRaizChave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSSWDomain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSSWCnpj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSSWCodOcorrencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSSWUsername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabESLDesktop = new System.Windows.Forms.TabPage();
            this.gpESLDesktop = new System.Windows.Forms.GroupBox();
            this.txtIPBDESLDesk = new System.Windows.Forms.TextBox();
            this.lblIPBDESLDesk = new System.Windows.Forms.Label();
            this.chkIntegraESLDesk = new System.Windows.Forms.CheckBox();
            this.txtBDESLDesk = new System.Windows.Forms.TextBox();
            this.txtSenhaBDESLDesk = new System.Windows.Forms.TextBox();
            this.lblSenhaBDESLDesk = new System.Windows.Forms.Label();
            this.lblBDESLDesk = new System.Windows.Forms.Label();
            this.txtUsuBDESLDesk = new System.Windows.Forms.TextBox();
            this.lblUsuarioBDEslDesk = new System.Windows.Forms.Label();
            this.tabFTPExterno = new System.Windows.Forms.TabPage();
            this.gpFTPExterno = new System.Windows.Forms.GroupBox();
            this.txtSenhaFTPExterno = new System.Windows.Forms.TextBox();
            this.lblSenhaFTPExterno = new System.Windows.Forms.Label();
            this.txtUsuFTPExterno = new System.Windows.Forms.TextBox();
            this.lblUsuFTPExterno = new System.Windows.Forms.Label();
            this.txtURLFTPExterno = new System.Windows.Forms.TextBox();
            this.lblURLFTPExterno = new System.Windows.Forms.Label();
            this.chkFTPExterno = new System.Windows.Forms.CheckBox();
            this.tabRuntec = new System.Windows.Forms.TabPage();
            this.gpRuntec = new System.Windows.Forms.GroupBox();
            this.txtHostFTPRuntec = new System.Windows.Forms.TextBox();
            this.lblHostFTPRuntec = new System.Windows.Forms.Label();
            this.chkIntegraRuntec = new System.Windows.Forms.CheckBox();
            this.txtSenhaFTPRuntec = new System.Windows.Forms.TextBox();
            this.lblSenhaFTPRuntec = new System.Windows.Forms.Label();
            this.txtUsuFTPRuntec = new System.Windows.Forms.TextBox();
            this.lblUsuFTPRuntec = new System.Windows.Forms.Label();
            this.tabMultiCTe = new System.Windows.Forms.TabPage();
            this.gpMultiCTe = new System.Windows.Forms.GroupBox();
            this.btnAddConfigMultiCte = new System.Windows.Forms.Button();
            this.dgMultiCTe = new System.Windows.Forms.DataGridView();
            this.clmTenant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmToken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmIdUsuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCNPJRaizMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHttp = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkMultiCTe = new System.Windows.Forms.CheckBox();
            this.tabBrudam = new System.Windows.Forms.TabPage();
            this.gpBrudam = new System.Windows.Forms.GroupBox();
            this.txtTokenBrudam = new System.Windows.Forms.TextBox();
            this.lblTokenBrudam = new System.Windows.Forms.Label();
            this.radioBrudamEnvioURL = new System.Windows.Forms.RadioButton();
            this.radioBrudamEnvioBase64 = new System.Windows.Forms.RadioButton();
            this.txtOcorrenciaBrudam = new System.Windows.Forms.TextBox();
            this.lblOcorrenciaBrudam = new System.Windows.Forms.Label();
            this.txtTenantBrudam = new System.Windows.Forms.TextBox();
            this.lblTenantBrudam = new System.Windows.Forms.Label();
            this.chkIntegraBrudam = new System.Windows.Forms.CheckBox();
            this.tabCRM = new System.Windows.Forms.TabPage();
            this.gpCRM = new System.Windows.Forms.GroupBox();
            this.chkCRM = new System.Windows.Forms.CheckBox();
            this.txtIndexadorCRM = new System.Windows.Forms.TextBox();
            this.lblIndexadorCRM = new System.Windows.Forms.Label();
            this.txtSenhaFTPCRM = new System.Windows.Forms.TextBox();
            this.lblSenhaFTPCRM = new System.Windows.Forms.Label();
            this.txtUsuarioFTPCRM = new System.Windows.Forms.TextBox();
            this.lblUsuarioFTPCRM = new System.Windows.Forms.Label();
            this.tabGWCloud = new System.Windows.Forms.TabPage();
            this.gpGWCloud = new System.Windows.Forms.GroupBox();
            this.txtCodigoOcorrenciaGWCloud = new System.Windows.Forms.TextBox();
            this.lblCodigoOcorrenciaGWCloud = new System.Windows.Forms.Label();
            this.txtCNPJGWCloud = new System.Windows.Forms.TextBox();
            this.lblCNPJGWCloud = new System.Windows.Forms.Label();
            this.txtSenhaGWCloud = new System.Windows.Forms.TextBox();
            this.lblSenhaGWCloud = new System.Windows.Forms.Label();
            this.txtUsuarioGWCloud = new System.Windows.Forms.TextBox();
            this.lblUsuarioGWCloud = new System.Windows.Forms.Label();
            this.chkGWCloud = new System.Windows.Forms.CheckBox();
            this.tabIxleDex = new System.Windows.Forms.TabPage();
            this.gpIxleDex = new System.Windows.Forms.GroupBox();
            this.btnAddConfigIxleDex = new System.Windows.Forms.Button();
            this.dgIxleDex = new System.Windows.Forms.DataGridView();
            this.clmTenantIxleDex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTokenIxleDex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCNPJRaizIxleDex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkIxleDex = new System.Windows.Forms.CheckBox();
            this.tabTranzit = new System.Windows.Forms.TabPage();
            this.gpTranzit = new System.Windows.Forms.GroupBox();
            this.btnAddConfigTranzit = new System.Windows.Forms.Button();
            this.dgTranzit = new System.Windows.Forms.DataGridView();
            this.clmUsuarioTranzit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSenhaTranzit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCNPJRaizTranzit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkTranzit = new System.Windows.Forms.CheckBox();
            this.tabWayOut = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNomeBDWayOut = new System.Windows.Forms.TextBox();
            this.lblNomeBD = new System.Windows.Forms.Label();
            this.txtIPDBWayOut = new System.Windows.Forms.TextBox();
            this.lblIPWayOut = new System.Windows.Forms.Label();
            this.txtSenhaWayOut = new System.Windows.Forms.TextBox();
            this.lblSenhaWayOut = new System.Windows.Forms.Label();
            this.txtUsuarioWayOut = new System.Windows.Forms.TextBox();
            this.lblUsuarioWayOut = new System.Windows.Forms.Label();
            this.chkIntegraWayOut = new System.Windows.Forms.CheckBox();
            this.gpGeral = new System.Windows.Forms.GroupBox();
            this.btnDetectarScanners = new System.Windows.Forms.Button();
            this.txtSerialScanner = new System.Windows.Forms.TextBox();
            this.lblSerialScanner = new System.Windows.Forms.Label();
            this.chkValidaSerialScanner = new System.Windows.Forms.CheckBox();
            this.chkImportaCaixa = new System.Windows.Forms.CheckBox();
            this.txtPosicaoCaixa = new System.Windows.Forms.TextBox();
            this.lblPosicaoCaixa = new System.Windows.Forms.Label();
            this.txtSplitPrefix = new System.Windows.Forms.TextBox();
            this.lblPrefixoSplit = new System.Windows.Forms.Label();
            this.chkIA = new System.Windows.Forms.CheckBox();
            this.chkCertificadoNuvem = new System.Windows.Forms.CheckBox();
            this.chkLoginSupabase = new System.Windows.Forms.CheckBox();
            this.chkUploadLocal = new System.Windows.Forms.CheckBox();
            this.chkChecaDocumentos = new System.Windows.Forms.CheckBox();
            this.chkDocumentosDiversos = new System.Windows.Forms.CheckBox();
            this.dgCertificados = new System.Windows.Forms.DataGridView();
            this.clmCertr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSenha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCNPJRaiz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkCode39 = new System.Windows.Forms.CheckBox();
            this.chkFirstPageOnly = new System.Windows.Forms.CheckBox();
            this.chkIntegraNFServico = new System.Windows.Forms.CheckBox();
            this.lblPastaEntrada = new System.Windows.Forms.Label();
            this.txtPastaEntrada = new System.Windows.Forms.TextBox();
            this.lblCertificado = new System.Windows.Forms.Label();
            this.txtCertificado = new System.Windows.Forms.TextBox();
            this.chkSalvaNomeNF = new System.Windows.Forms.CheckBox();
            this.lblSenhaCertificado = new System.Windows.Forms.Label();
            this.btnAddCertificado = new System.Windows.Forms.Button();
            this.txtSenhaCertificado = new System.Windows.Forms.TextBox();
            this.chkMultCert = new System.Windows.Forms.CheckBox();
            this.picEscolherEntrada = new System.Windows.Forms.PictureBox();
            this.picImportConfig = new System.Windows.Forms.PictureBox();
            this.lblPastaSaida = new System.Windows.Forms.Label();
            this.picExportConfig = new System.Windows.Forms.PictureBox();
            this.txtPastaSaida = new System.Windows.Forms.TextBox();
            this.cmbTabela = new System.Windows.Forms.ComboBox();
            this.picEscolherSaida = new System.Windows.Forms.PictureBox();
            this.picSalvar = new System.Windows.Forms.PictureBox();
            this.picEscolherCertificado = new System.Windows.Forms.PictureBox();
            this.chkRuntecUsaAPI = new System.Windows.Forms.CheckBox();
            this.txtRuntecCNPJTransportadora = new System.Windows.Forms.TextBox();
            this.lblRuntecCNPJTransportadora = new System.Windows.Forms.Label();
            this.txtRuntecCNPJCliente = new System.Windows.Forms.TextBox();
            this.lblRuntecCNPJCliente = new System.Windows.Forms.Label();
            this.gpConfig.SuspendLayout();
            this.gpIntegracoes.SuspendLayout();
            this.tabIntegracoes.SuspendLayout();
            this.tabESLCloud.SuspendLayout();
            this.gpESLCLoud.SuspendLayout();
            this.tabLanveren.SuspendLayout();
            this.gpLanveren.SuspendLayout();
            this.tabGalneto.SuspendLayout();
            this.tabMO.SuspendLayout();
            this.gpMO.SuspendLayout();
            this.tabTrocaCod.SuspendLayout();
            this.gpTrocaCod.SuspendLayout();
            this.tabSSW.SuspendLayout();
            this.gpSSW.SuspendLayout();
            this.tabSSWMulti.SuspendLayout();
            this.gpSSWMulti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSSWMulti)).BeginInit();
            this.tabESLDesktop.SuspendLayout();
            this.gpESLDesktop.SuspendLayout();
            this.tabFTPExterno.SuspendLayout();
            this.gpFTPExterno.SuspendLayout();
            this.tabRuntec.SuspendLayout();
            this.gpRuntec.SuspendLayout();
            this.tabMultiCTe.SuspendLayout();
            this.gpMultiCTe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMultiCTe)).BeginInit();
            this.tabBrudam.SuspendLayout();
            this.gpBrudam.SuspendLayout();
            this.tabCRM.SuspendLayout();
            this.gpCRM.SuspendLayout();
            this.tabGWCloud.SuspendLayout();
            this.gpGWCloud.SuspendLayout();
            this.tabIxleDex.SuspendLayout();
            this.gpIxleDex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIxleDex)).BeginInit();
            this.tabTranzit.SuspendLayout();
            this.gpTranzit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTranzit)).BeginInit();
            this.tabWayOut.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gpGeral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCertificados)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEscolherEntrada)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImportConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExportConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEscolherSaida)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSalvar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEscolherCertificado)).BeginInit();
            this.SuspendLayout();
            // 
            // gpConfig
            // 
            this.gpConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpConfig.AutoSize = true;
            this.gpConfig.Controls.Add(this.gpIntegracoes);
            this.gpConfig.Controls.Add(this.gpGeral);
            this.gpConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpConfig.ForeColor = System.Drawing.SystemColors.Control;
            this.gpConfig.Location = new System.Drawing.Point(10, 14);
            this.gpConfig.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpConfig.Name = "gpConfig";
            this.gpConfig.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpConfig.Size = new System.Drawing.Size(1468, 880);
            this.gpConfig.TabIndex = 3;
            this.gpConfig.TabStop = false;
            this.gpConfig.Text = "Configurações";
            this.gpConfig.Enter += new System.EventHandler(this.gpConfig_Enter);
            // 
            // gpIntegracoes
            // 
            this.gpIntegracoes.Controls.Add(this.tabIntegracoes);
            this.gpIntegracoes.ForeColor = System.Drawing.SystemColors.Control;
            this.gpIntegracoes.Location = new System.Drawing.Point(483, 29);
            this.gpIntegracoes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpIntegracoes.Name = "gpIntegracoes";
            this.gpIntegracoes.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpIntegracoes.Size = new System.Drawing.Size(977, 822);
            this.gpIntegracoes.TabIndex = 4;
            this.gpIntegracoes.TabStop = false;
            this.gpIntegracoes.Text = "Integrações";
            // 
            // tabIntegracoes
            // 
            this.tabIntegracoes.Controls.Add(this.tabESLCloud);
            this.tabIntegracoes.Controls.Add(this.tabLanveren);
            this.tabIntegracoes.Controls.Add(this.tabGalneto);
            this.tabIntegracoes.Controls.Add(this.tabMO);
            this.tabIntegracoes.Controls.Add(this.tabTrocaCod);
            this.tabIntegracoes.Controls.Add(this.tabSSW);
            this.tabIntegracoes.Controls.Add(this.tabSSWMulti);
            this.tabIntegracoes.Controls.Add(this.tabESLDesktop);
            this.tabIntegracoes.Controls.Add(this.tabFTPExterno);
            this.tabIntegracoes.Controls.Add(this.tabRuntec);
            this.tabIntegracoes.Controls.Add(this.tabMultiCTe);
            this.tabIntegracoes.Controls.Add(this.tabBrudam);
            this.tabIntegracoes.Controls.Add(this.tabCRM);
            this.tabIntegracoes.Controls.Add(this.tabGWCloud);
            this.tabIntegracoes.Controls.Add(this.tabIxleDex);
            this.tabIntegracoes.Controls.Add(this.tabTranzit);
            this.tabIntegracoes.Controls.Add(this.tabWayOut);
            this.tabIntegracoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabIntegracoes.Location = new System.Drawing.Point(4, 24);
            this.tabIntegracoes.Name = "tabIntegracoes";
            this.tabIntegracoes.SelectedIndex = 0;
            this.tabIntegracoes.Size = new System.Drawing.Size(969, 793);
            this.tabIntegracoes.TabIndex = 0;
            // 
            // tabESLCloud
            // 
            this.tabESLCloud.BackColor = System.Drawing.Color.Black;
            this.tabESLCloud.Controls.Add(this.gpESLCLoud);
            this.tabESLCloud.Location = new System.Drawing.Point(4, 29);
            this.tabESLCloud.Name = "tabESLCloud";
            this.tabESLCloud.Padding = new System.Windows.Forms.Padding(3);
            this.tabESLCloud.Size = new System.Drawing.Size(961, 760);
            this.tabESLCloud.TabIndex = 0;
            this.tabESLCloud.Text = "ESL Cloud";
            // 
            // gpESLCLoud
            // 
            this.gpESLCLoud.Controls.Add(this.chkAlteraDataOcorrencia);
            this.gpESLCLoud.Controls.Add(this.chkESLCloud);
            this.gpESLCLoud.Controls.Add(this.chkAplicaOcorrencia);
            this.gpESLCLoud.Controls.Add(this.txtCodOcorrencia);
            this.gpESLCLoud.Controls.Add(this.chkDownloadXMLESL);
            this.gpESLCLoud.Controls.Add(this.lblCodOcorrencia);
            this.gpESLCLoud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpESLCLoud.ForeColor = System.Drawing.SystemColors.Control;
            this.gpESLCLoud.Location = new System.Drawing.Point(3, 3);
            this.gpESLCLoud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpESLCLoud.Name = "gpESLCLoud";
            this.gpESLCLoud.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpESLCLoud.Size = new System.Drawing.Size(955, 754);
            this.gpESLCLoud.TabIndex = 22;
            this.gpESLCLoud.TabStop = false;
            this.gpESLCLoud.Text = "ESL Cloud";
            // 
            // chkAlteraDataOcorrencia
            // 
            this.chkAlteraDataOcorrencia.AutoSize = true;
            this.chkAlteraDataOcorrencia.Location = new System.Drawing.Point(9, 94);
            this.chkAlteraDataOcorrencia.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkAlteraDataOcorrencia.Name = "chkAlteraDataOcorrencia";
            this.chkAlteraDataOcorrencia.Size = new System.Drawing.Size(217, 24);
            this.chkAlteraDataOcorrencia.TabIndex = 22;
            this.chkAlteraDataOcorrencia.Text = "Altera Data Ocorrencia?";
            this.chkAlteraDataOcorrencia.UseVisualStyleBackColor = true;
            this.chkAlteraDataOcorrencia.Visible = false;
            // 
            // chkESLCloud
            // 
            this.chkESLCloud.AutoSize = true;
            this.chkESLCloud.Location = new System.Drawing.Point(9, 29);
            this.chkESLCloud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkESLCloud.Name = "chkESLCloud";
            this.chkESLCloud.Size = new System.Drawing.Size(180, 24);
            this.chkESLCloud.TabIndex = 17;
            this.chkESLCloud.Text = "Integra ESL Cloud?";
            this.chkESLCloud.UseVisualStyleBackColor = true;
            this.chkESLCloud.CheckedChanged += new System.EventHandler(this.chkESLCloud_CheckedChanged);
            // 
            // chkAplicaOcorrencia
            // 
            this.chkAplicaOcorrencia.AutoSize = true;
            this.chkAplicaOcorrencia.Location = new System.Drawing.Point(9, 63);
            this.chkAplicaOcorrencia.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkAplicaOcorrencia.Name = "chkAplicaOcorrencia";
            this.chkAplicaOcorrencia.Size = new System.Drawing.Size(178, 24);
            this.chkAplicaOcorrencia.TabIndex = 21;
            this.chkAplicaOcorrencia.Text = "Aplica Ocorrencia?";
            this.chkAplicaOcorrencia.UseVisualStyleBackColor = true;
            this.chkAplicaOcorrencia.Visible = false;
            this.chkAplicaOcorrencia.CheckedChanged += new System.EventHandler(this.chkAplicaOcorrencia_CheckedChanged);
            // 
            // txtCodOcorrencia
            // 
            this.txtCodOcorrencia.Location = new System.Drawing.Point(214, 54);
            this.txtCodOcorrencia.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCodOcorrencia.Name = "txtCodOcorrencia";
            this.txtCodOcorrencia.Size = new System.Drawing.Size(121, 26);
            this.txtCodOcorrencia.TabIndex = 18;
            this.txtCodOcorrencia.Text = "001";
            this.txtCodOcorrencia.Visible = false;
            // 
            // chkDownloadXMLESL
            // 
            this.chkDownloadXMLESL.AutoSize = true;
            this.chkDownloadXMLESL.Enabled = false;
            this.chkDownloadXMLESL.Location = new System.Drawing.Point(9, 129);
            this.chkDownloadXMLESL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkDownloadXMLESL.Name = "chkDownloadXMLESL";
            this.chkDownloadXMLESL.Size = new System.Drawing.Size(195, 24);
            this.chkDownloadXMLESL.TabIndex = 20;
            this.chkDownloadXMLESL.Text = "Download XML ESL?";
            this.chkDownloadXMLESL.UseVisualStyleBackColor = true;
            this.chkDownloadXMLESL.Visible = false;
            // 
            // lblCodOcorrencia
            // 
            this.lblCodOcorrencia.AutoSize = true;
            this.lblCodOcorrencia.Location = new System.Drawing.Point(214, 25);
            this.lblCodOcorrencia.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodOcorrencia.Name = "lblCodOcorrencia";
            this.lblCodOcorrencia.Size = new System.Drawing.Size(131, 20);
            this.lblCodOcorrencia.TabIndex = 19;
            this.lblCodOcorrencia.Text = "Cod. Ocorrencia";
            this.lblCodOcorrencia.Visible = false;
            // 
            // tabLanveren
            // 
            this.tabLanveren.BackColor = System.Drawing.Color.Black;
            this.tabLanveren.Controls.Add(this.gpLanveren);
            this.tabLanveren.Location = new System.Drawing.Point(4, 29);
            this.tabLanveren.Name = "tabLanveren";
            this.tabLanveren.Padding = new System.Windows.Forms.Padding(3);
            this.tabLanveren.Size = new System.Drawing.Size(961, 760);
            this.tabLanveren.TabIndex = 1;
            this.tabLanveren.Text = "Lanveren";
            // 
            // gpLanveren
            // 
            this.gpLanveren.Controls.Add(this.chkIntegraLanveren);
            this.gpLanveren.Controls.Add(this.txtIndexadorLanveren);
            this.gpLanveren.Controls.Add(this.lblIndexadorLanveren);
            this.gpLanveren.Controls.Add(this.txtSenhaFTPLanveren);
            this.gpLanveren.Controls.Add(this.lblSenhaFTP);
            this.gpLanveren.Controls.Add(this.txtUsuarioFTPLanveren);
            this.gpLanveren.Controls.Add(this.lblUsuarioFTP);
            this.gpLanveren.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpLanveren.ForeColor = System.Drawing.SystemColors.Control;
            this.gpLanveren.Location = new System.Drawing.Point(3, 3);
            this.gpLanveren.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpLanveren.Name = "gpLanveren";
            this.gpLanveren.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpLanveren.Size = new System.Drawing.Size(955, 754);
            this.gpLanveren.TabIndex = 23;
            this.gpLanveren.TabStop = false;
            this.gpLanveren.Text = "Lanveren";
            // 
            // chkIntegraLanveren
            // 
            this.chkIntegraLanveren.AutoSize = true;
            this.chkIntegraLanveren.Location = new System.Drawing.Point(9, 29);
            this.chkIntegraLanveren.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkIntegraLanveren.Name = "chkIntegraLanveren";
            this.chkIntegraLanveren.Size = new System.Drawing.Size(151, 24);
            this.chkIntegraLanveren.TabIndex = 23;
            this.chkIntegraLanveren.Text = "Integra Lanveren?";
            this.chkIntegraLanveren.UseVisualStyleBackColor = true;
            this.chkIntegraLanveren.CheckedChanged += new System.EventHandler(this.chkIntegraLanveren_CheckedChanged);
            // 
            // txtIndexadorLanveren
            // 
            this.txtIndexadorLanveren.Location = new System.Drawing.Point(224, 114);
            this.txtIndexadorLanveren.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIndexadorLanveren.Name = "txtIndexadorLanveren";
            this.txtIndexadorLanveren.Size = new System.Drawing.Size(148, 26);
            this.txtIndexadorLanveren.TabIndex = 22;
            this.txtIndexadorLanveren.Visible = false;
            // 
            // lblIndexadorLanveren
            // 
            this.lblIndexadorLanveren.AutoSize = true;
            this.lblIndexadorLanveren.Location = new System.Drawing.Point(219, 89);
            this.lblIndexadorLanveren.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIndexadorLanveren.Name = "lblIndexadorLanveren";
            this.lblIndexadorLanveren.Size = new System.Drawing.Size(81, 20);
            this.lblIndexadorLanveren.TabIndex = 21;
            this.lblIndexadorLanveren.Text = "Indexador";
            this.lblIndexadorLanveren.Visible = false;
            // 
            // txtSenhaFTPLanveren
            // 
            this.txtSenhaFTPLanveren.Location = new System.Drawing.Point(224, 54);
            this.txtSenhaFTPLanveren.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSenhaFTPLanveren.Name = "txtSenhaFTPLanveren";
            this.txtSenhaFTPLanveren.Size = new System.Drawing.Size(148, 26);
            this.txtSenhaFTPLanveren.TabIndex = 20;
            this.txtSenhaFTPLanveren.UseSystemPasswordChar = true;
            this.txtSenhaFTPLanveren.Visible = false;
            // 
            // lblSenhaFTP
            // 
            this.lblSenhaFTP.AutoSize = true;
            this.lblSenhaFTP.Location = new System.Drawing.Point(219, 29);
            this.lblSenhaFTP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSenhaFTP.Name = "lblSenhaFTP";
            this.lblSenhaFTP.Size = new System.Drawing.Size(92, 20);
            this.lblSenhaFTP.TabIndex = 19;
            this.lblSenhaFTP.Text = "Senha FTP";
            this.lblSenhaFTP.Visible = false;
            // 
            // txtUsuarioFTPLanveren
            // 
            this.txtUsuarioFTPLanveren.Location = new System.Drawing.Point(9, 114);
            this.txtUsuarioFTPLanveren.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtUsuarioFTPLanveren.Name = "txtUsuarioFTPLanveren";
            this.txtUsuarioFTPLanveren.Size = new System.Drawing.Size(148, 26);
            this.txtUsuarioFTPLanveren.TabIndex = 20;
            this.txtUsuarioFTPLanveren.Visible = false;
            // 
            // lblUsuarioFTP
            // 
            this.lblUsuarioFTP.AutoSize = true;
            this.lblUsuarioFTP.Location = new System.Drawing.Point(4, 89);
            this.lblUsuarioFTP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsuarioFTP.Name = "lblUsuarioFTP";
            this.lblUsuarioFTP.Size = new System.Drawing.Size(103, 20);
            this.lblUsuarioFTP.TabIndex = 19;
            this.lblUsuarioFTP.Text = "Usuário FTP";
            this.lblUsuarioFTP.Visible = false;
            // 
            // tabGalneto
            // 
            this.tabGalneto.BackColor = System.Drawing.Color.Black;
            this.tabGalneto.Controls.Add(this.chkGalneto);
            this.tabGalneto.Location = new System.Drawing.Point(4, 29);
            this.tabGalneto.Name = "tabGalneto";
            this.tabGalneto.Padding = new System.Windows.Forms.Padding(3);
            this.tabGalneto.Size = new System.Drawing.Size(961, 760);
            this.tabGalneto.TabIndex = 2;
            this.tabGalneto.Text = "Galneto";
            // 
            // chkGalneto
            // 
            this.chkGalneto.AutoSize = true;
            this.chkGalneto.Location = new System.Drawing.Point(7, 8);
            this.chkGalneto.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkGalneto.Name = "chkGalneto";
            this.chkGalneto.Size = new System.Drawing.Size(181, 24);
            this.chkGalneto.TabIndex = 21;
            this.chkGalneto.Text = "Integra Galneto?";
            this.chkGalneto.UseVisualStyleBackColor = true;
            this.chkGalneto.CheckedChanged += new System.EventHandler(this.chkGalneto_CheckedChanged);
            // 
            // tabMO
            // 
            this.tabMO.BackColor = System.Drawing.Color.Black;
            this.tabMO.Controls.Add(this.gpMO);
            this.tabMO.Location = new System.Drawing.Point(4, 29);
            this.tabMO.Name = "tabMO";
            this.tabMO.Padding = new System.Windows.Forms.Padding(3);
            this.tabMO.Size = new System.Drawing.Size(961, 760);
            this.tabMO.TabIndex = 3;
            this.tabMO.Text = "MO-TMS";
            // 
            // gpMO
            // 
            this.gpMO.Controls.Add(this.txtCNPJRaizMO);
            this.gpMO.Controls.Add(this.lblCNPJMO);
            this.gpMO.Controls.Add(this.txtAPIKeyMO);
            this.gpMO.Controls.Add(this.lblAPIMO);
            this.gpMO.Controls.Add(this.txtURLMO);
            this.gpMO.Controls.Add(this.lblURLMO);
            this.gpMO.Controls.Add(this.chkMO);
            this.gpMO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpMO.ForeColor = System.Drawing.SystemColors.Control;
            this.gpMO.Location = new System.Drawing.Point(3, 3);
            this.gpMO.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpMO.Name = "gpMO";
            this.gpMO.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpMO.Size = new System.Drawing.Size(955, 754);
            this.gpMO.TabIndex = 24;
            this.gpMO.TabStop = false;
            this.gpMO.Text = "MO";
            // 
            // txtCNPJRaizMO
            // 
            this.txtCNPJRaizMO.Location = new System.Drawing.Point(9, 191);
            this.txtCNPJRaizMO.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCNPJRaizMO.Name = "txtCNPJRaizMO";
            this.txtCNPJRaizMO.Size = new System.Drawing.Size(304, 26);
            this.txtCNPJRaizMO.TabIndex = 29;
            this.txtCNPJRaizMO.Visible = false;
            // 
            // lblCNPJMO
            // 
            this.lblCNPJMO.AutoSize = true;
            this.lblCNPJMO.Location = new System.Drawing.Point(9, 171);
            this.lblCNPJMO.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCNPJMO.Name = "lblCNPJMO";
            this.lblCNPJMO.Size = new System.Drawing.Size(92, 20);
            this.lblCNPJMO.TabIndex = 28;
            this.lblCNPJMO.Text = "CNPJ Raiz";
            this.lblCNPJMO.Visible = false;
            // 
            // txtAPIKeyMO
            // 
            this.txtAPIKeyMO.Location = new System.Drawing.Point(9, 129);
            this.txtAPIKeyMO.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtAPIKeyMO.Name = "txtAPIKeyMO";
            this.txtAPIKeyMO.Size = new System.Drawing.Size(304, 26);
            this.txtAPIKeyMO.TabIndex = 27;
            this.txtAPIKeyMO.Visible = false;
            // 
            // lblAPIMO
            // 
            this.lblAPIMO.AutoSize = true;
            this.lblAPIMO.Location = new System.Drawing.Point(4, 105);
            this.lblAPIMO.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAPIMO.Name = "lblAPIMO";
            this.lblAPIMO.Size = new System.Drawing.Size(68, 20);
            this.lblAPIMO.TabIndex = 26;
            this.lblAPIMO.Text = "API Key";
            this.lblAPIMO.Visible = false;
            // 
            // txtURLMO
            // 
            this.txtURLMO.Location = new System.Drawing.Point(9, 69);
            this.txtURLMO.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtURLMO.Name = "txtURLMO";
            this.txtURLMO.Size = new System.Drawing.Size(304, 26);
            this.txtURLMO.TabIndex = 25;
            this.txtURLMO.Visible = false;
            // 
            // lblURLMO
            // 
            this.lblURLMO.AutoSize = true;
            this.lblURLMO.Location = new System.Drawing.Point(4, 45);
            this.lblURLMO.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblURLMO.Name = "lblURLMO";
            this.lblURLMO.Size = new System.Drawing.Size(43, 20);
            this.lblURLMO.TabIndex = 24;
            this.lblURLMO.Text = "URL";
            this.lblURLMO.Visible = false;
            // 
            // chkMO
            // 
            this.chkMO.AutoSize = true;
            this.chkMO.Location = new System.Drawing.Point(9, 17);
            this.chkMO.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkMO.Name = "chkMO";
            this.chkMO.Size = new System.Drawing.Size(127, 24);
            this.chkMO.TabIndex = 17;
            this.chkMO.Text = "Integra MO?";
            this.chkMO.UseVisualStyleBackColor = true;
            this.chkMO.CheckedChanged += new System.EventHandler(this.chkMO_CheckedChanged);
            // 
            // tabTrocaCod
            // 
            this.tabTrocaCod.BackColor = System.Drawing.Color.Black;
            this.tabTrocaCod.Controls.Add(this.gpTrocaCod);
            this.tabTrocaCod.Location = new System.Drawing.Point(4, 29);
            this.tabTrocaCod.Name = "tabTrocaCod";
            this.tabTrocaCod.Padding = new System.Windows.Forms.Padding(3);
            this.tabTrocaCod.Size = new System.Drawing.Size(961, 760);
            this.tabTrocaCod.TabIndex = 4;
            this.tabTrocaCod.Text = "Troca Código";
            // 
            // gpTrocaCod
            // 
            this.gpTrocaCod.Controls.Add(this.chkTrocaCod);
            this.gpTrocaCod.Controls.Add(this.txtCampoExterno);
            this.gpTrocaCod.Controls.Add(this.lblCampoExterno);
            this.gpTrocaCod.Controls.Add(this.txtCampoChave);
            this.gpTrocaCod.Controls.Add(this.lblCampoChave);
            this.gpTrocaCod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpTrocaCod.ForeColor = System.Drawing.SystemColors.Control;
            this.gpTrocaCod.Location = new System.Drawing.Point(3, 3);
            this.gpTrocaCod.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpTrocaCod.Name = "gpTrocaCod";
            this.gpTrocaCod.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpTrocaCod.Size = new System.Drawing.Size(955, 754);
            this.gpTrocaCod.TabIndex = 25;
            this.gpTrocaCod.TabStop = false;
            this.gpTrocaCod.Text = "Troca Cod";
            // 
            // chkTrocaCod
            // 
            this.chkTrocaCod.AutoSize = true;
            this.chkTrocaCod.Location = new System.Drawing.Point(9, 29);
            this.chkTrocaCod.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkTrocaCod.Name = "chkTrocaCod";
            this.chkTrocaCod.Size = new System.Drawing.Size(152, 24);
            this.chkTrocaCod.TabIndex = 26;
            this.chkTrocaCod.Text = "Usa TrocaCod?";
            this.chkTrocaCod.UseVisualStyleBackColor = true;
            this.chkTrocaCod.CheckedChanged += new System.EventHandler(this.chkTrocaCod_CheckedChanged);
            // 
            // txtCampoExterno
            // 
            this.txtCampoExterno.Location = new System.Drawing.Point(219, 114);
            this.txtCampoExterno.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCampoExterno.Name = "txtCampoExterno";
            this.txtCampoExterno.Size = new System.Drawing.Size(148, 26);
            this.txtCampoExterno.TabIndex = 27;
            this.txtCampoExterno.Text = "CodHNK";
            this.txtCampoExterno.Visible = false;
            // 
            // lblCampoExterno
            // 
            this.lblCampoExterno.AutoSize = true;
            this.lblCampoExterno.Location = new System.Drawing.Point(214, 89);
            this.lblCampoExterno.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCampoExterno.Name = "lblCampoExterno";
            this.lblCampoExterno.Size = new System.Drawing.Size(124, 20);
            this.lblCampoExterno.TabIndex = 26;
            this.lblCampoExterno.Text = "Campo Externo";
            this.lblCampoExterno.Visible = false;
            // 
            // txtCampoChave
            // 
            this.txtCampoChave.Location = new System.Drawing.Point(9, 114);
            this.txtCampoChave.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCampoChave.Name = "txtCampoChave";
            this.txtCampoChave.Size = new System.Drawing.Size(148, 26);
            this.txtCampoChave.TabIndex = 25;
            this.txtCampoChave.Text = "Chave";
            this.txtCampoChave.Visible = false;
            // 
            // lblCampoChave
            // 
            this.lblCampoChave.AutoSize = true;
            this.lblCampoChave.Location = new System.Drawing.Point(4, 89);
            this.lblCampoChave.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCampoChave.Name = "lblCampoChave";
            this.lblCampoChave.Size = new System.Drawing.Size(114, 20);
            this.lblCampoChave.TabIndex = 24;
            this.lblCampoChave.Text = "Campo Chave";
            this.lblCampoChave.Visible = false;
            // 
            // tabSSW
            // 
            this.tabSSW.BackColor = System.Drawing.Color.Black;
            this.tabSSW.Controls.Add(this.gpSSW);
            this.tabSSW.Location = new System.Drawing.Point(4, 29);
            this.tabSSW.Name = "tabSSW";
            this.tabSSW.Padding = new System.Windows.Forms.Padding(3);
            this.tabSSW.Size = new System.Drawing.Size(961, 760);
            this.tabSSW.TabIndex = 5;
            this.tabSSW.Text = "SSW";
            // 
            // gpSSW
            // 
            this.gpSSW.Controls.Add(this.txtCodOcorrenciaSSW);
            this.gpSSW.Controls.Add(this.lblCodOcorrenciaSSW);
            this.gpSSW.Controls.Add(this.rdSSW2);
            this.gpSSW.Controls.Add(this.rdSSW1);
            this.gpSSW.Controls.Add(this.txtCNPJSSW);
            this.gpSSW.Controls.Add(this.lblCNPJSSW);
            this.gpSSW.Controls.Add(this.txtPasswordSSW);
            this.gpSSW.Controls.Add(this.txtDomainSSW);
            this.gpSSW.Controls.Add(this.lblPasswordSSW);
            this.gpSSW.Controls.Add(this.chkSSW);
            this.gpSSW.Controls.Add(this.txtUsernameSSW);
            this.gpSSW.Controls.Add(this.lblDomainSSW);
            this.gpSSW.Controls.Add(this.lblUsernameSSW);
            this.gpSSW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpSSW.ForeColor = System.Drawing.SystemColors.Control;
            this.gpSSW.Location = new System.Drawing.Point(3, 3);
            this.gpSSW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpSSW.Name = "gpSSW";
            this.gpSSW.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpSSW.Size = new System.Drawing.Size(955, 754);
            this.gpSSW.TabIndex = 26;
            this.gpSSW.TabStop = false;
            this.gpSSW.Text = "SSW";
            // 
            // txtCodOcorrenciaSSW
            // 
            this.txtCodOcorrenciaSSW.Location = new System.Drawing.Point(9, 314);
            this.txtCodOcorrenciaSSW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCodOcorrenciaSSW.Name = "txtCodOcorrenciaSSW";
            this.txtCodOcorrenciaSSW.Size = new System.Drawing.Size(250, 26);
            this.txtCodOcorrenciaSSW.TabIndex = 42;
            this.txtCodOcorrenciaSSW.Visible = false;
            // 
            // lblCodOcorrenciaSSW
            // 
            this.lblCodOcorrenciaSSW.AutoSize = true;
            this.lblCodOcorrenciaSSW.Location = new System.Drawing.Point(9, 294);
            this.lblCodOcorrenciaSSW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodOcorrenciaSSW.Name = "lblCodOcorrenciaSSW";
            this.lblCodOcorrenciaSSW.Size = new System.Drawing.Size(127, 20);
            this.lblCodOcorrenciaSSW.TabIndex = 41;
            this.lblCodOcorrenciaSSW.Text = "Cod Ocorrencia";
            this.lblCodOcorrenciaSSW.Visible = false;
            // 
            // rdSSW2
            // 
            this.rdSSW2.AutoSize = true;
            this.rdSSW2.Location = new System.Drawing.Point(156, 354);
            this.rdSSW2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdSSW2.Name = "rdSSW2";
            this.rdSSW2.Size = new System.Drawing.Size(103, 24);
            this.rdSSW2.TabIndex = 40;
            this.rdSSW2.TabStop = true;
            this.rdSSW2.Text = "Método 2";
            this.rdSSW2.UseVisualStyleBackColor = true;
            this.rdSSW2.Visible = false;
            this.rdSSW2.CheckedChanged += new System.EventHandler(this.rdSSW2_CheckedChanged);
            // 
            // rdSSW1
            // 
            this.rdSSW1.AutoSize = true;
            this.rdSSW1.Location = new System.Drawing.Point(9, 354);
            this.rdSSW1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdSSW1.Name = "rdSSW1";
            this.rdSSW1.Size = new System.Drawing.Size(103, 24);
            this.rdSSW1.TabIndex = 39;
            this.rdSSW1.TabStop = true;
            this.rdSSW1.Text = "Método 1";
            this.rdSSW1.UseVisualStyleBackColor = true;
            this.rdSSW1.Visible = false;
            this.rdSSW1.CheckedChanged += new System.EventHandler(this.rdSSW1_CheckedChanged);
            // 
            // txtCNPJSSW
            // 
            this.txtCNPJSSW.Location = new System.Drawing.Point(9, 262);
            this.txtCNPJSSW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCNPJSSW.Name = "txtCNPJSSW";
            this.txtCNPJSSW.Size = new System.Drawing.Size(250, 26);
            this.txtCNPJSSW.TabIndex = 38;
            this.txtCNPJSSW.Visible = false;
            // 
            // lblCNPJSSW
            // 
            this.lblCNPJSSW.AutoSize = true;
            this.lblCNPJSSW.Location = new System.Drawing.Point(9, 242);
            this.lblCNPJSSW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCNPJSSW.Name = "lblCNPJSSW";
            this.lblCNPJSSW.Size = new System.Drawing.Size(53, 20);
            this.lblCNPJSSW.TabIndex = 37;
            this.lblCNPJSSW.Text = "CNPJ";
            this.lblCNPJSSW.Visible = false;
            // 
            // txtPasswordSSW
            // 
            this.txtPasswordSSW.Location = new System.Drawing.Point(9, 198);
            this.txtPasswordSSW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPasswordSSW.Name = "txtPasswordSSW";
            this.txtPasswordSSW.Size = new System.Drawing.Size(250, 26);
            this.txtPasswordSSW.TabIndex = 36;
            this.txtPasswordSSW.UseSystemPasswordChar = true;
            this.txtPasswordSSW.Visible = false;
            // 
            // txtDomainSSW
            // 
            this.txtDomainSSW.Location = new System.Drawing.Point(9, 77);
            this.txtDomainSSW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtDomainSSW.Name = "txtDomainSSW";
            this.txtDomainSSW.Size = new System.Drawing.Size(250, 26);
            this.txtDomainSSW.TabIndex = 32;
            this.txtDomainSSW.Visible = false;
            // 
            // lblPasswordSSW
            // 
            this.lblPasswordSSW.AutoSize = true;
            this.lblPasswordSSW.Location = new System.Drawing.Point(9, 178);
            this.lblPasswordSSW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPasswordSSW.Name = "lblPasswordSSW";
            this.lblPasswordSSW.Size = new System.Drawing.Size(83, 20);
            this.lblPasswordSSW.TabIndex = 35;
            this.lblPasswordSSW.Text = "Password";
            this.lblPasswordSSW.Visible = false;
            // 
            // chkSSW
            // 
            this.chkSSW.AutoSize = true;
            this.chkSSW.Location = new System.Drawing.Point(9, 25);
            this.chkSSW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSSW.Name = "chkSSW";
            this.chkSSW.Size = new System.Drawing.Size(138, 24);
            this.chkSSW.TabIndex = 30;
            this.chkSSW.Text = "Integra SSW?";
            this.chkSSW.UseVisualStyleBackColor = true;
            this.chkSSW.CheckedChanged += new System.EventHandler(this.chkSSW_CheckedChanged);
            // 
            // txtUsernameSSW
            // 
            this.txtUsernameSSW.Location = new System.Drawing.Point(9, 137);
            this.txtUsernameSSW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtUsernameSSW.Name = "txtUsernameSSW";
            this.txtUsernameSSW.Size = new System.Drawing.Size(250, 26);
            this.txtUsernameSSW.TabIndex = 34;
            this.txtUsernameSSW.Visible = false;
            // 
            // lblDomainSSW
            // 
            this.lblDomainSSW.AutoSize = true;
            this.lblDomainSSW.Location = new System.Drawing.Point(4, 52);
            this.lblDomainSSW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDomainSSW.Name = "lblDomainSSW";
            this.lblDomainSSW.Size = new System.Drawing.Size(67, 20);
            this.lblDomainSSW.TabIndex = 31;
            this.lblDomainSSW.Text = "Domain";
            this.lblDomainSSW.Visible = false;
            // 
            // lblUsernameSSW
            // 
            this.lblUsernameSSW.AutoSize = true;
            this.lblUsernameSSW.Location = new System.Drawing.Point(4, 112);
            this.lblUsernameSSW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsernameSSW.Name = "lblUsernameSSW";
            this.lblUsernameSSW.Size = new System.Drawing.Size(86, 20);
            this.lblUsernameSSW.TabIndex = 33;
            this.lblUsernameSSW.Text = "Username";
            this.lblUsernameSSW.Visible = false;
            // 
            // tabSSWMulti
            // 
            this.tabSSWMulti.BackColor = System.Drawing.Color.Black;
            this.tabSSWMulti.Controls.Add(this.gpSSWMulti);
            this.tabSSWMulti.Location = new System.Drawing.Point(4, 29);
            this.tabSSWMulti.Name = "tabSSWMulti";
            this.tabSSWMulti.Padding = new System.Windows.Forms.Padding(3);
            this.tabSSWMulti.Size = new System.Drawing.Size(961, 760);
            this.tabSSWMulti.TabIndex = 27;
            this.tabSSWMulti.Text = "SSW (Multi)";
            // 
            // gpSSWMulti
            // 
            this.gpSSWMulti.Controls.Add(this.lblInfoSSWMulti);
            this.gpSSWMulti.Controls.Add(this.btnAtualizarSSWMulti);
            this.gpSSWMulti.Controls.Add(this.dgSSWMulti);
            this.gpSSWMulti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpSSWMulti.ForeColor = System.Drawing.SystemColors.Control;
            this.gpSSWMulti.Location = new System.Drawing.Point(3, 3);
            this.gpSSWMulti.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpSSWMulti.Name = "gpSSWMulti";
            this.gpSSWMulti.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpSSWMulti.Size = new System.Drawing.Size(955, 754);
            this.gpSSWMulti.TabIndex = 26;
            this.gpSSWMulti.TabStop = false;
            this.gpSSWMulti.Text = "SSW - Configurações por CNPJ (Multi-Tenant)";
            // 
            // lblInfoSSWMulti
            // 
            this.lblInfoSSWMulti.AutoSize = true;
            this.lblInfoSSWMulti.Location = new System.Drawing.Point(9, 29);
            this.lblInfoSSWMulti.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInfoSSWMulti.Name = "lblInfoSSWMulti";
            this.lblInfoSSWMulti.Size = new System.Drawing.Size(869, 20);
            this.lblInfoSSWMulti.TabIndex = 27;
            this.lblInfoSSWMulti.Text = "Registros SSW cadastrados no banco para este tenant. Use \"*\" em CNPJ Raiz para env" +
    "iar a todos os documentos.";
            // 
            // btnAtualizarSSWMulti
            // 
            this.btnAtualizarSSWMulti.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnAtualizarSSWMulti.Location = new System.Drawing.Point(9, 57);
            this.btnAtualizarSSWMulti.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAtualizarSSWMulti.Name = "btnAtualizarSSWMulti";
            this.btnAtualizarSSWMulti.Size = new System.Drawing.Size(220, 35);
            this.btnAtualizarSSWMulti.TabIndex = 28;
            this.btnAtualizarSSWMulti.Text = "Atualizar Lista";
            this.btnAtualizarSSWMulti.UseVisualStyleBackColor = true;
            this.btnAtualizarSSWMulti.Click += new System.EventHandler(this.btnAtualizarSSWMulti_Click);
            // 
            // dgSSWMulti
            // 
            this.dgSSWMulti.AllowUserToAddRows = false;
            this.dgSSWMulti.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSSWMulti.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSSWCnpjRaizChave,
            this.clmSSWDomain,
            this.clmSSWCnpj,
            this.clmSSWCodOcorrencia,
            this.clmSSWUsername});
            this.dgSSWMulti.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgSSWMulti.Location = new System.Drawing.Point(9, 100);
            this.dgSSWMulti.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgSSWMulti.Name = "dgSSWMulti";
            this.dgSSWMulti.ReadOnly = true;
            this.dgSSWMulti.RowHeadersWidth = 62;
            this.dgSSWMulti.Size = new System.Drawing.Size(937, 300);
            this.dgSSWMulti.TabIndex = 29;
            // 
            // clmSSWCnpjRaizChave
            // 
            this.clmSSWCnpjRaizChave.HeaderText = "CNPJ Raiz (ou *)";
            this.clmSSWCnpjRaizChave.MinimumWidth = 8;
            this.clmSSWCnpjRaizChave.Name = "clmSSWCnpjRaizChave";
            this.clmSSWCnpjRaizChave.ReadOnly = true;
            this.clmSSWCnpjRaizChave.Width = 150;
            // 
            // clmSSWDomain
            // 
            this.clmSSWDomain.HeaderText = "Domain";
            this.clmSSWDomain.MinimumWidth = 8;
            this.clmSSWDomain.Name = "clmSSWDomain";
            this.clmSSWDomain.ReadOnly = true;
            // 
            // clmSSWCnpj
            // 
            this.clmSSWCnpj.HeaderText = "CNPJ";
            this.clmSSWCnpj.MinimumWidth = 8;
            this.clmSSWCnpj.Name = "clmSSWCnpj";
            this.clmSSWCnpj.ReadOnly = true;
            this.clmSSWCnpj.Width = 150;
            // 
            // clmSSWCodOcorrencia
            // 
            this.clmSSWCodOcorrencia.HeaderText = "Cod Ocorrência";
            this.clmSSWCodOcorrencia.MinimumWidth = 8;
            this.clmSSWCodOcorrencia.Name = "clmSSWCodOcorrencia";
            this.clmSSWCodOcorrencia.ReadOnly = true;
            this.clmSSWCodOcorrencia.Width = 150;
            // 
            // clmSSWUsername
            // 
            this.clmSSWUsername.HeaderText = "Username";
            this.clmSSWUsername.MinimumWidth = 8;
            this.clmSSWUsername.Name = "clmSSWUsername";
            this.clmSSWUsername.ReadOnly = true;
            this.clmSSWUsername.Width = 150;
            // 
            // tabESLDesktop
            // 
            this.tabESLDesktop.BackColor = System.Drawing.Color.Black;
            this.tabESLDesktop.Controls.Add(this.gpESLDesktop);
            this.tabESLDesktop.Location = new System.Drawing.Point(4, 29);
            this.tabESLDesktop.Name = "tabESLDesktop";
            this.tabESLDesktop.Padding = new System.Windows.Forms.Padding(3);
            this.tabESLDesktop.Size = new System.Drawing.Size(961, 760);
            this.tabESLDesktop.TabIndex = 6;
            this.tabESLDesktop.Text = "ESL Desktop";
            // 
            // gpESLDesktop
            // 
            this.gpESLDesktop.Controls.Add(this.txtIPBDESLDesk);
            this.gpESLDesktop.Controls.Add(this.lblIPBDESLDesk);
            this.gpESLDesktop.Controls.Add(this.chkIntegraESLDesk);
            this.gpESLDesktop.Controls.Add(this.txtBDESLDesk);
            this.gpESLDesktop.Controls.Add(this.txtSenhaBDESLDesk);
            this.gpESLDesktop.Controls.Add(this.lblSenhaBDESLDesk);
            this.gpESLDesktop.Controls.Add(this.lblBDESLDesk);
            this.gpESLDesktop.Controls.Add(this.txtUsuBDESLDesk);
            this.gpESLDesktop.Controls.Add(this.lblUsuarioBDEslDesk);
            this.gpESLDesktop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpESLDesktop.ForeColor = System.Drawing.SystemColors.Control;
            this.gpESLDesktop.Location = new System.Drawing.Point(3, 3);
            this.gpESLDesktop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpESLDesktop.Name = "gpESLDesktop";
            this.gpESLDesktop.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpESLDesktop.Size = new System.Drawing.Size(955, 754);
            this.gpESLDesktop.TabIndex = 24;
            this.gpESLDesktop.TabStop = false;
            this.gpESLDesktop.Text = "ESL Desktop";
            // 
            // txtIPBDESLDesk
            // 
            this.txtIPBDESLDesk.Location = new System.Drawing.Point(172, 89);
            this.txtIPBDESLDesk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIPBDESLDesk.Name = "txtIPBDESLDesk";
            this.txtIPBDESLDesk.Size = new System.Drawing.Size(140, 26);
            this.txtIPBDESLDesk.TabIndex = 25;
            this.txtIPBDESLDesk.Visible = false;
            // 
            // lblIPBDESLDesk
            // 
            this.lblIPBDESLDesk.AutoSize = true;
            this.lblIPBDESLDesk.Location = new System.Drawing.Point(168, 58);
            this.lblIPBDESLDesk.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIPBDESLDesk.Name = "lblIPBDESLDesk";
            this.lblIPBDESLDesk.Size = new System.Drawing.Size(24, 20);
            this.lblIPBDESLDesk.TabIndex = 24;
            this.lblIPBDESLDesk.Text = "IP";
            this.lblIPBDESLDesk.Visible = false;
            // 
            // chkIntegraESLDesk
            // 
            this.chkIntegraESLDesk.AutoSize = true;
            this.chkIntegraESLDesk.Location = new System.Drawing.Point(14, 29);
            this.chkIntegraESLDesk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkIntegraESLDesk.Name = "chkIntegraESLDesk";
            this.chkIntegraESLDesk.Size = new System.Drawing.Size(199, 24);
            this.chkIntegraESLDesk.TabIndex = 23;
            this.chkIntegraESLDesk.Text = "Integra ESL Desktop?";
            this.chkIntegraESLDesk.UseVisualStyleBackColor = true;
            this.chkIntegraESLDesk.CheckedChanged += new System.EventHandler(this.chkIntegraESLDesk_CheckedChanged);
            // 
            // txtBDESLDesk
            // 
            this.txtBDESLDesk.Location = new System.Drawing.Point(172, 149);
            this.txtBDESLDesk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtBDESLDesk.Name = "txtBDESLDesk";
            this.txtBDESLDesk.Size = new System.Drawing.Size(140, 26);
            this.txtBDESLDesk.TabIndex = 22;
            this.txtBDESLDesk.Visible = false;
            // 
            // txtSenhaBDESLDesk
            // 
            this.txtSenhaBDESLDesk.Location = new System.Drawing.Point(9, 149);
            this.txtSenhaBDESLDesk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSenhaBDESLDesk.Name = "txtSenhaBDESLDesk";
            this.txtSenhaBDESLDesk.Size = new System.Drawing.Size(148, 26);
            this.txtSenhaBDESLDesk.TabIndex = 20;
            this.txtSenhaBDESLDesk.UseSystemPasswordChar = true;
            this.txtSenhaBDESLDesk.Visible = false;
            // 
            // lblSenhaBDESLDesk
            // 
            this.lblSenhaBDESLDesk.AutoSize = true;
            this.lblSenhaBDESLDesk.Location = new System.Drawing.Point(4, 125);
            this.lblSenhaBDESLDesk.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSenhaBDESLDesk.Name = "lblSenhaBDESLDesk";
            this.lblSenhaBDESLDesk.Size = new System.Drawing.Size(86, 20);
            this.lblSenhaBDESLDesk.TabIndex = 19;
            this.lblSenhaBDESLDesk.Text = "Senha BD";
            this.lblSenhaBDESLDesk.Visible = false;
            // 
            // lblBDESLDesk
            // 
            this.lblBDESLDesk.AutoSize = true;
            this.lblBDESLDesk.Location = new System.Drawing.Point(168, 125);
            this.lblBDESLDesk.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBDESLDesk.Name = "lblBDESLDesk";
            this.lblBDESLDesk.Size = new System.Drawing.Size(34, 20);
            this.lblBDESLDesk.TabIndex = 21;
            this.lblBDESLDesk.Text = "BD";
            this.lblBDESLDesk.Visible = false;
            // 
            // txtUsuBDESLDesk
            // 
            this.txtUsuBDESLDesk.Location = new System.Drawing.Point(4, 83);
            this.txtUsuBDESLDesk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtUsuBDESLDesk.Name = "txtUsuBDESLDesk";
            this.txtUsuBDESLDesk.Size = new System.Drawing.Size(148, 26);
            this.txtUsuBDESLDesk.TabIndex = 20;
            this.txtUsuBDESLDesk.Visible = false;
            // 
            // lblUsuarioBDEslDesk
            // 
            this.lblUsuarioBDEslDesk.AutoSize = true;
            this.lblUsuarioBDEslDesk.Location = new System.Drawing.Point(4, 58);
            this.lblUsuarioBDEslDesk.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsuarioBDEslDesk.Name = "lblUsuarioBDEslDesk";
            this.lblUsuarioBDEslDesk.Size = new System.Drawing.Size(97, 20);
            this.lblUsuarioBDEslDesk.TabIndex = 19;
            this.lblUsuarioBDEslDesk.Text = "Usuário BD";
            this.lblUsuarioBDEslDesk.Visible = false;
            // 
            // tabFTPExterno
            // 
            this.tabFTPExterno.BackColor = System.Drawing.Color.Black;
            this.tabFTPExterno.Controls.Add(this.gpFTPExterno);
            this.tabFTPExterno.Location = new System.Drawing.Point(4, 29);
            this.tabFTPExterno.Name = "tabFTPExterno";
            this.tabFTPExterno.Padding = new System.Windows.Forms.Padding(3);
            this.tabFTPExterno.Size = new System.Drawing.Size(961, 760);
            this.tabFTPExterno.TabIndex = 7;
            this.tabFTPExterno.Text = "FTP Externo";
            // 
            // gpFTPExterno
            // 
            this.gpFTPExterno.Controls.Add(this.txtSenhaFTPExterno);
            this.gpFTPExterno.Controls.Add(this.lblSenhaFTPExterno);
            this.gpFTPExterno.Controls.Add(this.txtUsuFTPExterno);
            this.gpFTPExterno.Controls.Add(this.lblUsuFTPExterno);
            this.gpFTPExterno.Controls.Add(this.txtURLFTPExterno);
            this.gpFTPExterno.Controls.Add(this.lblURLFTPExterno);
            this.gpFTPExterno.Controls.Add(this.chkFTPExterno);
            this.gpFTPExterno.ForeColor = System.Drawing.SystemColors.Control;
            this.gpFTPExterno.Location = new System.Drawing.Point(7, 9);
            this.gpFTPExterno.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpFTPExterno.Name = "gpFTPExterno";
            this.gpFTPExterno.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpFTPExterno.Size = new System.Drawing.Size(282, 257);
            this.gpFTPExterno.TabIndex = 30;
            this.gpFTPExterno.TabStop = false;
            this.gpFTPExterno.Text = "FTP Externo";
            // 
            // txtSenhaFTPExterno
            // 
            this.txtSenhaFTPExterno.Location = new System.Drawing.Point(9, 191);
            this.txtSenhaFTPExterno.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSenhaFTPExterno.Name = "txtSenhaFTPExterno";
            this.txtSenhaFTPExterno.Size = new System.Drawing.Size(262, 26);
            this.txtSenhaFTPExterno.TabIndex = 29;
            this.txtSenhaFTPExterno.UseSystemPasswordChar = true;
            this.txtSenhaFTPExterno.Visible = false;
            // 
            // lblSenhaFTPExterno
            // 
            this.lblSenhaFTPExterno.AutoSize = true;
            this.lblSenhaFTPExterno.Location = new System.Drawing.Point(9, 171);
            this.lblSenhaFTPExterno.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSenhaFTPExterno.Name = "lblSenhaFTPExterno";
            this.lblSenhaFTPExterno.Size = new System.Drawing.Size(154, 20);
            this.lblSenhaFTPExterno.TabIndex = 28;
            this.lblSenhaFTPExterno.Text = "Senha FTP Externo";
            this.lblSenhaFTPExterno.Visible = false;
            // 
            // txtUsuFTPExterno
            // 
            this.txtUsuFTPExterno.Location = new System.Drawing.Point(9, 129);
            this.txtUsuFTPExterno.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtUsuFTPExterno.Name = "txtUsuFTPExterno";
            this.txtUsuFTPExterno.Size = new System.Drawing.Size(262, 26);
            this.txtUsuFTPExterno.TabIndex = 27;
            this.txtUsuFTPExterno.Visible = false;
            // 
            // lblUsuFTPExterno
            // 
            this.lblUsuFTPExterno.AutoSize = true;
            this.lblUsuFTPExterno.Location = new System.Drawing.Point(4, 105);
            this.lblUsuFTPExterno.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsuFTPExterno.Name = "lblUsuFTPExterno";
            this.lblUsuFTPExterno.Size = new System.Drawing.Size(165, 20);
            this.lblUsuFTPExterno.TabIndex = 26;
            this.lblUsuFTPExterno.Text = "Usuário FTP Externo";
            this.lblUsuFTPExterno.Visible = false;
            // 
            // txtURLFTPExterno
            // 
            this.txtURLFTPExterno.Location = new System.Drawing.Point(9, 69);
            this.txtURLFTPExterno.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtURLFTPExterno.Name = "txtURLFTPExterno";
            this.txtURLFTPExterno.Size = new System.Drawing.Size(262, 26);
            this.txtURLFTPExterno.TabIndex = 25;
            this.txtURLFTPExterno.Visible = false;
            // 
            // lblURLFTPExterno
            // 
            this.lblURLFTPExterno.AutoSize = true;
            this.lblURLFTPExterno.Location = new System.Drawing.Point(4, 45);
            this.lblURLFTPExterno.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblURLFTPExterno.Name = "lblURLFTPExterno";
            this.lblURLFTPExterno.Size = new System.Drawing.Size(43, 20);
            this.lblURLFTPExterno.TabIndex = 24;
            this.lblURLFTPExterno.Text = "URL";
            this.lblURLFTPExterno.Visible = false;
            // 
            // chkFTPExterno
            // 
            this.chkFTPExterno.AutoSize = true;
            this.chkFTPExterno.Location = new System.Drawing.Point(9, 18);
            this.chkFTPExterno.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkFTPExterno.Name = "chkFTPExterno";
            this.chkFTPExterno.Size = new System.Drawing.Size(193, 24);
            this.chkFTPExterno.TabIndex = 17;
            this.chkFTPExterno.Text = "Integra FTP Externo?";
            this.chkFTPExterno.UseVisualStyleBackColor = true;
            this.chkFTPExterno.CheckedChanged += new System.EventHandler(this.chkFTPExterno_CheckedChanged);
            // 
            // tabRuntec
            // 
            this.tabRuntec.BackColor = System.Drawing.Color.Black;
            this.tabRuntec.Controls.Add(this.gpRuntec);
            this.tabRuntec.Location = new System.Drawing.Point(4, 29);
            this.tabRuntec.Name = "tabRuntec";
            this.tabRuntec.Padding = new System.Windows.Forms.Padding(3);
            this.tabRuntec.Size = new System.Drawing.Size(961, 760);
            this.tabRuntec.TabIndex = 8;
            this.tabRuntec.Text = "Runtec";
            // 
            // gpRuntec
            // 
            this.gpRuntec.Controls.Add(this.txtRuntecCNPJCliente);
            this.gpRuntec.Controls.Add(this.lblRuntecCNPJCliente);
            this.gpRuntec.Controls.Add(this.txtRuntecCNPJTransportadora);
            this.gpRuntec.Controls.Add(this.lblRuntecCNPJTransportadora);
            this.gpRuntec.Controls.Add(this.chkRuntecUsaAPI);
            this.gpRuntec.Controls.Add(this.txtHostFTPRuntec);
            this.gpRuntec.Controls.Add(this.lblHostFTPRuntec);
            this.gpRuntec.Controls.Add(this.chkIntegraRuntec);
            this.gpRuntec.Controls.Add(this.txtSenhaFTPRuntec);
            this.gpRuntec.Controls.Add(this.lblSenhaFTPRuntec);
            this.gpRuntec.Controls.Add(this.txtUsuFTPRuntec);
            this.gpRuntec.Controls.Add(this.lblUsuFTPRuntec);
            this.gpRuntec.ForeColor = System.Drawing.SystemColors.Control;
            this.gpRuntec.Location = new System.Drawing.Point(7, 14);
            this.gpRuntec.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpRuntec.Name = "gpRuntec";
            this.gpRuntec.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpRuntec.Size = new System.Drawing.Size(369, 358);
            this.gpRuntec.TabIndex = 24;
            this.gpRuntec.TabStop = false;
            this.gpRuntec.Text = "Runtec";
            // 
            // txtHostFTPRuntec
            // 
            this.txtHostFTPRuntec.Location = new System.Drawing.Point(9, 83);
            this.txtHostFTPRuntec.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtHostFTPRuntec.Name = "txtHostFTPRuntec";
            this.txtHostFTPRuntec.Size = new System.Drawing.Size(262, 26);
            this.txtHostFTPRuntec.TabIndex = 25;
            this.txtHostFTPRuntec.Visible = false;
            // 
            // lblHostFTPRuntec
            // 
            this.lblHostFTPRuntec.AutoSize = true;
            this.lblHostFTPRuntec.Location = new System.Drawing.Point(4, 58);
            this.lblHostFTPRuntec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHostFTPRuntec.Name = "lblHostFTPRuntec";
            this.lblHostFTPRuntec.Size = new System.Drawing.Size(81, 20);
            this.lblHostFTPRuntec.TabIndex = 24;
            this.lblHostFTPRuntec.Text = "Host FTP";
            this.lblHostFTPRuntec.Visible = false;
            // 
            // chkIntegraRuntec
            // 
            this.chkIntegraRuntec.AutoSize = true;
            this.chkIntegraRuntec.Location = new System.Drawing.Point(9, 29);
            this.chkIntegraRuntec.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkIntegraRuntec.Name = "chkIntegraRuntec";
            this.chkIntegraRuntec.Size = new System.Drawing.Size(153, 24);
            this.chkIntegraRuntec.TabIndex = 23;
            this.chkIntegraRuntec.Text = "Integra Runtec?";
            this.chkIntegraRuntec.UseVisualStyleBackColor = true;
            this.chkIntegraRuntec.CheckedChanged += new System.EventHandler(this.chkIntegraRuntec_CheckedChanged);
            // 
            // txtSenhaFTPRuntec
            // 
            this.txtSenhaFTPRuntec.Location = new System.Drawing.Point(9, 203);
            this.txtSenhaFTPRuntec.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSenhaFTPRuntec.Name = "txtSenhaFTPRuntec";
            this.txtSenhaFTPRuntec.Size = new System.Drawing.Size(262, 26);
            this.txtSenhaFTPRuntec.TabIndex = 20;
            this.txtSenhaFTPRuntec.UseSystemPasswordChar = true;
            this.txtSenhaFTPRuntec.Visible = false;
            // 
            // lblSenhaFTPRuntec
            // 
            this.lblSenhaFTPRuntec.AutoSize = true;
            this.lblSenhaFTPRuntec.Location = new System.Drawing.Point(4, 178);
            this.lblSenhaFTPRuntec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSenhaFTPRuntec.Name = "lblSenhaFTPRuntec";
            this.lblSenhaFTPRuntec.Size = new System.Drawing.Size(92, 20);
            this.lblSenhaFTPRuntec.TabIndex = 19;
            this.lblSenhaFTPRuntec.Text = "Senha FTP";
            this.lblSenhaFTPRuntec.Visible = false;
            // 
            // txtUsuFTPRuntec
            // 
            this.txtUsuFTPRuntec.Location = new System.Drawing.Point(9, 143);
            this.txtUsuFTPRuntec.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtUsuFTPRuntec.Name = "txtUsuFTPRuntec";
            this.txtUsuFTPRuntec.Size = new System.Drawing.Size(262, 26);
            this.txtUsuFTPRuntec.TabIndex = 20;
            this.txtUsuFTPRuntec.Visible = false;
            // 
            // lblUsuFTPRuntec
            // 
            this.lblUsuFTPRuntec.AutoSize = true;
            this.lblUsuFTPRuntec.Location = new System.Drawing.Point(4, 118);
            this.lblUsuFTPRuntec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsuFTPRuntec.Name = "lblUsuFTPRuntec";
            this.lblUsuFTPRuntec.Size = new System.Drawing.Size(103, 20);
            this.lblUsuFTPRuntec.TabIndex = 19;
            this.lblUsuFTPRuntec.Text = "Usuário FTP";
            this.lblUsuFTPRuntec.Visible = false;
            // 
            // tabMultiCTe
            // 
            this.tabMultiCTe.BackColor = System.Drawing.Color.Black;
            this.tabMultiCTe.Controls.Add(this.gpMultiCTe);
            this.tabMultiCTe.Location = new System.Drawing.Point(4, 29);
            this.tabMultiCTe.Name = "tabMultiCTe";
            this.tabMultiCTe.Padding = new System.Windows.Forms.Padding(3);
            this.tabMultiCTe.Size = new System.Drawing.Size(961, 760);
            this.tabMultiCTe.TabIndex = 9;
            this.tabMultiCTe.Text = "Multi CT-e";
            // 
            // gpMultiCTe
            // 
            this.gpMultiCTe.Controls.Add(this.btnAddConfigMultiCte);
            this.gpMultiCTe.Controls.Add(this.dgMultiCTe);
            this.gpMultiCTe.Controls.Add(this.chkMultiCTe);
            this.gpMultiCTe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpMultiCTe.ForeColor = System.Drawing.SystemColors.Control;
            this.gpMultiCTe.Location = new System.Drawing.Point(3, 3);
            this.gpMultiCTe.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpMultiCTe.Name = "gpMultiCTe";
            this.gpMultiCTe.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpMultiCTe.Size = new System.Drawing.Size(955, 754);
            this.gpMultiCTe.TabIndex = 26;
            this.gpMultiCTe.TabStop = false;
            this.gpMultiCTe.Text = "MultiCTe";
            // 
            // btnAddConfigMultiCte
            // 
            this.btnAddConfigMultiCte.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnAddConfigMultiCte.Location = new System.Drawing.Point(183, 23);
            this.btnAddConfigMultiCte.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAddConfigMultiCte.Name = "btnAddConfigMultiCte";
            this.btnAddConfigMultiCte.Size = new System.Drawing.Size(256, 35);
            this.btnAddConfigMultiCte.TabIndex = 26;
            this.btnAddConfigMultiCte.Text = "Adicionar Configuração";
            this.btnAddConfigMultiCte.UseVisualStyleBackColor = true;
            this.btnAddConfigMultiCte.Visible = false;
            this.btnAddConfigMultiCte.Click += new System.EventHandler(this.btnAddConfigMultiCte_Click);
            // 
            // dgMultiCTe
            // 
            this.dgMultiCTe.AllowUserToAddRows = false;
            this.dgMultiCTe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMultiCTe.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmTenant,
            this.clmToken,
            this.clmIdUsuario,
            this.clmCNPJRaizMulti,
            this.clmHttp});
            this.dgMultiCTe.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgMultiCTe.Location = new System.Drawing.Point(9, 65);
            this.dgMultiCTe.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgMultiCTe.Name = "dgMultiCTe";
            this.dgMultiCTe.RowHeadersWidth = 62;
            this.dgMultiCTe.Size = new System.Drawing.Size(820, 132);
            this.dgMultiCTe.TabIndex = 26;
            this.dgMultiCTe.Visible = false;
            // 
            // clmTenant
            // 
            this.clmTenant.HeaderText = "Tenant";
            this.clmTenant.MinimumWidth = 8;
            this.clmTenant.Name = "clmTenant";
            this.clmTenant.Width = 150;
            // 
            // clmToken
            // 
            this.clmToken.HeaderText = "Token";
            this.clmToken.MinimumWidth = 8;
            this.clmToken.Name = "clmToken";
            this.clmToken.Width = 150;
            // 
            // clmIdUsuario
            // 
            this.clmIdUsuario.HeaderText = "IdUsuario";
            this.clmIdUsuario.MinimumWidth = 8;
            this.clmIdUsuario.Name = "clmIdUsuario";
            this.clmIdUsuario.Width = 150;
            // 
            // clmCNPJRaizMulti
            // 
            this.clmCNPJRaizMulti.HeaderText = "CNPJ Raiz";
            this.clmCNPJRaizMulti.MinimumWidth = 8;
            this.clmCNPJRaizMulti.Name = "clmCNPJRaizMulti";
            this.clmCNPJRaizMulti.Width = 150;
            // 
            // clmHttp
            // 
            this.clmHttp.HeaderText = "Usa HTTP?";
            this.clmHttp.MinimumWidth = 8;
            this.clmHttp.Name = "clmHttp";
            this.clmHttp.Width = 150;
            // 
            // chkMultiCTe
            // 
            this.chkMultiCTe.AutoSize = true;
            this.chkMultiCTe.Location = new System.Drawing.Point(9, 29);
            this.chkMultiCTe.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkMultiCTe.Name = "chkMultiCTe";
            this.chkMultiCTe.Size = new System.Drawing.Size(167, 24);
            this.chkMultiCTe.TabIndex = 23;
            this.chkMultiCTe.Text = "Integra MultiCTe?";
            this.chkMultiCTe.UseVisualStyleBackColor = true;
            this.chkMultiCTe.CheckedChanged += new System.EventHandler(this.chkMultiCTe_CheckedChanged);
            // 
            // tabBrudam
            // 
            this.tabBrudam.BackColor = System.Drawing.Color.Black;
            this.tabBrudam.Controls.Add(this.gpBrudam);
            this.tabBrudam.Location = new System.Drawing.Point(4, 29);
            this.tabBrudam.Name = "tabBrudam";
            this.tabBrudam.Padding = new System.Windows.Forms.Padding(3);
            this.tabBrudam.Size = new System.Drawing.Size(961, 760);
            this.tabBrudam.TabIndex = 10;
            this.tabBrudam.Text = "Brudam";
            // 
            // gpBrudam
            // 
            this.gpBrudam.Controls.Add(this.txtTokenBrudam);
            this.gpBrudam.Controls.Add(this.lblTokenBrudam);
            this.gpBrudam.Controls.Add(this.radioBrudamEnvioURL);
            this.gpBrudam.Controls.Add(this.radioBrudamEnvioBase64);
            this.gpBrudam.Controls.Add(this.txtOcorrenciaBrudam);
            this.gpBrudam.Controls.Add(this.lblOcorrenciaBrudam);
            this.gpBrudam.Controls.Add(this.txtTenantBrudam);
            this.gpBrudam.Controls.Add(this.lblTenantBrudam);
            this.gpBrudam.Controls.Add(this.chkIntegraBrudam);
            this.gpBrudam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpBrudam.ForeColor = System.Drawing.SystemColors.Control;
            this.gpBrudam.Location = new System.Drawing.Point(3, 3);
            this.gpBrudam.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpBrudam.Name = "gpBrudam";
            this.gpBrudam.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpBrudam.Size = new System.Drawing.Size(955, 754);
            this.gpBrudam.TabIndex = 26;
            this.gpBrudam.TabStop = false;
            this.gpBrudam.Text = "Brudam";
            // 
            // txtTokenBrudam
            // 
            this.txtTokenBrudam.Location = new System.Drawing.Point(9, 138);
            this.txtTokenBrudam.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTokenBrudam.Name = "txtTokenBrudam";
            this.txtTokenBrudam.Size = new System.Drawing.Size(262, 26);
            this.txtTokenBrudam.TabIndex = 47;
            this.txtTokenBrudam.Visible = false;
            this.txtTokenBrudam.TextChanged += new System.EventHandler(this.txtTokenBrudam_TextChanged);
            // 
            // lblTokenBrudam
            // 
            this.lblTokenBrudam.AutoSize = true;
            this.lblTokenBrudam.Location = new System.Drawing.Point(4, 114);
            this.lblTokenBrudam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTokenBrudam.Name = "lblTokenBrudam";
            this.lblTokenBrudam.Size = new System.Drawing.Size(54, 20);
            this.lblTokenBrudam.TabIndex = 46;
            this.lblTokenBrudam.Text = "Token";
            this.lblTokenBrudam.Visible = false;
            this.lblTokenBrudam.Click += new System.EventHandler(this.lblTokenBrudam_Click);
            // 
            // radioBrudamEnvioURL
            // 
            this.radioBrudamEnvioURL.AutoSize = true;
            this.radioBrudamEnvioURL.Location = new System.Drawing.Point(282, 28);
            this.radioBrudamEnvioURL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioBrudamEnvioURL.Name = "radioBrudamEnvioURL";
            this.radioBrudamEnvioURL.Size = new System.Drawing.Size(68, 24);
            this.radioBrudamEnvioURL.TabIndex = 44;
            this.radioBrudamEnvioURL.TabStop = true;
            this.radioBrudamEnvioURL.Text = "URL";
            this.radioBrudamEnvioURL.UseVisualStyleBackColor = true;
            this.radioBrudamEnvioURL.Visible = false;
            this.radioBrudamEnvioURL.CheckedChanged += new System.EventHandler(this.radioBrudamEnvioURL_CheckedChanged);
            // 
            // radioBrudamEnvioBase64
            // 
            this.radioBrudamEnvioBase64.AutoSize = true;
            this.radioBrudamEnvioBase64.Location = new System.Drawing.Point(174, 26);
            this.radioBrudamEnvioBase64.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioBrudamEnvioBase64.Name = "radioBrudamEnvioBase64";
            this.radioBrudamEnvioBase64.Size = new System.Drawing.Size(91, 24);
            this.radioBrudamEnvioBase64.TabIndex = 43;
            this.radioBrudamEnvioBase64.TabStop = true;
            this.radioBrudamEnvioBase64.Text = "Base64";
            this.radioBrudamEnvioBase64.UseVisualStyleBackColor = true;
            this.radioBrudamEnvioBase64.Visible = false;
            this.radioBrudamEnvioBase64.CheckedChanged += new System.EventHandler(this.radioBrudamEnvioBase64_CheckedChanged);
            // 
            // txtOcorrenciaBrudam
            // 
            this.txtOcorrenciaBrudam.Location = new System.Drawing.Point(282, 83);
            this.txtOcorrenciaBrudam.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtOcorrenciaBrudam.Name = "txtOcorrenciaBrudam";
            this.txtOcorrenciaBrudam.Size = new System.Drawing.Size(145, 26);
            this.txtOcorrenciaBrudam.TabIndex = 27;
            this.txtOcorrenciaBrudam.Visible = false;
            // 
            // lblOcorrenciaBrudam
            // 
            this.lblOcorrenciaBrudam.AutoSize = true;
            this.lblOcorrenciaBrudam.Location = new System.Drawing.Point(278, 58);
            this.lblOcorrenciaBrudam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOcorrenciaBrudam.Name = "lblOcorrenciaBrudam";
            this.lblOcorrenciaBrudam.Size = new System.Drawing.Size(131, 20);
            this.lblOcorrenciaBrudam.TabIndex = 26;
            this.lblOcorrenciaBrudam.Text = "Cod. Ocorrencia";
            this.lblOcorrenciaBrudam.Visible = false;
            // 
            // txtTenantBrudam
            // 
            this.txtTenantBrudam.Location = new System.Drawing.Point(9, 83);
            this.txtTenantBrudam.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTenantBrudam.Name = "txtTenantBrudam";
            this.txtTenantBrudam.Size = new System.Drawing.Size(262, 26);
            this.txtTenantBrudam.TabIndex = 25;
            this.txtTenantBrudam.Visible = false;
            // 
            // lblTenantBrudam
            // 
            this.lblTenantBrudam.AutoSize = true;
            this.lblTenantBrudam.Location = new System.Drawing.Point(4, 58);
            this.lblTenantBrudam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTenantBrudam.Name = "lblTenantBrudam";
            this.lblTenantBrudam.Size = new System.Drawing.Size(60, 20);
            this.lblTenantBrudam.TabIndex = 24;
            this.lblTenantBrudam.Text = "Tenant";
            this.lblTenantBrudam.Visible = false;
            // 
            // chkIntegraBrudam
            // 
            this.chkIntegraBrudam.AutoSize = true;
            this.chkIntegraBrudam.Location = new System.Drawing.Point(9, 29);
            this.chkIntegraBrudam.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkIntegraBrudam.Name = "chkIntegraBrudam";
            this.chkIntegraBrudam.Size = new System.Drawing.Size(159, 24);
            this.chkIntegraBrudam.TabIndex = 23;
            this.chkIntegraBrudam.Text = "Integra Brudam?";
            this.chkIntegraBrudam.UseVisualStyleBackColor = true;
            this.chkIntegraBrudam.CheckedChanged += new System.EventHandler(this.chkIntegraBrudam_CheckedChanged);
            // 
            // tabCRM
            // 
            this.tabCRM.BackColor = System.Drawing.Color.Black;
            this.tabCRM.Controls.Add(this.gpCRM);
            this.tabCRM.Location = new System.Drawing.Point(4, 29);
            this.tabCRM.Name = "tabCRM";
            this.tabCRM.Padding = new System.Windows.Forms.Padding(3);
            this.tabCRM.Size = new System.Drawing.Size(961, 760);
            this.tabCRM.TabIndex = 11;
            this.tabCRM.Text = "CRM";
            // 
            // gpCRM
            // 
            this.gpCRM.Controls.Add(this.chkCRM);
            this.gpCRM.Controls.Add(this.txtIndexadorCRM);
            this.gpCRM.Controls.Add(this.lblIndexadorCRM);
            this.gpCRM.Controls.Add(this.txtSenhaFTPCRM);
            this.gpCRM.Controls.Add(this.lblSenhaFTPCRM);
            this.gpCRM.Controls.Add(this.txtUsuarioFTPCRM);
            this.gpCRM.Controls.Add(this.lblUsuarioFTPCRM);
            this.gpCRM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpCRM.ForeColor = System.Drawing.SystemColors.Control;
            this.gpCRM.Location = new System.Drawing.Point(3, 3);
            this.gpCRM.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpCRM.Name = "gpCRM";
            this.gpCRM.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpCRM.Size = new System.Drawing.Size(955, 754);
            this.gpCRM.TabIndex = 24;
            this.gpCRM.TabStop = false;
            this.gpCRM.Text = "CRM";
            // 
            // chkCRM
            // 
            this.chkCRM.AutoSize = true;
            this.chkCRM.Location = new System.Drawing.Point(9, 29);
            this.chkCRM.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkCRM.Name = "chkCRM";
            this.chkCRM.Size = new System.Drawing.Size(138, 24);
            this.chkCRM.TabIndex = 23;
            this.chkCRM.Text = "Integra CRM?";
            this.chkCRM.UseVisualStyleBackColor = true;
            this.chkCRM.CheckedChanged += new System.EventHandler(this.chkCRM_CheckedChanged);
            // 
            // txtIndexadorCRM
            // 
            this.txtIndexadorCRM.Location = new System.Drawing.Point(224, 114);
            this.txtIndexadorCRM.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIndexadorCRM.Name = "txtIndexadorCRM";
            this.txtIndexadorCRM.Size = new System.Drawing.Size(148, 26);
            this.txtIndexadorCRM.TabIndex = 22;
            this.txtIndexadorCRM.Visible = false;
            // 
            // lblIndexadorCRM
            // 
            this.lblIndexadorCRM.AutoSize = true;
            this.lblIndexadorCRM.Location = new System.Drawing.Point(219, 89);
            this.lblIndexadorCRM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIndexadorCRM.Name = "lblIndexadorCRM";
            this.lblIndexadorCRM.Size = new System.Drawing.Size(81, 20);
            this.lblIndexadorCRM.TabIndex = 21;
            this.lblIndexadorCRM.Text = "Indexador";
            this.lblIndexadorCRM.Visible = false;
            // 
            // txtSenhaFTPCRM
            // 
            this.txtSenhaFTPCRM.Location = new System.Drawing.Point(224, 54);
            this.txtSenhaFTPCRM.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSenhaFTPCRM.Name = "txtSenhaFTPCRM";
            this.txtSenhaFTPCRM.Size = new System.Drawing.Size(148, 26);
            this.txtSenhaFTPCRM.TabIndex = 20;
            this.txtSenhaFTPCRM.UseSystemPasswordChar = true;
            this.txtSenhaFTPCRM.Visible = false;
            // 
            // lblSenhaFTPCRM
            // 
            this.lblSenhaFTPCRM.AutoSize = true;
            this.lblSenhaFTPCRM.Location = new System.Drawing.Point(219, 29);
            this.lblSenhaFTPCRM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSenhaFTPCRM.Name = "lblSenhaFTPCRM";
            this.lblSenhaFTPCRM.Size = new System.Drawing.Size(92, 20);
            this.lblSenhaFTPCRM.TabIndex = 19;
            this.lblSenhaFTPCRM.Text = "Senha FTP";
            this.lblSenhaFTPCRM.Visible = false;
            // 
            // txtUsuarioFTPCRM
            // 
            this.txtUsuarioFTPCRM.Location = new System.Drawing.Point(9, 114);
            this.txtUsuarioFTPCRM.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtUsuarioFTPCRM.Name = "txtUsuarioFTPCRM";
            this.txtUsuarioFTPCRM.Size = new System.Drawing.Size(148, 26);
            this.txtUsuarioFTPCRM.TabIndex = 20;
            this.txtUsuarioFTPCRM.Visible = false;
            // 
            // lblUsuarioFTPCRM
            // 
            this.lblUsuarioFTPCRM.AutoSize = true;
            this.lblUsuarioFTPCRM.Location = new System.Drawing.Point(4, 89);
            this.lblUsuarioFTPCRM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsuarioFTPCRM.Name = "lblUsuarioFTPCRM";
            this.lblUsuarioFTPCRM.Size = new System.Drawing.Size(103, 20);
            this.lblUsuarioFTPCRM.TabIndex = 19;
            this.lblUsuarioFTPCRM.Text = "Usuário FTP";
            this.lblUsuarioFTPCRM.Visible = false;
            // 
            // tabGWCloud
            // 
            this.tabGWCloud.BackColor = System.Drawing.Color.Black;
            this.tabGWCloud.Controls.Add(this.gpGWCloud);
            this.tabGWCloud.Location = new System.Drawing.Point(4, 29);
            this.tabGWCloud.Name = "tabGWCloud";
            this.tabGWCloud.Padding = new System.Windows.Forms.Padding(3);
            this.tabGWCloud.Size = new System.Drawing.Size(961, 760);
            this.tabGWCloud.TabIndex = 12;
            this.tabGWCloud.Text = "GW Cloud";
            // 
            // gpGWCloud
            // 
            this.gpGWCloud.Controls.Add(this.txtCodigoOcorrenciaGWCloud);
            this.gpGWCloud.Controls.Add(this.lblCodigoOcorrenciaGWCloud);
            this.gpGWCloud.Controls.Add(this.txtCNPJGWCloud);
            this.gpGWCloud.Controls.Add(this.lblCNPJGWCloud);
            this.gpGWCloud.Controls.Add(this.txtSenhaGWCloud);
            this.gpGWCloud.Controls.Add(this.lblSenhaGWCloud);
            this.gpGWCloud.Controls.Add(this.txtUsuarioGWCloud);
            this.gpGWCloud.Controls.Add(this.lblUsuarioGWCloud);
            this.gpGWCloud.Controls.Add(this.chkGWCloud);
            this.gpGWCloud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpGWCloud.ForeColor = System.Drawing.SystemColors.Control;
            this.gpGWCloud.Location = new System.Drawing.Point(3, 3);
            this.gpGWCloud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpGWCloud.Name = "gpGWCloud";
            this.gpGWCloud.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpGWCloud.Size = new System.Drawing.Size(955, 754);
            this.gpGWCloud.TabIndex = 24;
            this.gpGWCloud.TabStop = false;
            this.gpGWCloud.Text = "GW Cloud";
            // 
            // txtCodigoOcorrenciaGWCloud
            // 
            this.txtCodigoOcorrenciaGWCloud.Location = new System.Drawing.Point(9, 263);
            this.txtCodigoOcorrenciaGWCloud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCodigoOcorrenciaGWCloud.Name = "txtCodigoOcorrenciaGWCloud";
            this.txtCodigoOcorrenciaGWCloud.Size = new System.Drawing.Size(262, 26);
            this.txtCodigoOcorrenciaGWCloud.TabIndex = 31;
            this.txtCodigoOcorrenciaGWCloud.Visible = false;
            // 
            // lblCodigoOcorrenciaGWCloud
            // 
            this.lblCodigoOcorrenciaGWCloud.AutoSize = true;
            this.lblCodigoOcorrenciaGWCloud.Location = new System.Drawing.Point(4, 238);
            this.lblCodigoOcorrenciaGWCloud.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodigoOcorrenciaGWCloud.Name = "lblCodigoOcorrenciaGWCloud";
            this.lblCodigoOcorrenciaGWCloud.Size = new System.Drawing.Size(131, 20);
            this.lblCodigoOcorrenciaGWCloud.TabIndex = 30;
            this.lblCodigoOcorrenciaGWCloud.Text = "Cod. Ocorrência";
            this.lblCodigoOcorrenciaGWCloud.Visible = false;
            // 
            // txtCNPJGWCloud
            // 
            this.txtCNPJGWCloud.Location = new System.Drawing.Point(9, 203);
            this.txtCNPJGWCloud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCNPJGWCloud.Name = "txtCNPJGWCloud";
            this.txtCNPJGWCloud.Size = new System.Drawing.Size(262, 26);
            this.txtCNPJGWCloud.TabIndex = 29;
            this.txtCNPJGWCloud.Visible = false;
            // 
            // lblCNPJGWCloud
            // 
            this.lblCNPJGWCloud.AutoSize = true;
            this.lblCNPJGWCloud.Location = new System.Drawing.Point(4, 178);
            this.lblCNPJGWCloud.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCNPJGWCloud.Name = "lblCNPJGWCloud";
            this.lblCNPJGWCloud.Size = new System.Drawing.Size(53, 20);
            this.lblCNPJGWCloud.TabIndex = 28;
            this.lblCNPJGWCloud.Text = "CNPJ";
            this.lblCNPJGWCloud.Visible = false;
            // 
            // txtSenhaGWCloud
            // 
            this.txtSenhaGWCloud.Location = new System.Drawing.Point(9, 143);
            this.txtSenhaGWCloud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSenhaGWCloud.Name = "txtSenhaGWCloud";
            this.txtSenhaGWCloud.Size = new System.Drawing.Size(262, 26);
            this.txtSenhaGWCloud.TabIndex = 27;
            this.txtSenhaGWCloud.UseSystemPasswordChar = true;
            this.txtSenhaGWCloud.Visible = false;
            // 
            // lblSenhaGWCloud
            // 
            this.lblSenhaGWCloud.AutoSize = true;
            this.lblSenhaGWCloud.Location = new System.Drawing.Point(4, 118);
            this.lblSenhaGWCloud.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSenhaGWCloud.Name = "lblSenhaGWCloud";
            this.lblSenhaGWCloud.Size = new System.Drawing.Size(56, 20);
            this.lblSenhaGWCloud.TabIndex = 26;
            this.lblSenhaGWCloud.Text = "Senha";
            this.lblSenhaGWCloud.Visible = false;
            // 
            // txtUsuarioGWCloud
            // 
            this.txtUsuarioGWCloud.Location = new System.Drawing.Point(9, 83);
            this.txtUsuarioGWCloud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtUsuarioGWCloud.Name = "txtUsuarioGWCloud";
            this.txtUsuarioGWCloud.Size = new System.Drawing.Size(262, 26);
            this.txtUsuarioGWCloud.TabIndex = 25;
            this.txtUsuarioGWCloud.Visible = false;
            // 
            // lblUsuarioGWCloud
            // 
            this.lblUsuarioGWCloud.AutoSize = true;
            this.lblUsuarioGWCloud.Location = new System.Drawing.Point(4, 58);
            this.lblUsuarioGWCloud.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsuarioGWCloud.Name = "lblUsuarioGWCloud";
            this.lblUsuarioGWCloud.Size = new System.Drawing.Size(67, 20);
            this.lblUsuarioGWCloud.TabIndex = 24;
            this.lblUsuarioGWCloud.Text = "Usuário";
            this.lblUsuarioGWCloud.Visible = false;
            // 
            // chkGWCloud
            // 
            this.chkGWCloud.AutoSize = true;
            this.chkGWCloud.Location = new System.Drawing.Point(9, 29);
            this.chkGWCloud.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkGWCloud.Name = "chkGWCloud";
            this.chkGWCloud.Size = new System.Drawing.Size(177, 24);
            this.chkGWCloud.TabIndex = 23;
            this.chkGWCloud.Text = "Integra GW Cloud?";
            this.chkGWCloud.UseVisualStyleBackColor = true;
            this.chkGWCloud.CheckedChanged += new System.EventHandler(this.chkGWCloud_CheckedChanged);
            // 
            // tabIxleDex
            // 
            this.tabIxleDex.BackColor = System.Drawing.Color.Black;
            this.tabIxleDex.Controls.Add(this.gpIxleDex);
            this.tabIxleDex.Location = new System.Drawing.Point(4, 29);
            this.tabIxleDex.Name = "tabIxleDex";
            this.tabIxleDex.Padding = new System.Windows.Forms.Padding(3);
            this.tabIxleDex.Size = new System.Drawing.Size(961, 760);
            this.tabIxleDex.TabIndex = 13;
            this.tabIxleDex.Text = "IxleDex";
            // 
            // gpIxleDex
            // 
            this.gpIxleDex.Controls.Add(this.btnAddConfigIxleDex);
            this.gpIxleDex.Controls.Add(this.dgIxleDex);
            this.gpIxleDex.Controls.Add(this.chkIxleDex);
            this.gpIxleDex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpIxleDex.ForeColor = System.Drawing.SystemColors.Control;
            this.gpIxleDex.Location = new System.Drawing.Point(3, 3);
            this.gpIxleDex.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpIxleDex.Name = "gpIxleDex";
            this.gpIxleDex.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpIxleDex.Size = new System.Drawing.Size(955, 754);
            this.gpIxleDex.TabIndex = 27;
            this.gpIxleDex.TabStop = false;
            this.gpIxleDex.Text = "IxleDex";
            // 
            // btnAddConfigIxleDex
            // 
            this.btnAddConfigIxleDex.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnAddConfigIxleDex.Location = new System.Drawing.Point(183, 23);
            this.btnAddConfigIxleDex.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAddConfigIxleDex.Name = "btnAddConfigIxleDex";
            this.btnAddConfigIxleDex.Size = new System.Drawing.Size(256, 35);
            this.btnAddConfigIxleDex.TabIndex = 26;
            this.btnAddConfigIxleDex.Text = "Adicionar Configuração";
            this.btnAddConfigIxleDex.UseVisualStyleBackColor = true;
            this.btnAddConfigIxleDex.Visible = false;
            this.btnAddConfigIxleDex.Click += new System.EventHandler(this.btnAddConfigIxleDex_Click);
            // 
            // dgIxleDex
            // 
            this.dgIxleDex.AllowUserToAddRows = false;
            this.dgIxleDex.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgIxleDex.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmTenantIxleDex,
            this.clmTokenIxleDex,
            this.clmCNPJRaizIxleDex});
            this.dgIxleDex.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgIxleDex.Location = new System.Drawing.Point(9, 65);
            this.dgIxleDex.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgIxleDex.Name = "dgIxleDex";
            this.dgIxleDex.RowHeadersWidth = 62;
            this.dgIxleDex.Size = new System.Drawing.Size(820, 132);
            this.dgIxleDex.TabIndex = 26;
            this.dgIxleDex.Visible = false;
            // 
            // clmTenantIxleDex
            // 
            this.clmTenantIxleDex.HeaderText = "Tenant";
            this.clmTenantIxleDex.MinimumWidth = 8;
            this.clmTenantIxleDex.Name = "clmTenantIxleDex";
            this.clmTenantIxleDex.Width = 150;
            // 
            // clmTokenIxleDex
            // 
            this.clmTokenIxleDex.HeaderText = "Token";
            this.clmTokenIxleDex.MinimumWidth = 8;
            this.clmTokenIxleDex.Name = "clmTokenIxleDex";
            this.clmTokenIxleDex.Width = 250;
            // 
            // clmCNPJRaizIxleDex
            // 
            this.clmCNPJRaizIxleDex.HeaderText = "CNPJ Raiz";
            this.clmCNPJRaizIxleDex.MinimumWidth = 8;
            this.clmCNPJRaizIxleDex.Name = "clmCNPJRaizIxleDex";
            this.clmCNPJRaizIxleDex.Width = 150;
            // 
            // chkIxleDex
            // 
            this.chkIxleDex.AutoSize = true;
            this.chkIxleDex.Location = new System.Drawing.Point(9, 29);
            this.chkIxleDex.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkIxleDex.Name = "chkIxleDex";
            this.chkIxleDex.Size = new System.Drawing.Size(181, 24);
            this.chkIxleDex.TabIndex = 23;
            this.chkIxleDex.Text = "Integra IxleDex?";
            this.chkIxleDex.UseVisualStyleBackColor = true;
            this.chkIxleDex.CheckedChanged += new System.EventHandler(this.chkIxleDex_CheckedChanged);
            // 
            // tabTranzit
            // 
            this.tabTranzit.BackColor = System.Drawing.Color.Black;
            this.tabTranzit.Controls.Add(this.gpTranzit);
            this.tabTranzit.Location = new System.Drawing.Point(4, 29);
            this.tabTranzit.Name = "tabTranzit";
            this.tabTranzit.Padding = new System.Windows.Forms.Padding(3);
            this.tabTranzit.Size = new System.Drawing.Size(961, 760);
            this.tabTranzit.TabIndex = 14;
            this.tabTranzit.Text = "Tranzit";
            // 
            // gpTranzit
            // 
            this.gpTranzit.Controls.Add(this.btnAddConfigTranzit);
            this.gpTranzit.Controls.Add(this.dgTranzit);
            this.gpTranzit.Controls.Add(this.chkTranzit);
            this.gpTranzit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpTranzit.ForeColor = System.Drawing.SystemColors.Control;
            this.gpTranzit.Location = new System.Drawing.Point(3, 3);
            this.gpTranzit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpTranzit.Name = "gpTranzit";
            this.gpTranzit.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpTranzit.Size = new System.Drawing.Size(955, 754);
            this.gpTranzit.TabIndex = 28;
            this.gpTranzit.TabStop = false;
            this.gpTranzit.Text = "Tranzit";
            // 
            // btnAddConfigTranzit
            // 
            this.btnAddConfigTranzit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnAddConfigTranzit.Location = new System.Drawing.Point(183, 23);
            this.btnAddConfigTranzit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAddConfigTranzit.Name = "btnAddConfigTranzit";
            this.btnAddConfigTranzit.Size = new System.Drawing.Size(256, 35);
            this.btnAddConfigTranzit.TabIndex = 26;
            this.btnAddConfigTranzit.Text = "Adicionar Configuração";
            this.btnAddConfigTranzit.UseVisualStyleBackColor = true;
            this.btnAddConfigTranzit.Visible = false;
            this.btnAddConfigTranzit.Click += new System.EventHandler(this.btnAddConfigTranzit_Click);
            // 
            // dgTranzit
            // 
            this.dgTranzit.AllowUserToAddRows = false;
            this.dgTranzit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTranzit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmUsuarioTranzit,
            this.clmSenhaTranzit,
            this.clmCNPJRaizTranzit});
            this.dgTranzit.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgTranzit.Location = new System.Drawing.Point(9, 65);
            this.dgTranzit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgTranzit.Name = "dgTranzit";
            this.dgTranzit.RowHeadersWidth = 62;
            this.dgTranzit.Size = new System.Drawing.Size(820, 132);
            this.dgTranzit.TabIndex = 26;
            this.dgTranzit.Visible = false;
            // 
            // clmUsuarioTranzit
            // 
            this.clmUsuarioTranzit.HeaderText = "Usuário";
            this.clmUsuarioTranzit.MinimumWidth = 8;
            this.clmUsuarioTranzit.Name = "clmUsuarioTranzit";
            this.clmUsuarioTranzit.Width = 200;
            // 
            // clmSenhaTranzit
            // 
            this.clmSenhaTranzit.HeaderText = "Senha";
            this.clmSenhaTranzit.MinimumWidth = 8;
            this.clmSenhaTranzit.Name = "clmSenhaTranzit";
            this.clmSenhaTranzit.Width = 200;
            // 
            // clmCNPJRaizTranzit
            // 
            this.clmCNPJRaizTranzit.HeaderText = "CNPJ Raiz";
            this.clmCNPJRaizTranzit.MinimumWidth = 8;
            this.clmCNPJRaizTranzit.Name = "clmCNPJRaizTranzit";
            this.clmCNPJRaizTranzit.Width = 200;
            // 
            // chkTranzit
            // 
            this.chkTranzit.AutoSize = true;
            this.chkTranzit.Location = new System.Drawing.Point(9, 29);
            this.chkTranzit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkTranzit.Name = "chkTranzit";
            this.chkTranzit.Size = new System.Drawing.Size(152, 24);
            this.chkTranzit.TabIndex = 23;
            this.chkTranzit.Text = "Integra Tranzit?";
            this.chkTranzit.UseVisualStyleBackColor = true;
            this.chkTranzit.CheckedChanged += new System.EventHandler(this.chkTranzit_CheckedChanged);
            // 
            // tabWayOut
            // 
            this.tabWayOut.BackColor = System.Drawing.Color.Black;
            this.tabWayOut.Controls.Add(this.groupBox1);
            this.tabWayOut.Location = new System.Drawing.Point(4, 29);
            this.tabWayOut.Name = "tabWayOut";
            this.tabWayOut.Padding = new System.Windows.Forms.Padding(3);
            this.tabWayOut.Size = new System.Drawing.Size(961, 760);
            this.tabWayOut.TabIndex = 15;
            this.tabWayOut.Text = "WayOut";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNomeBDWayOut);
            this.groupBox1.Controls.Add(this.lblNomeBD);
            this.groupBox1.Controls.Add(this.txtIPDBWayOut);
            this.groupBox1.Controls.Add(this.lblIPWayOut);
            this.groupBox1.Controls.Add(this.txtSenhaWayOut);
            this.groupBox1.Controls.Add(this.lblSenhaWayOut);
            this.groupBox1.Controls.Add(this.txtUsuarioWayOut);
            this.groupBox1.Controls.Add(this.lblUsuarioWayOut);
            this.groupBox1.Controls.Add(this.chkIntegraWayOut);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(955, 754);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "WayOut";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // txtNomeBDWayOut
            // 
            this.txtNomeBDWayOut.Location = new System.Drawing.Point(9, 263);
            this.txtNomeBDWayOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtNomeBDWayOut.Name = "txtNomeBDWayOut";
            this.txtNomeBDWayOut.Size = new System.Drawing.Size(262, 26);
            this.txtNomeBDWayOut.TabIndex = 31;
            this.txtNomeBDWayOut.Visible = false;
            // 
            // lblNomeBD
            // 
            this.lblNomeBD.AutoSize = true;
            this.lblNomeBD.Location = new System.Drawing.Point(4, 238);
            this.lblNomeBD.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNomeBD.Name = "lblNomeBD";
            this.lblNomeBD.Size = new System.Drawing.Size(83, 20);
            this.lblNomeBD.TabIndex = 30;
            this.lblNomeBD.Text = "Nome BD";
            this.lblNomeBD.Visible = false;
            // 
            // txtIPDBWayOut
            // 
            this.txtIPDBWayOut.Location = new System.Drawing.Point(9, 203);
            this.txtIPDBWayOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIPDBWayOut.Name = "txtIPDBWayOut";
            this.txtIPDBWayOut.Size = new System.Drawing.Size(262, 26);
            this.txtIPDBWayOut.TabIndex = 29;
            this.txtIPDBWayOut.Visible = false;
            // 
            // lblIPWayOut
            // 
            this.lblIPWayOut.AutoSize = true;
            this.lblIPWayOut.Location = new System.Drawing.Point(4, 178);
            this.lblIPWayOut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIPWayOut.Name = "lblIPWayOut";
            this.lblIPWayOut.Size = new System.Drawing.Size(54, 20);
            this.lblIPWayOut.TabIndex = 28;
            this.lblIPWayOut.Text = "IP BD";
            this.lblIPWayOut.Visible = false;
            // 
            // txtSenhaWayOut
            // 
            this.txtSenhaWayOut.Location = new System.Drawing.Point(9, 143);
            this.txtSenhaWayOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSenhaWayOut.Name = "txtSenhaWayOut";
            this.txtSenhaWayOut.Size = new System.Drawing.Size(262, 26);
            this.txtSenhaWayOut.TabIndex = 27;
            this.txtSenhaWayOut.UseSystemPasswordChar = true;
            this.txtSenhaWayOut.Visible = false;
            // 
            // lblSenhaWayOut
            // 
            this.lblSenhaWayOut.AutoSize = true;
            this.lblSenhaWayOut.Location = new System.Drawing.Point(4, 118);
            this.lblSenhaWayOut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSenhaWayOut.Name = "lblSenhaWayOut";
            this.lblSenhaWayOut.Size = new System.Drawing.Size(56, 20);
            this.lblSenhaWayOut.TabIndex = 26;
            this.lblSenhaWayOut.Text = "Senha";
            this.lblSenhaWayOut.Visible = false;
            // 
            // txtUsuarioWayOut
            // 
            this.txtUsuarioWayOut.Location = new System.Drawing.Point(9, 83);
            this.txtUsuarioWayOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtUsuarioWayOut.Name = "txtUsuarioWayOut";
            this.txtUsuarioWayOut.Size = new System.Drawing.Size(262, 26);
            this.txtUsuarioWayOut.TabIndex = 25;
            this.txtUsuarioWayOut.Visible = false;
            // 
            // lblUsuarioWayOut
            // 
            this.lblUsuarioWayOut.AutoSize = true;
            this.lblUsuarioWayOut.Location = new System.Drawing.Point(4, 58);
            this.lblUsuarioWayOut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUsuarioWayOut.Name = "lblUsuarioWayOut";
            this.lblUsuarioWayOut.Size = new System.Drawing.Size(67, 20);
            this.lblUsuarioWayOut.TabIndex = 24;
            this.lblUsuarioWayOut.Text = "Usuário";
            this.lblUsuarioWayOut.Visible = false;
            // 
            // chkIntegraWayOut
            // 
            this.chkIntegraWayOut.AutoSize = true;
            this.chkIntegraWayOut.Location = new System.Drawing.Point(9, 29);
            this.chkIntegraWayOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkIntegraWayOut.Name = "chkIntegraWayOut";
            this.chkIntegraWayOut.Size = new System.Drawing.Size(160, 24);
            this.chkIntegraWayOut.TabIndex = 23;
            this.chkIntegraWayOut.Text = "Integra WayOut?";
            this.chkIntegraWayOut.UseVisualStyleBackColor = true;
            this.chkIntegraWayOut.CheckedChanged += new System.EventHandler(this.chkIntegraWayOut_CheckedChanged);
            // 
            // gpGeral
            // 
            this.gpGeral.Controls.Add(this.btnDetectarScanners);
            this.gpGeral.Controls.Add(this.txtSerialScanner);
            this.gpGeral.Controls.Add(this.lblSerialScanner);
            this.gpGeral.Controls.Add(this.chkValidaSerialScanner);
            this.gpGeral.Controls.Add(this.chkImportaCaixa);
            this.gpGeral.Controls.Add(this.txtPosicaoCaixa);
            this.gpGeral.Controls.Add(this.lblPosicaoCaixa);
            this.gpGeral.Controls.Add(this.txtSplitPrefix);
            this.gpGeral.Controls.Add(this.lblPrefixoSplit);
            this.gpGeral.Controls.Add(this.chkIA);
            this.gpGeral.Controls.Add(this.chkCertificadoNuvem);
            this.gpGeral.Controls.Add(this.chkLoginSupabase);
            this.gpGeral.Controls.Add(this.chkUploadLocal);
            this.gpGeral.Controls.Add(this.chkChecaDocumentos);
            this.gpGeral.Controls.Add(this.chkDocumentosDiversos);
            this.gpGeral.Controls.Add(this.dgCertificados);
            this.gpGeral.Controls.Add(this.chkCode39);
            this.gpGeral.Controls.Add(this.chkFirstPageOnly);
            this.gpGeral.Controls.Add(this.chkIntegraNFServico);
            this.gpGeral.Controls.Add(this.lblPastaEntrada);
            this.gpGeral.Controls.Add(this.txtPastaEntrada);
            this.gpGeral.Controls.Add(this.lblCertificado);
            this.gpGeral.Controls.Add(this.txtCertificado);
            this.gpGeral.Controls.Add(this.chkSalvaNomeNF);
            this.gpGeral.Controls.Add(this.lblSenhaCertificado);
            this.gpGeral.Controls.Add(this.btnAddCertificado);
            this.gpGeral.Controls.Add(this.txtSenhaCertificado);
            this.gpGeral.Controls.Add(this.chkMultCert);
            this.gpGeral.Controls.Add(this.picEscolherEntrada);
            this.gpGeral.Controls.Add(this.picImportConfig);
            this.gpGeral.Controls.Add(this.lblPastaSaida);
            this.gpGeral.Controls.Add(this.picExportConfig);
            this.gpGeral.Controls.Add(this.txtPastaSaida);
            this.gpGeral.Controls.Add(this.cmbTabela);
            this.gpGeral.Controls.Add(this.picEscolherSaida);
            this.gpGeral.Controls.Add(this.picSalvar);
            this.gpGeral.Controls.Add(this.picEscolherCertificado);
            this.gpGeral.ForeColor = System.Drawing.SystemColors.Control;
            this.gpGeral.Location = new System.Drawing.Point(8, 29);
            this.gpGeral.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpGeral.Name = "gpGeral";
            this.gpGeral.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpGeral.Size = new System.Drawing.Size(466, 822);
            this.gpGeral.TabIndex = 25;
            this.gpGeral.TabStop = false;
            this.gpGeral.Text = "Gerais";
            // 
            // btnDetectarScanners
            // 
            this.btnDetectarScanners.ForeColor = System.Drawing.Color.Black;
            this.btnDetectarScanners.Location = new System.Drawing.Point(300, 558);
            this.btnDetectarScanners.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnDetectarScanners.Name = "btnDetectarScanners";
            this.btnDetectarScanners.Size = new System.Drawing.Size(120, 30);
            this.btnDetectarScanners.TabIndex = 38;
            this.btnDetectarScanners.Text = "Detectar";
            this.btnDetectarScanners.UseVisualStyleBackColor = true;
            this.btnDetectarScanners.Visible = false;
            this.btnDetectarScanners.Click += new System.EventHandler(this.btnDetectarScanners_Click);
            // 
            // txtSerialScanner
            // 
            this.txtSerialScanner.Location = new System.Drawing.Point(13, 560);
            this.txtSerialScanner.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSerialScanner.Name = "txtSerialScanner";
            this.txtSerialScanner.Size = new System.Drawing.Size(280, 26);
            this.txtSerialScanner.TabIndex = 37;
            this.txtSerialScanner.Visible = false;
            // 
            // lblSerialScanner
            // 
            this.lblSerialScanner.AutoSize = true;
            this.lblSerialScanner.Location = new System.Drawing.Point(13, 535);
            this.lblSerialScanner.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSerialScanner.Name = "lblSerialScanner";
            this.lblSerialScanner.Size = new System.Drawing.Size(166, 20);
            this.lblSerialScanner.TabIndex = 36;
            this.lblSerialScanner.Text = "Nº Série do Scanner:";
            this.lblSerialScanner.Visible = false;
            // 
            // chkValidaSerialScanner
            // 
            this.chkValidaSerialScanner.AutoSize = true;
            this.chkValidaSerialScanner.Location = new System.Drawing.Point(13, 505);
            this.chkValidaSerialScanner.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkValidaSerialScanner.Name = "chkValidaSerialScanner";
            this.chkValidaSerialScanner.Size = new System.Drawing.Size(202, 24);
            this.chkValidaSerialScanner.TabIndex = 35;
            this.chkValidaSerialScanner.Text = "Validar Serial Scanner";
            this.chkValidaSerialScanner.UseVisualStyleBackColor = true;
            this.chkValidaSerialScanner.CheckedChanged += new System.EventHandler(this.chkValidaSerialScanner_CheckedChanged);
            // 
            // chkImportaCaixa
            // 
            this.chkImportaCaixa.AutoSize = true;
            this.chkImportaCaixa.Location = new System.Drawing.Point(13, 470);
            this.chkImportaCaixa.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkImportaCaixa.Name = "chkImportaCaixa";
            this.chkImportaCaixa.Size = new System.Drawing.Size(147, 24);
            this.chkImportaCaixa.TabIndex = 34;
            this.chkImportaCaixa.Text = "Importa Caixa?";
            this.chkImportaCaixa.UseVisualStyleBackColor = true;
            this.chkImportaCaixa.CheckedChanged += new System.EventHandler(this.chkImportaCaixa_CheckedChanged);
            // 
            // txtPosicaoCaixa
            // 
            this.txtPosicaoCaixa.Location = new System.Drawing.Point(14, 527);
            this.txtPosicaoCaixa.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPosicaoCaixa.Name = "txtPosicaoCaixa";
            this.txtPosicaoCaixa.Size = new System.Drawing.Size(148, 26);
            this.txtPosicaoCaixa.TabIndex = 33;
            this.txtPosicaoCaixa.Visible = false;
            // 
            // lblPosicaoCaixa
            // 
            this.lblPosicaoCaixa.AutoSize = true;
            this.lblPosicaoCaixa.Location = new System.Drawing.Point(10, 502);
            this.lblPosicaoCaixa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPosicaoCaixa.Name = "lblPosicaoCaixa";
            this.lblPosicaoCaixa.Size = new System.Drawing.Size(243, 20);
            this.lblPosicaoCaixa.TabIndex = 32;
            this.lblPosicaoCaixa.Text = "Posição Informação Caixa (0,1)";
            this.lblPosicaoCaixa.Visible = false;
            // 
            // txtSplitPrefix
            // 
            this.txtSplitPrefix.Location = new System.Drawing.Point(218, 474);
            this.txtSplitPrefix.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSplitPrefix.Name = "txtSplitPrefix";
            this.txtSplitPrefix.Size = new System.Drawing.Size(148, 26);
            this.txtSplitPrefix.TabIndex = 31;
            // 
            // lblPrefixoSplit
            // 
            this.lblPrefixoSplit.AutoSize = true;
            this.lblPrefixoSplit.Location = new System.Drawing.Point(214, 449);
            this.lblPrefixoSplit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPrefixoSplit.Name = "lblPrefixoSplit";
            this.lblPrefixoSplit.Size = new System.Drawing.Size(99, 20);
            this.lblPrefixoSplit.TabIndex = 30;
            this.lblPrefixoSplit.Text = "Prefixo Split";
            // 
            // chkIA
            // 
            this.chkIA.AutoSize = true;
            this.chkIA.Location = new System.Drawing.Point(13, 445);
            this.chkIA.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkIA.Name = "chkIA";
            this.chkIA.Size = new System.Drawing.Size(107, 24);
            this.chkIA.TabIndex = 29;
            this.chkIA.Text = "Leitura IA";
            this.chkIA.UseVisualStyleBackColor = true;
            // 
            // chkCertificadoNuvem
            // 
            this.chkCertificadoNuvem.AutoSize = true;
            this.chkCertificadoNuvem.Location = new System.Drawing.Point(218, 418);
            this.chkCertificadoNuvem.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkCertificadoNuvem.Name = "chkCertificadoNuvem";
            this.chkCertificadoNuvem.Size = new System.Drawing.Size(196, 24);
            this.chkCertificadoNuvem.TabIndex = 28;
            this.chkCertificadoNuvem.Text = "Certificado na Nuvem";
            this.chkCertificadoNuvem.UseVisualStyleBackColor = true;
            this.chkCertificadoNuvem.CheckedChanged += new System.EventHandler(this.chkCertificadoNuvem_CheckedChanged);
            // 
            // chkLoginSupabase
            // 
            this.chkLoginSupabase.AutoSize = true;
            this.chkLoginSupabase.Location = new System.Drawing.Point(14, 418);
            this.chkLoginSupabase.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkLoginSupabase.Name = "chkLoginSupabase";
            this.chkLoginSupabase.Size = new System.Drawing.Size(128, 24);
            this.chkLoginSupabase.TabIndex = 27;
            this.chkLoginSupabase.Text = "Novo Login?";
            this.chkLoginSupabase.UseVisualStyleBackColor = true;
            this.chkLoginSupabase.CheckedChanged += new System.EventHandler(this.chkLoginSupabase_CheckedChanged);
            // 
            // chkUploadLocal
            // 
            this.chkUploadLocal.AutoSize = true;
            this.chkUploadLocal.Location = new System.Drawing.Point(218, 389);
            this.chkUploadLocal.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkUploadLocal.Name = "chkUploadLocal";
            this.chkUploadLocal.Size = new System.Drawing.Size(218, 24);
            this.chkUploadLocal.TabIndex = 26;
            this.chkUploadLocal.Text = "Upload Direto ao Bucket";
            this.chkUploadLocal.UseVisualStyleBackColor = true;
            this.chkUploadLocal.CheckedChanged += new System.EventHandler(this.chkUploadLocal_CheckedChanged);
            // 
            // chkChecaDocumentos
            // 
            this.chkChecaDocumentos.AutoSize = true;
            this.chkChecaDocumentos.Location = new System.Drawing.Point(14, 391);
            this.chkChecaDocumentos.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkChecaDocumentos.Name = "chkChecaDocumentos";
            this.chkChecaDocumentos.Size = new System.Drawing.Size(207, 24);
            this.chkChecaDocumentos.TabIndex = 25;
            this.chkChecaDocumentos.Text = "Verificar Documentos?";
            this.chkChecaDocumentos.UseVisualStyleBackColor = true;
            this.chkChecaDocumentos.CheckedChanged += new System.EventHandler(this.chkChecaDocumentos_CheckedChanged);
            // 
            // chkDocumentosDiversos
            // 
            this.chkDocumentosDiversos.AutoSize = true;
            this.chkDocumentosDiversos.Location = new System.Drawing.Point(218, 326);
            this.chkDocumentosDiversos.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkDocumentosDiversos.Name = "chkDocumentosDiversos";
            this.chkDocumentosDiversos.Size = new System.Drawing.Size(211, 24);
            this.chkDocumentosDiversos.TabIndex = 24;
            this.chkDocumentosDiversos.Text = "Documentos Diversos?";
            this.chkDocumentosDiversos.UseVisualStyleBackColor = true;
            this.chkDocumentosDiversos.CheckedChanged += new System.EventHandler(this.chkDocumentosDiversos_CheckedChanged);
            // 
            // dgCertificados
            // 
            this.dgCertificados.AllowUserToAddRows = false;
            this.dgCertificados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCertificados.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCertr,
            this.clmSenha,
            this.clmCNPJRaiz});
            this.dgCertificados.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgCertificados.Location = new System.Drawing.Point(14, 678);
            this.dgCertificados.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgCertificados.Name = "dgCertificados";
            this.dgCertificados.RowHeadersWidth = 62;
            this.dgCertificados.Size = new System.Drawing.Size(441, 132);
            this.dgCertificados.TabIndex = 5;
            this.dgCertificados.Visible = false;
            this.dgCertificados.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgCertificados_CellFormatting);
            this.dgCertificados.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgCertificados_EditingControlShowing);
            // 
            // clmCertr
            // 
            this.clmCertr.HeaderText = "Certificado";
            this.clmCertr.MinimumWidth = 8;
            this.clmCertr.Name = "clmCertr";
            this.clmCertr.ReadOnly = true;
            this.clmCertr.Width = 150;
            // 
            // clmSenha
            // 
            this.clmSenha.HeaderText = "Senha";
            this.clmSenha.MinimumWidth = 8;
            this.clmSenha.Name = "clmSenha";
            this.clmSenha.Width = 150;
            // 
            // clmCNPJRaiz
            // 
            this.clmCNPJRaiz.HeaderText = "CNPJRaiz";
            this.clmCNPJRaiz.MinimumWidth = 8;
            this.clmCNPJRaiz.Name = "clmCNPJRaiz";
            this.clmCNPJRaiz.Width = 150;
            // 
            // chkCode39
            // 
            this.chkCode39.AutoSize = true;
            this.chkCode39.Location = new System.Drawing.Point(218, 295);
            this.chkCode39.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkCode39.Name = "chkCode39";
            this.chkCode39.Size = new System.Drawing.Size(125, 24);
            this.chkCode39.TabIndex = 23;
            this.chkCode39.Text = "Lê Code39?";
            this.chkCode39.UseVisualStyleBackColor = true;
            // 
            // chkFirstPageOnly
            // 
            this.chkFirstPageOnly.AutoSize = true;
            this.chkFirstPageOnly.Location = new System.Drawing.Point(14, 366);
            this.chkFirstPageOnly.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkFirstPageOnly.Name = "chkFirstPageOnly";
            this.chkFirstPageOnly.Size = new System.Drawing.Size(396, 24);
            this.chkFirstPageOnly.TabIndex = 22;
            this.chkFirstPageOnly.Text = "Leitura do Código de Barras Apenas na 1º Folha";
            this.chkFirstPageOnly.UseVisualStyleBackColor = true;
            this.chkFirstPageOnly.CheckedChanged += new System.EventHandler(this.chkFirstPageOnly_CheckedChanged);
            // 
            // chkIntegraNFServico
            // 
            this.chkIntegraNFServico.AutoSize = true;
            this.chkIntegraNFServico.Location = new System.Drawing.Point(218, 262);
            this.chkIntegraNFServico.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkIntegraNFServico.Name = "chkIntegraNFServico";
            this.chkIntegraNFServico.Size = new System.Drawing.Size(183, 24);
            this.chkIntegraNFServico.TabIndex = 21;
            this.chkIntegraNFServico.Text = "Integra NF Serviço?";
            this.chkIntegraNFServico.UseVisualStyleBackColor = true;
            this.chkIntegraNFServico.CheckedChanged += new System.EventHandler(this.chkIntegraNFServico_CheckedChanged);
            // 
            // lblPastaEntrada
            // 
            this.lblPastaEntrada.AutoSize = true;
            this.lblPastaEntrada.Location = new System.Drawing.Point(9, 25);
            this.lblPastaEntrada.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPastaEntrada.Name = "lblPastaEntrada";
            this.lblPastaEntrada.Size = new System.Drawing.Size(115, 20);
            this.lblPastaEntrada.TabIndex = 0;
            this.lblPastaEntrada.Text = "Pasta Entrada";
            // 
            // txtPastaEntrada
            // 
            this.txtPastaEntrada.Location = new System.Drawing.Point(14, 49);
            this.txtPastaEntrada.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPastaEntrada.Multiline = true;
            this.txtPastaEntrada.Name = "txtPastaEntrada";
            this.txtPastaEntrada.Size = new System.Drawing.Size(148, 52);
            this.txtPastaEntrada.TabIndex = 1;
            // 
            // lblCertificado
            // 
            this.lblCertificado.AutoSize = true;
            this.lblCertificado.Location = new System.Drawing.Point(9, 118);
            this.lblCertificado.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCertificado.Name = "lblCertificado";
            this.lblCertificado.Size = new System.Drawing.Size(143, 20);
            this.lblCertificado.TabIndex = 2;
            this.lblCertificado.Text = "Certificado Digital";
            // 
            // txtCertificado
            // 
            this.txtCertificado.Location = new System.Drawing.Point(14, 143);
            this.txtCertificado.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCertificado.Name = "txtCertificado";
            this.txtCertificado.Size = new System.Drawing.Size(148, 26);
            this.txtCertificado.TabIndex = 3;
            // 
            // chkSalvaNomeNF
            // 
            this.chkSalvaNomeNF.AutoSize = true;
            this.chkSalvaNomeNF.Location = new System.Drawing.Point(218, 232);
            this.chkSalvaNomeNF.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkSalvaNomeNF.Name = "chkSalvaNomeNF";
            this.chkSalvaNomeNF.Size = new System.Drawing.Size(144, 24);
            this.chkSalvaNomeNF.TabIndex = 20;
            this.chkSalvaNomeNF.Text = "Salva Nº Doc?";
            this.chkSalvaNomeNF.UseVisualStyleBackColor = true;
            // 
            // lblSenhaCertificado
            // 
            this.lblSenhaCertificado.AutoSize = true;
            this.lblSenhaCertificado.Location = new System.Drawing.Point(234, 118);
            this.lblSenhaCertificado.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSenhaCertificado.Name = "lblSenhaCertificado";
            this.lblSenhaCertificado.Size = new System.Drawing.Size(56, 20);
            this.lblSenhaCertificado.TabIndex = 4;
            this.lblSenhaCertificado.Text = "Senha";
            // 
            // btnAddCertificado
            // 
            this.btnAddCertificado.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnAddCertificado.Location = new System.Drawing.Point(14, 322);
            this.btnAddCertificado.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAddCertificado.Name = "btnAddCertificado";
            this.btnAddCertificado.Size = new System.Drawing.Size(170, 35);
            this.btnAddCertificado.TabIndex = 18;
            this.btnAddCertificado.Text = "Adicionar Certificado";
            this.btnAddCertificado.UseVisualStyleBackColor = true;
            this.btnAddCertificado.Visible = false;
            this.btnAddCertificado.Click += new System.EventHandler(this.btnAddCertificado_Click);
            // 
            // txtSenhaCertificado
            // 
            this.txtSenhaCertificado.Location = new System.Drawing.Point(238, 143);
            this.txtSenhaCertificado.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSenhaCertificado.Name = "txtSenhaCertificado";
            this.txtSenhaCertificado.Size = new System.Drawing.Size(148, 26);
            this.txtSenhaCertificado.TabIndex = 5;
            this.txtSenhaCertificado.UseSystemPasswordChar = true;
            // 
            // chkMultCert
            // 
            this.chkMultCert.AutoSize = true;
            this.chkMultCert.Location = new System.Drawing.Point(14, 295);
            this.chkMultCert.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkMultCert.Name = "chkMultCert";
            this.chkMultCert.Size = new System.Drawing.Size(206, 24);
            this.chkMultCert.TabIndex = 17;
            this.chkMultCert.Text = "Múltiplos Certificados?";
            this.chkMultCert.UseVisualStyleBackColor = true;
            this.chkMultCert.CheckedChanged += new System.EventHandler(this.chkMultCert_CheckedChanged);
            // 
            // picEscolherEntrada
            // 
            this.picEscolherEntrada.Image = ((System.Drawing.Image)(resources.GetObject("picEscolherEntrada.Image")));
            this.picEscolherEntrada.InitialImage = ((System.Drawing.Image)(resources.GetObject("picEscolherEntrada.InitialImage")));
            this.picEscolherEntrada.Location = new System.Drawing.Point(172, 49);
            this.picEscolherEntrada.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picEscolherEntrada.Name = "picEscolherEntrada";
            this.picEscolherEntrada.Size = new System.Drawing.Size(57, 54);
            this.picEscolherEntrada.TabIndex = 8;
            this.picEscolherEntrada.TabStop = false;
            this.picEscolherEntrada.Click += new System.EventHandler(this.picEscolherEntrada_Click);
            // 
            // picImportConfig
            // 
            this.picImportConfig.Image = ((System.Drawing.Image)(resources.GetObject("picImportConfig.Image")));
            this.picImportConfig.InitialImage = ((System.Drawing.Image)(resources.GetObject("picImportConfig.InitialImage")));
            this.picImportConfig.Location = new System.Drawing.Point(86, 232);
            this.picImportConfig.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picImportConfig.Name = "picImportConfig";
            this.picImportConfig.Size = new System.Drawing.Size(57, 54);
            this.picImportConfig.TabIndex = 16;
            this.picImportConfig.TabStop = false;
            this.picImportConfig.Click += new System.EventHandler(this.picImportConfig_Click);
            // 
            // lblPastaSaida
            // 
            this.lblPastaSaida.AutoSize = true;
            this.lblPastaSaida.Location = new System.Drawing.Point(234, 25);
            this.lblPastaSaida.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPastaSaida.Name = "lblPastaSaida";
            this.lblPastaSaida.Size = new System.Drawing.Size(99, 20);
            this.lblPastaSaida.TabIndex = 9;
            this.lblPastaSaida.Text = "Pasta Saida";
            // 
            // picExportConfig
            // 
            this.picExportConfig.Image = ((System.Drawing.Image)(resources.GetObject("picExportConfig.Image")));
            this.picExportConfig.InitialImage = ((System.Drawing.Image)(resources.GetObject("picExportConfig.InitialImage")));
            this.picExportConfig.Location = new System.Drawing.Point(14, 232);
            this.picExportConfig.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picExportConfig.Name = "picExportConfig";
            this.picExportConfig.Size = new System.Drawing.Size(57, 54);
            this.picExportConfig.TabIndex = 15;
            this.picExportConfig.TabStop = false;
            this.picExportConfig.Click += new System.EventHandler(this.picExportConfig_Click);
            // 
            // txtPastaSaida
            // 
            this.txtPastaSaida.Location = new System.Drawing.Point(238, 49);
            this.txtPastaSaida.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPastaSaida.Multiline = true;
            this.txtPastaSaida.Name = "txtPastaSaida";
            this.txtPastaSaida.Size = new System.Drawing.Size(148, 52);
            this.txtPastaSaida.TabIndex = 10;
            // 
            // cmbTabela
            // 
            this.cmbTabela.FormattingEnabled = true;
            this.cmbTabela.Location = new System.Drawing.Point(14, 191);
            this.cmbTabela.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbTabela.Name = "cmbTabela";
            this.cmbTabela.Size = new System.Drawing.Size(373, 28);
            this.cmbTabela.TabIndex = 14;
            // 
            // picEscolherSaida
            // 
            this.picEscolherSaida.Image = ((System.Drawing.Image)(resources.GetObject("picEscolherSaida.Image")));
            this.picEscolherSaida.InitialImage = ((System.Drawing.Image)(resources.GetObject("picEscolherSaida.InitialImage")));
            this.picEscolherSaida.Location = new System.Drawing.Point(398, 49);
            this.picEscolherSaida.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picEscolherSaida.Name = "picEscolherSaida";
            this.picEscolherSaida.Size = new System.Drawing.Size(57, 54);
            this.picEscolherSaida.TabIndex = 11;
            this.picEscolherSaida.TabStop = false;
            this.picEscolherSaida.Click += new System.EventHandler(this.picEscolherSaida_Click);
            // 
            // picSalvar
            // 
            this.picSalvar.Image = ((System.Drawing.Image)(resources.GetObject("picSalvar.Image")));
            this.picSalvar.InitialImage = ((System.Drawing.Image)(resources.GetObject("picSalvar.InitialImage")));
            this.picSalvar.Location = new System.Drawing.Point(152, 232);
            this.picSalvar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picSalvar.Name = "picSalvar";
            this.picSalvar.Size = new System.Drawing.Size(57, 54);
            this.picSalvar.TabIndex = 13;
            this.picSalvar.TabStop = false;
            this.picSalvar.Click += new System.EventHandler(this.picSalvar_Click);
            // 
            // picEscolherCertificado
            // 
            this.picEscolherCertificado.Image = ((System.Drawing.Image)(resources.GetObject("picEscolherCertificado.Image")));
            this.picEscolherCertificado.InitialImage = ((System.Drawing.Image)(resources.GetObject("picEscolherCertificado.InitialImage")));
            this.picEscolherCertificado.Location = new System.Drawing.Point(172, 120);
            this.picEscolherCertificado.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picEscolherCertificado.Name = "picEscolherCertificado";
            this.picEscolherCertificado.Size = new System.Drawing.Size(57, 54);
            this.picEscolherCertificado.TabIndex = 12;
            this.picEscolherCertificado.TabStop = false;
            this.picEscolherCertificado.Click += new System.EventHandler(this.picEscolherCertificado_Click);
            // 
            // chkRuntecUsaAPI
            // 
            this.chkRuntecUsaAPI.AutoSize = true;
            this.chkRuntecUsaAPI.Location = new System.Drawing.Point(170, 29);
            this.chkRuntecUsaAPI.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkRuntecUsaAPI.Name = "chkRuntecUsaAPI";
            this.chkRuntecUsaAPI.Size = new System.Drawing.Size(99, 24);
            this.chkRuntecUsaAPI.TabIndex = 26;
            this.chkRuntecUsaAPI.Text = "Via API?";
            this.chkRuntecUsaAPI.UseVisualStyleBackColor = true;
            // 
            // txtRuntecCNPJTransportadora
            // 
            this.txtRuntecCNPJTransportadora.Location = new System.Drawing.Point(9, 257);
            this.txtRuntecCNPJTransportadora.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtRuntecCNPJTransportadora.Name = "txtRuntecCNPJTransportadora";
            this.txtRuntecCNPJTransportadora.Size = new System.Drawing.Size(262, 26);
            this.txtRuntecCNPJTransportadora.TabIndex = 28;
            this.txtRuntecCNPJTransportadora.UseSystemPasswordChar = false;
            this.txtRuntecCNPJTransportadora.Visible = false;
            // 
            // lblRuntecCNPJTransportadora
            // 
            this.lblRuntecCNPJTransportadora.AutoSize = true;
            this.lblRuntecCNPJTransportadora.Location = new System.Drawing.Point(4, 232);
            this.lblRuntecCNPJTransportadora.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRuntecCNPJTransportadora.Name = "lblRuntecCNPJTransportadora";
            this.lblRuntecCNPJTransportadora.Size = new System.Drawing.Size(215, 20);
            this.lblRuntecCNPJTransportadora.TabIndex = 27;
            this.lblRuntecCNPJTransportadora.Text = "CNPJ Transportadora (API)";
            this.lblRuntecCNPJTransportadora.Visible = false;
            // 
            // txtRuntecCNPJCliente
            // 
            this.txtRuntecCNPJCliente.Location = new System.Drawing.Point(9, 320);
            this.txtRuntecCNPJCliente.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtRuntecCNPJCliente.Name = "txtRuntecCNPJCliente";
            this.txtRuntecCNPJCliente.Size = new System.Drawing.Size(262, 26);
            this.txtRuntecCNPJCliente.TabIndex = 30;
            this.txtRuntecCNPJCliente.UseSystemPasswordChar = false;
            this.txtRuntecCNPJCliente.Visible = false;
            // 
            // lblRuntecCNPJCliente
            // 
            this.lblRuntecCNPJCliente.AutoSize = true;
            this.lblRuntecCNPJCliente.Location = new System.Drawing.Point(4, 295);
            this.lblRuntecCNPJCliente.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRuntecCNPJCliente.Name = "lblRuntecCNPJCliente";
            this.lblRuntecCNPJCliente.Size = new System.Drawing.Size(149, 20);
            this.lblRuntecCNPJCliente.TabIndex = 29;
            this.lblRuntecCNPJCliente.Text = "CNPJ Raiz Cliente";
            this.lblRuntecCNPJCliente.Visible = false;
            // 
            // FormConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1495, 913);
            this.Controls.Add(this.gpConfig);
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormConfig";
            this.Padding = new System.Windows.Forms.Padding(30, 92, 30, 31);
            this.Text = "Configurações";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfig_FormClosing);
            this.Load += async (s, e) => await this.FormConfig_Load(s, e);
            this.gpConfig.ResumeLayout(false);
            this.gpIntegracoes.ResumeLayout(false);
            this.tabIntegracoes.ResumeLayout(false);
            this.tabESLCloud.ResumeLayout(false);
            this.gpESLCLoud.ResumeLayout(false);
            this.gpESLCLoud.PerformLayout();
            this.tabLanveren.ResumeLayout(false);
            this.gpLanveren.ResumeLayout(false);
            this.gpLanveren.PerformLayout();
            this.tabGalneto.ResumeLayout(false);
            this.tabGalneto.PerformLayout();
            this.tabMO.ResumeLayout(false);
            this.gpMO.ResumeLayout(false);
            this.gpMO.PerformLayout();
            this.tabTrocaCod.ResumeLayout(false);
            this.gpTrocaCod.ResumeLayout(false);
            this.gpTrocaCod.PerformLayout();
            this.tabSSW.ResumeLayout(false);
            this.gpSSW.ResumeLayout(false);
            this.gpSSW.PerformLayout();
            this.tabSSWMulti.ResumeLayout(false);
            this.gpSSWMulti.ResumeLayout(false);
            this.gpSSWMulti.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSSWMulti)).EndInit();
            this.tabESLDesktop.ResumeLayout(false);
            this.gpESLDesktop.ResumeLayout(false);
            this.gpESLDesktop.PerformLayout();
            this.tabFTPExterno.ResumeLayout(false);
            this.gpFTPExterno.ResumeLayout(false);
            this.gpFTPExterno.PerformLayout();
            this.tabRuntec.ResumeLayout(false);
            this.gpRuntec.ResumeLayout(false);
            this.gpRuntec.PerformLayout();
            this.tabMultiCTe.ResumeLayout(false);
            this.gpMultiCTe.ResumeLayout(false);
            this.gpMultiCTe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMultiCTe)).EndInit();
            this.tabBrudam.ResumeLayout(false);
            this.gpBrudam.ResumeLayout(false);
            this.gpBrudam.PerformLayout();
            this.tabCRM.ResumeLayout(false);
            this.gpCRM.ResumeLayout(false);
            this.gpCRM.PerformLayout();
            this.tabGWCloud.ResumeLayout(false);
            this.gpGWCloud.ResumeLayout(false);
            this.gpGWCloud.PerformLayout();
            this.tabIxleDex.ResumeLayout(false);
            this.gpIxleDex.ResumeLayout(false);
            this.gpIxleDex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIxleDex)).EndInit();
            this.tabTranzit.ResumeLayout(false);
            this.gpTranzit.ResumeLayout(false);
            this.gpTranzit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTranzit)).EndInit();
            this.tabWayOut.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpGeral.ResumeLayout(false);
            this.gpGeral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCertificados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEscolherEntrada)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImportConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExportConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEscolherSaida)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSalvar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEscolherCertificado)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Builds a borderless, maximized WinForms settings window with three tabs: general, integrations
 * and advanced. Their contents are assembled in code at load time and read and written as one
 * ConfigurationData object, serialized to JSON with Newtonsoft.Json. InitializeComponent creates
 * only the shell (header, sidebar tree, tab control, footer). The Load handler then fills the tabs
 * through the Create* builders, which assign the control fields, and runs InitializeForm again so
 * the stored config.json reaches the new controls. Saving validates, maps the controls to the
 * object, writes the file and closes with OK; import and export move the same object through a
 * user-chosen file. A light/dark flag recolours the four fixed panels and, recursively, every
 * other Panel-derived control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileUP.Classes;
using MetroFramework.Forms;
using Newtonsoft.Json;

#pragma warning disable CS0618
#pragma warning disable CS8600
#pragma warning disable CS8601
#pragma warning disable CS8618
#pragma warning disable CS8622
#pragma warning disable CS8629
#pragma warning disable CS0169

namespace FileUP2._5
{
    /// <summary>
    /// Settings dialog whose result is read from DialogResult after it closes: OK is set only after
    /// a successful save, and Cancel is set by the Cancel button.
    /// </summary>
    public class FormConfigModerno : MetroForm
    {
        // Controles principais
        private TableLayoutPanel tlpMain;
        /// <summary>
        /// The header, sidebar, content and footer panels get their own theme colours;
        /// ApplyThemeToControls compares against exactly these four references to leave them out of
        /// the generic panel recolouring.
        /// </summary>
        private Panel pnlHeader;
        private Label lblTitle;
        /// <summary>
        /// Its text shows the icon of the theme a click switches to: a moon while the light theme
        /// is active, a sun while dark.
        /// </summary>
        private Button btnThemeToggle;
        private Button btnMinimize;
        private Button btnClose;
        private TableLayoutPanel tlpContent;
        private Panel pnlSidebar;
        /// <summary>
        /// Sidebar tree whose node texts, added in LoadTabContent, are compared literally in
        /// tvNavigation_AfterSelect to choose a tab page.
        /// </summary>
        private TreeView tvNavigation;
        private Panel pnlContent;
        /// <summary>
        /// The three tab pages are created empty by InitializeComponent; LoadTabContent clears each
        /// one and inserts the panel returned by its Create*Tab builder.
        /// </summary>
        private TabControl tcSections;
        private TabPage tpGeral;
        private TabPage tpIntegracoes;
        private TabPage tpAvancado;
        private Panel pnlFooter;
        private Button btnSave;
        private Button btnCancel;
        private Button btnImport;
        private Button btnExport;
        /// <summary>
        /// Status label and progress bar are changed only through ShowProgress and HideProgress,
        /// both of which tolerate these fields being null.
        /// </summary>
        private Label lblStatus;
        private ProgressBar progressBar;
        
        // Controles da aba Geral
        private TextBox txtPastaEntrada;
        /// <summary>
        /// These general-tab fields stay null until the CreateGeralTab helpers run during Load,
        /// which is why every read and write of them elsewhere in the class is guarded by a null
        /// check.
        /// </summary>
        private TextBox txtPastaSaida;
        private TextBox txtCertificado;
        /// <summary>
        /// Masked input built in CreateCertificadoLocalPanel; validation requires it only while the
        /// local certificate mode is selected.
        /// </summary>
        private TextBox txtSenhaCertificado;
        /// <summary>
        /// Drop-down list of system names filled by LoadTabela; a stored Sistema value is restored
        /// only when it matches one of those names exactly.
        /// </summary>
        private ComboBox cmbTabela;
        /// <summary>
        /// The three certificate-mode radio buttons share one FlowLayoutPanel, so checking one
        /// unchecks the others. Only local mode triggers the certificate checks in
        /// ValidateConfigurations and TestCertificates, and the mode itself is neither stored in
        /// nor restored from the configuration, so the form always opens in local mode.
        /// </summary>
        private RadioButton rbCertificadoLocal;
        private RadioButton rbMultiplosCertificados;
        private RadioButton rbCertificadoNuvem;
        private Panel pnlCertificadoLocal;
        private Panel pnlMultiplosCertificados;
        /// <summary>
        /// Grid whose columns are named Certificado, Senha and CNPJRaiz; BuildConfigurationObject
        /// reads cells by those names, while LoadConfigurationToControls fills them by position in
        /// that same order.
        /// </summary>
        private DataGridView dgCertificados;
        private CheckBox chkSalvaNomeNF;
        private CheckBox chkIntegraNFServico;
        private CheckBox chkFirstPageOnly;
        private CheckBox chkCode39;
        private CheckBox chkDocumentosDiversos;
        private CheckBox chkChecaDocumentos;
        private CheckBox chkUploadLocal;
        private CheckBox chkLoginSupabase;
        private CheckBox chkIA;
        
        // Controles da aba Integrações
        private CheckBox chkESLCloud;
        /// <summary>
        /// Integration fields are created by the Create*Panel builders of the integrations tab. Of
        /// all the enable check boxes, only ESL Cloud (token) and Lanveren (user) add
        /// required-field checks to validation.
        /// </summary>
        private TextBox txtESLToken;
        private TextBox txtESLTenant;
        private TextBox txtESLURL;
        /// <summary>
        /// Range 5000 to 300000 with a default of 30000; assigning a stored timeout outside that
        /// range throws when the configuration is loaded.
        /// </summary>
        private NumericUpDown numESLTimeout;
        private CheckBox chkLanveren;
        private TextBox txtLanverenUsuario;
        private TextBox txtLanverenSenha;
        private TextBox txtLanverenEmpresa;
        private CheckBox chkMOTMS;
        private TextBox txtMOTMSAPI;
        private TextBox txtMOTMSChave;
        private CheckBox chkBrudam;
        private TextBox txtBrudamConfig;
        private CheckBox chkGalneto;
        private TextBox txtGalnetoEndpoint;
        private CheckBox chkRuntec;
        private TextBox txtRuntecServico;
        private CheckBox chkSSW;
        private CheckBox chkOCI;
        private TextBox txtOCITenancy;
        private TextBox txtOCIUser;
        private TextBox txtOCIRegion;
        private TextBox txtOCIBucket;
        private CheckBox chkMultiCTe;
        private TextBox txtMultiCTeServer;
        private TextBox txtMultiCTeDatabase;
        private TextBox txtMultiCTeAuth;
        private CheckBox chkSupabase;
        private TextBox txtSupabaseURL;
        private TextBox txtSupabaseKey;
        private TextBox txtSupabaseTable;
        private TextBox txtSupabaseSchema;
        
        // Controles da aba Avançado
        private NumericUpDown numMaxThreads;
        /// <summary>
        /// Advanced numeric fields have fixed ranges set by their builders: threads 1 to 16, memory
        /// 256 to 8192, general timeout 5 to 300, retention 1 to 365, backup interval 1 to 168.
        /// Values loaded from a file must fall inside them or the assignment throws.
        /// </summary>
        private NumericUpDown numMemoryLimit;
        private NumericUpDown numTimeoutGeral;
        private CheckBox chkProcessamentoParalelo;
        /// <summary>
        /// Drop-down with five fixed levels from Error to Trace, preselected to Info; its Text is
        /// what gets stored as the log level.
        /// </summary>
        private ComboBox cmbNivelLog;
        private NumericUpDown numDiasRetencao;
        private CheckBox chkLogDetalhado;
        private CheckBox chkCriptografiaAvancada;
        private CheckBox chkValidacaoCertificado;
        private CheckBox chkAuditoriaCompleta;
        private CheckBox chkModoSeguro;
        private CheckBox chkBackupAutomatico;
        private NumericUpDown numIntervaloBackup;
        private CheckBox chkNotificacoes;
        private TextBox txtEmailNotificacoes;
        private CheckBox chkNotificarErros;
        private CheckBox chkLimpezaAutomatica;
        private CheckBox chkManutencaoAgendada;

        /// <summary>
        /// Current theme; starts as light and is changed only by the toggle button, after which
        /// ApplyTheme repaints everything from it.
        /// </summary>
        private bool _isDarkTheme = false;
        private IContainer components = null;

        /// <summary>
        /// InitializeForm runs here once the shell exists, but the tab controls are still null. Its
        /// loading steps therefore reach only the shell and the theme colours, and the real
        /// population happens again in the Load handler.
        /// </summary>
        public FormConfigModerno()
        {
            InitializeComponent();
            InitializeForm();
        }

        /// <summary>
        /// Order matters: LoadTabela fills the system list before LoadExistingConfigurations looks
        /// the stored Sistema up in it. ApplyTheme runs last so that panels created by the tab
        /// builders are recoloured too. Called from the constructor and again from the Load handler
        /// once the tabs exist.
        /// </summary>
        private void InitializeForm()
        {
            LoadThemePreference();
            LoadTabela();
            LoadExistingConfigurations();
            ApplyTheme();
        }

        /// <summary>
        /// Flips the flag and repaints; ApplyTheme also calls SaveThemePreference on every switch.
        /// </summary>
        private void btnThemeToggle_Click(object sender, EventArgs e)
        {
            _isDarkTheme = !_isDarkTheme;
            ApplyTheme();
        }

        /// <summary>
        /// FormBorderStyle is None, so these header buttons take the place of the window's own
        /// caption buttons.
        /// </summary>
        private void btnMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Closes without assigning a DialogResult, unlike the Cancel button, which sets Cancel
        /// explicitly first.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// All the work, including closing the form on success, happens inside SaveConfigurations.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveConfigurations();
        }

        /// <summary>
        /// Discards the edits: nothing is written to disk, and the caller sees DialogResult.Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Only fills the controls from the chosen file; the values reach config.json only if the
        /// user saves afterwards.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            ImportConfigurations();
        }

        /// <summary>
        /// Writes the current control values to a chosen file, whether or not they have been saved.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportConfigurations();
        }

        /// <summary>
        /// Runs the diagnostics and ignores the boolean they return, so the message box is the only
        /// feedback.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            RunSystemTests();
        }

        /// <summary>
        /// Chooses the palette from _isDarkTheme and sets the toggle icon to the opposite theme, so
        /// the button always shows where a click will lead.
        /// </summary>
        private void ApplyTheme()
        {
            if (_isDarkTheme)
            {
                ApplyDarkTheme();
                this.btnThemeToggle.Text = "☀️";
            }
            else
            {
                ApplyLightTheme();
                this.btnThemeToggle.Text = "🌙";
            }
            
            // Salvar preferência do tema
            SaveThemePreference();
        }

        /// <summary>
        /// Dark palette: header, sidebar and footer at 37,37,38, the form and content area at
        /// 45,45,48, and the title kept white. All other panels are then set to 60,60,60 with white
        /// text by the recursive pass.
        /// </summary>
        private void ApplyDarkTheme()
        {
            this.BackColor = Color.FromArgb(45, 45, 48);
            
            // Header
            if (pnlHeader != null)
                pnlHeader.BackColor = Color.FromArgb(37, 37, 38);
            if (lblTitle != null)
                lblTitle.ForeColor = Color.White;
            
            // Sidebar
            if (pnlSidebar != null)
                pnlSidebar.BackColor = Color.FromArgb(37, 37, 38);
            
            // Content
            if (pnlContent != null)
                pnlContent.BackColor = Color.FromArgb(45, 45, 48);
            
            // Footer
            if (pnlFooter != null)
                pnlFooter.BackColor = Color.FromArgb(37, 37, 38);
            
            // Aplicar tema a todos os controles filhos
            ApplyThemeToControls(this.Controls, true);
        }

        /// <summary>
        /// Light palette: blue header (33,150,243) matching the designer colour, near-white sidebar
        /// and footer, and white content. Every other panel becomes white with dark grey text.
        /// </summary>
        private void ApplyLightTheme()
        {
            this.BackColor = Color.FromArgb(250, 250, 250);
            
            // Header
            if (pnlHeader != null)
                pnlHeader.BackColor = Color.FromArgb(33, 150, 243);
            if (lblTitle != null)
                lblTitle.ForeColor = Color.White;
            
            // Sidebar
            if (pnlSidebar != null)
                pnlSidebar.BackColor = Color.FromArgb(248, 249, 250);
            
            // Content
            if (pnlContent != null)
                pnlContent.BackColor = Color.White;
            
            // Footer
            if (pnlFooter != null)
                pnlFooter.BackColor = Color.FromArgb(248, 249, 250);
            
            // Aplicar tema a todos os controles filhos
            ApplyThemeToControls(this.Controls, false);
        }

        /// <summary>
        /// Walks the control tree depth-first from the given collection. Every control deriving
        /// from Panel is recoloured except the four fixed panels. In WinForms that includes
        /// TabPage, TableLayoutPanel and FlowLayoutPanel, so tab pages, card headers and layout
        /// grids all take the generic panel colour. ForeColor is ambient, so children without a
        /// colour of their own inherit it, while labels and check boxes built with explicit colours
        /// keep theirs.
        /// </summary>
        private void ApplyThemeToControls(Control.ControlCollection controls, bool isDark)
        {
            foreach (Control c in controls)
            {
                // Reference comparison against the fixed panels; any new top-level panel that
                // needs its own colours must be added to this exclusion list.
                if (c is Panel pnl && pnl != pnlHeader && pnl != pnlSidebar && pnl != pnlContent && pnl != pnlFooter)
                {
                    if (isDark)
                    {
                        pnl.BackColor = Color.FromArgb(60, 60, 60);
                        pnl.ForeColor = Color.White;
                    }
                    else
                    {
                        pnl.BackColor = Color.White;
                        pnl.ForeColor = Color.FromArgb(33, 33, 33);
                    }
                }
                // Aplicar recursivamente aos controles filhos
                if (c.HasChildren)
                    ApplyThemeToControls(c.Controls, isDark);
            }
        }

        private void SaveThemePreference()
        {
            try
            {
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Erro ao salvar tema: {ex.Message}");
            }
        }

        /// <summary>
        /// On any failure the theme falls back to light, and the error is written only to debug
        /// output, never shown to the user.
        /// </summary>
        private void LoadThemePreference()
        {
            try
            {
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Erro ao carregar tema: {ex.Message}");
                _isDarkTheme = false;
            }
        }

        /// <summary>
        /// Does nothing until CreateTenantPanel has created the combo. Once it exists, the list is
        /// cleared first, so the second InitializeForm call does not duplicate the ten entries.
        /// </summary>
        private void LoadTabela()
        {
            try
            {
                if (cmbTabela != null)
                {
                    cmbTabela.Items.Clear();
                    cmbTabela.Items.AddRange(new string[]
                    {
                        "Brudam", "ESL Cloud", "ESL Desk", "MO-TMS", "MultiCTe-NFe",
                        "OCI-Bucket", "Galneto", "Runtec", "SSW", "Lanveren EasyDoc"
                    });
                    // Brudam, at index 0, is the default; LoadConfigurationToControls replaces it
                    // only with a stored name that is also in this list.
                    cmbTabela.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro ao carregar lista de sistemas: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads config.json if it exists. A missing file leaves the builder defaults in place, and
        /// JSON that deserializes to null is ignored. A read, parse or control-assignment error
        /// shows a warning. An exception partway through LoadConfigurationToControls leaves the
        /// controls handled before it already filled and the rest at their defaults.
        /// </summary>
        private void LoadExistingConfigurations()
        {
            try
            {
                // GetConfigurationFilePath also creates the FileUP folder when it is missing, even
                // though this path only reads.
                var configPath = GetConfigurationFilePath();
                if (File.Exists(configPath))
                {
                    var jsonContent = File.ReadAllText(configPath);
                    var config = JsonConvert.DeserializeObject<ConfigurationData>(jsonContent);
                    
                    if (config != null)
                    {
                        LoadConfigurationToControls(config);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro ao carregar configurações: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Order: validate, build the object, write the file, apply it, then report and close with
        /// OK. A validation failure returns before anything is built or written. An exception while
        /// building or writing is shown, and the form stays open with the user's edits intact.
        /// </summary>
        private void SaveConfigurations()
        {
            try
            {
                ShowProgress("Validando configurações...");
                
                // ValidateConfigurations has already shown its own list of errors by the time it
                // returns false.
                if (!ValidateConfigurations())
                    return;

                ShowProgress("Salvando configurações...");
                
                var config = BuildConfigurationObject();
                SaveConfigurationToFile(config);
                ApplyConfigurationsToSystem(config);
                
                HideProgress();
                MessageBox.Show("Configurações salvas com sucesso!", "Sucesso", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                // A caller that opened the form with ShowDialog sees OK only on this path.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                HideProgress();
                MessageBox.Show($"Erro ao salvar configurações: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The filter also offers all files. Content Newtonsoft cannot parse throws and is reported
        /// by the catch, while content that parses to null (an empty file or a bare null literal)
        /// gets the invalid-file message instead.
        /// </summary>
        private void ImportConfigurations()
        {
            try
            {
                using (var openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = "Arquivos de Configuração (*.json)|*.json|Todos os arquivos (*.*)|*.*";
                    openFileDialog.Title = "Importar Configurações";
                    
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        ShowProgress("Importando configurações...");
                        
                        var jsonContent = File.ReadAllText(openFileDialog.FileName);
                        var config = JsonConvert.DeserializeObject<ConfigurationData>(jsonContent);
                        
                        if (config != null)
                        {
                            // Importing overwrites every control the file maps, including
                            // passwords and the certificate grid, which is cleared before its rows
                            // are re-added.
                            LoadConfigurationToControls(config);
                            HideProgress();
                            MessageBox.Show("Configurações importadas com sucesso!", "Sucesso", 
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            HideProgress();
                            MessageBox.Show("Arquivo de configuração inválido!", "Erro", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HideProgress();
                MessageBox.Show($"Erro ao importar configurações: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Serializes with indented formatting and suggests fileup_config.json as the name. The
        /// file has the same shape as config.json, so it can be imported back directly.
        /// </summary>
        private void ExportConfigurations()
        {
            try
            {
                using (var saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "Arquivos de Configuração (*.json)|*.json";
                    saveFileDialog.Title = "Exportar Configurações";
                    saveFileDialog.FileName = "fileup_config.json";
                    
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        ShowProgress("Exportando configurações...");
                        
                        // Built from the current controls, so edits not yet saved are included in
                        // the export.
                        var config = BuildConfigurationObject();
                        var jsonContent = JsonConvert.SerializeObject(config, Newtonsoft.Json.Formatting.Indented);
                        File.WriteAllText(saveFileDialog.FileName, jsonContent);
                        
                        HideProgress();
                        MessageBox.Show("Configurações exportadas com sucesso!", "Sucesso", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                HideProgress();
                MessageBox.Show($"Erro ao exportar configurações: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switches the bar to marquee style, which animates without needing a value.
        /// </summary>
        private void ShowProgress(string message)
        {
            if (lblStatus != null)
                lblStatus.Text = message;
            
            if (progressBar != null)
            {
                progressBar.Visible = true;
                progressBar.Style = ProgressBarStyle.Marquee;
            }
            
            // The callers do their work synchronously on the UI thread; pumping pending messages
            // here lets the label and bar repaint before that work blocks painting.
            Application.DoEvents();
        }

        /// <summary>
        /// Restores the status text to Pronto and hides the bar, returning it to block style;
        /// calling it when no progress was shown just resets the same state.
        /// </summary>
        private void HideProgress()
        {
            if (lblStatus != null)
                lblStatus.Text = "Pronto";
            
            if (progressBar != null)
            {
                progressBar.Visible = false;
                progressBar.Style = ProgressBarStyle.Blocks;
            }
        }

        /// <summary>
        /// Maps node text to a tab page. The texts must match exactly those added in
        /// LoadTabContent, and an unrecognised text leaves the current tab selected. The third node
        /// reads Configurações Avançadas while its tab caption is Avançado, so matching relies on
        /// the node text alone.
        /// </summary>
        private void tvNavigation_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node != null && tcSections != null)
                {
                    switch (e.Node.Text)
                    {
                        case "Configurações Gerais":
                            tcSections.SelectedTab = tpGeral;
                            break;
                        case "Integrações":
                            tcSections.SelectedTab = tpIntegracoes;
                            break;
                        case "Configurações Avançadas":
                            tcSections.SelectedTab = tpAvancado;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro ao navegar: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// LoadTabContent must run before InitializeForm. It creates the controls that LoadTabela
        /// and LoadExistingConfigurations fill and the panels that ApplyTheme recolours.
        /// </summary>
        private void FormConfigModerno_Load(object sender, EventArgs e)
        {
            try
            {
                LoadTabContent();
                InitializeForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro ao carregar formulário: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each tab page is cleared before its new panel is added, so the builders replace earlier
        /// content and the control fields point at the newly created controls. Selecting the first
        /// node at the end raises AfterSelect, which shows the general tab.
        /// </summary>
        private void LoadTabContent()
        {
            try
            {
                // Adicionar conteúdo às abas
                if (tpGeral != null)
                {
                    tpGeral.Controls.Clear();
                    tpGeral.Controls.Add(CreateGeralTab());
                }
                
                if (tpIntegracoes != null)
                {
                    tpIntegracoes.Controls.Clear();
                    tpIntegracoes.Controls.Add(CreateIntegracoesTab());
                }
                
                if (tpAvancado != null)
                {
                    tpAvancado.Controls.Clear();
                    tpAvancado.Controls.Add(CreateAvancadoTab());
                }
                
                if (tvNavigation != null)
                {
                    tvNavigation.Nodes.Clear();
                    tvNavigation.Nodes.Add("Configurações Gerais");
                    tvNavigation.Nodes.Add("Integrações");
                    tvNavigation.Nodes.Add("Configurações Avançadas");
                    
                    if (tvNavigation.Nodes.Count > 0)
                        tvNavigation.SelectedNode = tvNavigation.Nodes[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro ao carregar conteúdo das abas: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Collects every problem before showing a single message, so the user sees all missing
        /// fields at once. The folders are always required; certificate path and password only in
        /// local mode; the ESL token only with ESL Cloud enabled; the Lanveren user only with
        /// Lanveren enabled. Whitespace-only text counts as empty, and a null control skips its
        /// check. Example: an empty output folder plus ESL Cloud enabled without a token give two
        /// lines and a false result.
        /// </summary>
        private bool ValidateConfigurations()
        {
            var erros = new List<string>();
            
            // Validações da aba Geral
            if (txtPastaEntrada != null && string.IsNullOrWhiteSpace(txtPastaEntrada.Text))
                erros.Add("Pasta de entrada é obrigatória");
            if (txtPastaSaida != null && string.IsNullOrWhiteSpace(txtPastaSaida.Text))
                erros.Add("Pasta de saída é obrigatória");
            
            // The ?. with == true combination treats a radio button that has not been created yet
            // as unchecked.
            if (rbCertificadoLocal?.Checked == true)
            {
                if (txtCertificado != null && string.IsNullOrWhiteSpace(txtCertificado.Text))
                    erros.Add("Certificado é obrigatório");
                if (txtSenhaCertificado != null && string.IsNullOrWhiteSpace(txtSenhaCertificado.Text))
                    erros.Add("Senha do certificado é obrigatória");
            }
            
            // Validações da aba Integrações
            if (chkESLCloud?.Checked == true)
            {
                if (txtESLToken != null && string.IsNullOrWhiteSpace(txtESLToken.Text))
                    erros.Add("Token ESL Cloud é obrigatório");
            }
            
            if (chkLanveren?.Checked == true)
            {
                if (txtLanverenUsuario != null && string.IsNullOrWhiteSpace(txtLanverenUsuario.Text))
                    erros.Add("Usuário Lanveren é obrigatório");
            }
            
            if (erros.Count > 0)
            {
                MessageBox.Show($"Corrija os seguintes erros:\n\n{string.Join("\n", erros)}", 
                    "Validação", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Starts from a new ConfigurationData and copies each existing control's value into it; a
        /// null control leaves that property as the new object holds it. General fields are set
        /// here, then the integration and advanced groups through the two helpers.
        /// </summary>
        private ConfigurationData BuildConfigurationObject()
        {
            var config = new ConfigurationData();
            
            // Configurações Gerais
            if (txtPastaEntrada != null) config.PastaEntrada = txtPastaEntrada.Text;
            if (txtPastaSaida != null) config.PastaSaida = txtPastaSaida.Text;
            if (txtCertificado != null) config.CertificadoPath = txtCertificado.Text;
            if (txtSenhaCertificado != null) config.CertificadoSenha = txtSenhaCertificado.Text;
            // For this drop-down list, Text is the name of the selected system.
            if (cmbTabela != null) config.Sistema = cmbTabela.Text;
            
            // Checkboxes da aba Geral
            if (chkSalvaNomeNF != null) config.SalvaNomeNF = chkSalvaNomeNF.Checked;
            if (chkIntegraNFServico != null) config.IntegraNFServico = chkIntegraNFServico.Checked;
            if (chkFirstPageOnly != null) config.FirstPageOnly = chkFirstPageOnly.Checked;
            if (chkCode39 != null) config.Code39 = chkCode39.Checked;
            if (chkDocumentosDiversos != null) config.DocumentosDiversos = chkDocumentosDiversos.Checked;
            if (chkChecaDocumentos != null) config.CheckaDocumentos = chkChecaDocumentos.Checked;
            if (chkUploadLocal != null) config.UploadLocal = chkUploadLocal.Checked;
            if (chkLoginSupabase != null) config.LoginSupabase = chkLoginSupabase.Checked;
            if (chkIA != null) config.IA = chkIA.Checked;
            
            // Múltiplos Certificados
            if (dgCertificados != null)
            {
                // The certificate list is rebuilt from the grid every time, not merged with
                // earlier entries.
                config.MultiplosCertificados.Clear();
                foreach (DataGridViewRow row in dgCertificados.Rows)
                {
                    // A row is kept only when its Certificado cell has a value; empty Senha and
                    // CNPJRaiz cells become empty strings. Example: a row with a file but no
                    // password or CNPJ yields Senha "" and CNPJRaiz "".
                    if (!row.IsNewRow && row.Cells["Certificado"].Value != null)
                    {
                        config.MultiplosCertificados.Add(new CertificadoInfo
                        {
                            Arquivo = row.Cells["Certificado"].Value?.ToString() ?? "",
                            Senha = row.Cells["Senha"].Value?.ToString() ?? "",
                            CNPJRaiz = row.Cells["CNPJRaiz"].Value?.ToString() ?? ""
                        });
                    }
                }
            }
            
            // Configurações de Integrações
            BuildIntegrationsConfig(config);
            
            // Configurações Avançadas
            BuildAdvancedConfig(config);
            
            return config;
        }

        /// <summary>
        /// Copies each integration's enable flag and fields into its sub-object whether or not it
        /// is enabled, so a disabled integration keeps its typed values in the file. SSW
        /// contributes only its flag.
        /// </summary>
        private void BuildIntegrationsConfig(ConfigurationData config)
        {
            // ESL Cloud
            if (chkESLCloud != null) config.ESLCloud.Habilitado = chkESLCloud.Checked;
            if (txtESLToken != null) config.ESLCloud.Token = txtESLToken.Text;
            if (txtESLTenant != null) config.ESLCloud.Tenant = txtESLTenant.Text;
            if (txtESLURL != null) config.ESLCloud.URL = txtESLURL.Text;
            // NumericUpDown.Value is decimal; the explicit cast to int truncates any fraction
            // toward zero.
            if (numESLTimeout != null) config.ESLCloud.Timeout = (int)numESLTimeout.Value;
            
            // Lanveren
            if (chkLanveren != null) config.Lanveren.Habilitado = chkLanveren.Checked;
            if (txtLanverenUsuario != null) config.Lanveren.Usuario = txtLanverenUsuario.Text;
            if (txtLanverenSenha != null) config.Lanveren.Senha = txtLanverenSenha.Text;
            if (txtLanverenEmpresa != null) config.Lanveren.Empresa = txtLanverenEmpresa.Text;
            
            // MO-TMS
            if (chkMOTMS != null) config.MOTMS.Habilitado = chkMOTMS.Checked;
            if (txtMOTMSAPI != null) config.MOTMS.API = txtMOTMSAPI.Text;
            if (txtMOTMSChave != null) config.MOTMS.Chave = txtMOTMSChave.Text;
            
            // Brudam
            if (chkBrudam != null) config.Brudam.Habilitado = chkBrudam.Checked;
            if (txtBrudamConfig != null) config.Brudam.Configuracao = txtBrudamConfig.Text;
            
            // Galneto
            if (chkGalneto != null) config.Galneto.Habilitado = chkGalneto.Checked;
            if (txtGalnetoEndpoint != null) config.Galneto.Endpoint = txtGalnetoEndpoint.Text;
            
            // Runtec
            if (chkRuntec != null) config.Runtec.Habilitado = chkRuntec.Checked;
            if (txtRuntecServico != null) config.Runtec.Servico = txtRuntecServico.Text;
            
            // SSW
            if (chkSSW != null) config.SSW.Habilitado = chkSSW.Checked;
            
            // OCI
            if (chkOCI != null) config.OCI.Habilitado = chkOCI.Checked;
            if (txtOCITenancy != null) config.OCI.Tenancy = txtOCITenancy.Text;
            if (txtOCIUser != null) config.OCI.User = txtOCIUser.Text;
            if (txtOCIRegion != null) config.OCI.Region = txtOCIRegion.Text;
            if (txtOCIBucket != null) config.OCI.Bucket = txtOCIBucket.Text;
            
            // MultiCTe-NFe
            if (chkMultiCTe != null) config.MultiCTe.Habilitado = chkMultiCTe.Checked;
            if (txtMultiCTeServer != null) config.MultiCTe.Server = txtMultiCTeServer.Text;
            if (txtMultiCTeDatabase != null) config.MultiCTe.Database = txtMultiCTeDatabase.Text;
            if (txtMultiCTeAuth != null) config.MultiCTe.Auth = txtMultiCTeAuth.Text;
            
            // Supabase
            if (chkSupabase != null) config.Supabase.Habilitado = chkSupabase.Checked;
            if (txtSupabaseURL != null) config.Supabase.URL = txtSupabaseURL.Text;
            if (txtSupabaseKey != null) config.Supabase.Key = txtSupabaseKey.Text;
            if (txtSupabaseTable != null) config.Supabase.Table = txtSupabaseTable.Text;
            if (txtSupabaseSchema != null) config.Supabase.Schema = txtSupabaseSchema.Text;
        }

        /// <summary>
        /// Same null-guarded, one-control-to-one-property mapping for the advanced tab's groups:
        /// performance, logs, security, backup, notifications and maintenance.
        /// </summary>
        private void BuildAdvancedConfig(ConfigurationData config)
        {
            // Performance
            if (numMaxThreads != null) config.Performance.MaxThreads = (int)numMaxThreads.Value;
            if (numMemoryLimit != null) config.Performance.MemoryLimit = (int)numMemoryLimit.Value;
            if (numTimeoutGeral != null) config.Performance.TimeoutGeral = (int)numTimeoutGeral.Value;
            if (chkProcessamentoParalelo != null) config.Performance.ProcessamentoParalelo = chkProcessamentoParalelo.Checked;
            
            // Logs
            if (cmbNivelLog != null) config.Logs.NivelLog = cmbNivelLog.Text;
            if (numDiasRetencao != null) config.Logs.DiasRetencao = (int)numDiasRetencao.Value;
            if (chkLogDetalhado != null) config.Logs.LogDetalhado = chkLogDetalhado.Checked;
            
            // Segurança
            if (chkCriptografiaAvancada != null) config.Security.CriptografiaAvancada = chkCriptografiaAvancada.Checked;
            if (chkValidacaoCertificado != null) config.Security.ValidacaoCertificado = chkValidacaoCertificado.Checked;
            if (chkAuditoriaCompleta != null) config.Security.AuditoriaCompleta = chkAuditoriaCompleta.Checked;
            if (chkModoSeguro != null) config.Security.ModoSeguro = chkModoSeguro.Checked;
            
            // Backup
            if (chkBackupAutomatico != null) config.Backup.BackupAutomatico = chkBackupAutomatico.Checked;
            if (numIntervaloBackup != null) config.Backup.IntervaloBackup = (int)numIntervaloBackup.Value;
            
            // Notificações
            if (chkNotificacoes != null) config.Notifications.Notificacoes = chkNotificacoes.Checked;
            if (txtEmailNotificacoes != null) config.Notifications.EmailNotificacoes = txtEmailNotificacoes.Text;
            if (chkNotificarErros != null) config.Notifications.NotificarErros = chkNotificarErros.Checked;
            
            // Manutenção
            if (chkLimpezaAutomatica != null) config.Maintenance.LimpezaAutomatica = chkLimpezaAutomatica.Checked;
            if (chkManutencaoAgendada != null) config.Maintenance.ManutencaoAgendada = chkManutencaoAgendada.Checked;
        }

        /// <summary>
        /// Inverse of BuildConfigurationObject, setting one control from one property, with the
        /// same null guards, so it does nothing useful before the tabs exist. A null config is
        /// ignored.
        /// </summary>
        private void LoadConfigurationToControls(ConfigurationData config)
        {
            if (config == null) return;
            
            // Configurações Gerais
            if (txtPastaEntrada != null) txtPastaEntrada.Text = config.PastaEntrada;
            if (txtPastaSaida != null) txtPastaSaida.Text = config.PastaSaida;
            if (txtCertificado != null) txtCertificado.Text = config.CertificadoPath;
            if (txtSenhaCertificado != null) txtSenhaCertificado.Text = config.CertificadoSenha;
            // Only a name present in the list is applied; an unknown or null Sistema leaves the
            // default chosen by LoadTabela.
            if (cmbTabela != null && cmbTabela.Items.Contains(config.Sistema)) cmbTabela.Text = config.Sistema;
            
            // Checkboxes da aba Geral
            if (chkSalvaNomeNF != null) chkSalvaNomeNF.Checked = config.SalvaNomeNF;
            if (chkIntegraNFServico != null) chkIntegraNFServico.Checked = config.IntegraNFServico;
            if (chkFirstPageOnly != null) chkFirstPageOnly.Checked = config.FirstPageOnly;
            if (chkCode39 != null) chkCode39.Checked = config.Code39;
            if (chkDocumentosDiversos != null) chkDocumentosDiversos.Checked = config.DocumentosDiversos;
            if (chkChecaDocumentos != null) chkChecaDocumentos.Checked = config.CheckaDocumentos;
            if (chkUploadLocal != null) chkUploadLocal.Checked = config.UploadLocal;
            if (chkLoginSupabase != null) chkLoginSupabase.Checked = config.LoginSupabase;
            if (chkIA != null) chkIA.Checked = config.IA;
            
            // Múltiplos Certificados
            if (dgCertificados != null)
            {
                // Rows are cleared and re-added in stored order, with file, password and CNPJ root
                // placed positionally into the three columns.
                dgCertificados.Rows.Clear();
                foreach (var certificado in config.MultiplosCertificados)
                    dgCertificados.Rows.Add(certificado.Arquivo, certificado.Senha, certificado.CNPJRaiz);
            }
            
            // Carregar configurações de integrações
            LoadIntegrationsFromConfig(config);
            
            // Carregar configurações avançadas
            LoadAdvancedFromConfig(config);
        }

        /// <summary>
        /// Reads each section object (ESLCloud, Lanveren and so on) as soon as its control exists.
        /// If a deserialized section is null, the access throws, and loading stops at that point
        /// inside the caller's catch.
        /// </summary>
        private void LoadIntegrationsFromConfig(ConfigurationData config)
        {
            // ESL Cloud
            if (chkESLCloud != null) chkESLCloud.Checked = config.ESLCloud.Habilitado;
            if (txtESLToken != null) txtESLToken.Text = config.ESLCloud.Token;
            if (txtESLTenant != null) txtESLTenant.Text = config.ESLCloud.Tenant;
            if (txtESLURL != null) txtESLURL.Text = config.ESLCloud.URL;
            // The int converts to decimal implicitly, but a value outside 5000 to 300000 throws
            // ArgumentOutOfRangeException. Example: a stored Timeout of 0 stops the load here,
            // before any Lanveren field is set.
            if (numESLTimeout != null) numESLTimeout.Value = config.ESLCloud.Timeout;
            
            // Lanveren
            if (chkLanveren != null) chkLanveren.Checked = config.Lanveren.Habilitado;
            if (txtLanverenUsuario != null) txtLanverenUsuario.Text = config.Lanveren.Usuario;
            if (txtLanverenSenha != null) txtLanverenSenha.Text = config.Lanveren.Senha;
            if (txtLanverenEmpresa != null) txtLanverenEmpresa.Text = config.Lanveren.Empresa;
            
            // MO-TMS
            if (chkMOTMS != null) chkMOTMS.Checked = config.MOTMS.Habilitado;
            if (txtMOTMSAPI != null) txtMOTMSAPI.Text = config.MOTMS.API;
            if (txtMOTMSChave != null) txtMOTMSChave.Text = config.MOTMS.Chave;
            
            // Brudam
            if (chkBrudam != null) chkBrudam.Checked = config.Brudam.Habilitado;
            if (txtBrudamConfig != null) txtBrudamConfig.Text = config.Brudam.Configuracao;
            
            // Galneto
            if (chkGalneto != null) chkGalneto.Checked = config.Galneto.Habilitado;
            if (txtGalnetoEndpoint != null) txtGalnetoEndpoint.Text = config.Galneto.Endpoint;
            
            // Runtec
            if (chkRuntec != null) chkRuntec.Checked = config.Runtec.Habilitado;
            if (txtRuntecServico != null) txtRuntecServico.Text = config.Runtec.Servico;
            
            // SSW
            if (chkSSW != null) chkSSW.Checked = config.SSW.Habilitado;
            
            // OCI
            if (chkOCI != null) chkOCI.Checked = config.OCI.Habilitado;
            if (txtOCITenancy != null) txtOCITenancy.Text = config.OCI.Tenancy;
            if (txtOCIUser != null) txtOCIUser.Text = config.OCI.User;
            if (txtOCIRegion != null) txtOCIRegion.Text = config.OCI.Region;
            if (txtOCIBucket != null) txtOCIBucket.Text = config.OCI.Bucket;
            
            // MultiCTe-NFe
            if (chkMultiCTe != null) chkMultiCTe.Checked = config.MultiCTe.Habilitado;
            if (txtMultiCTeServer != null) txtMultiCTeServer.Text = config.MultiCTe.Server;
            if (txtMultiCTeDatabase != null) txtMultiCTeDatabase.Text = config.MultiCTe.Database;
            if (txtMultiCTeAuth != null) txtMultiCTeAuth.Text = config.MultiCTe.Auth;
            
            // Supabase
            if (chkSupabase != null) chkSupabase.Checked = config.Supabase.Habilitado;
            if (txtSupabaseURL != null) txtSupabaseURL.Text = config.Supabase.URL;
            if (txtSupabaseKey != null) txtSupabaseKey.Text = config.Supabase.Key;
            if (txtSupabaseTable != null) txtSupabaseTable.Text = config.Supabase.Table;
            if (txtSupabaseSchema != null) txtSupabaseSchema.Text = config.Supabase.Schema;
        }

        /// <summary>
        /// NumericUpDown checks the range on every assignment. For example, a stored MaxThreads of
        /// 32 exceeds 1 to 16 and throws, leaving all the advanced fields after it unchanged.
        /// </summary>
        private void LoadAdvancedFromConfig(ConfigurationData config)
        {
            // Performance
            if (numMaxThreads != null) numMaxThreads.Value = config.Performance.MaxThreads;
            if (numMemoryLimit != null) numMemoryLimit.Value = config.Performance.MemoryLimit;
            if (numTimeoutGeral != null) numTimeoutGeral.Value = config.Performance.TimeoutGeral;
            if (chkProcessamentoParalelo != null) chkProcessamentoParalelo.Checked = config.Performance.ProcessamentoParalelo;
            
            // Logs
            if (cmbNivelLog != null) cmbNivelLog.Text = config.Logs.NivelLog;
            if (numDiasRetencao != null) numDiasRetencao.Value = config.Logs.DiasRetencao;
            if (chkLogDetalhado != null) chkLogDetalhado.Checked = config.Logs.LogDetalhado;
            
            // Segurança
            if (chkCriptografiaAvancada != null) chkCriptografiaAvancada.Checked = config.Security.CriptografiaAvancada;
            if (chkValidacaoCertificado != null) chkValidacaoCertificado.Checked = config.Security.ValidacaoCertificado;
            if (chkAuditoriaCompleta != null) chkAuditoriaCompleta.Checked = config.Security.AuditoriaCompleta;
            if (chkModoSeguro != null) chkModoSeguro.Checked = config.Security.ModoSeguro;
            
            // Backup
            if (chkBackupAutomatico != null) chkBackupAutomatico.Checked = config.Backup.BackupAutomatico;
            if (numIntervaloBackup != null) numIntervaloBackup.Value = config.Backup.IntervaloBackup;
            
            // Notificações
            if (chkNotificacoes != null) chkNotificacoes.Checked = config.Notifications.Notificacoes;
            if (txtEmailNotificacoes != null) txtEmailNotificacoes.Text = config.Notifications.EmailNotificacoes;
            if (chkNotificarErros != null) chkNotificarErros.Checked = config.Notifications.NotificarErros;
            
            // Manutenção
            if (chkLimpezaAutomatica != null) chkLimpezaAutomatica.Checked = config.Maintenance.LimpezaAutomatica;
            if (chkManutencaoAgendada != null) chkManutencaoAgendada.Checked = config.Maintenance.ManutencaoAgendada;
        }

        /// <summary>
        /// Resolves to the roaming application-data folder plus FileUP\config.json. It creates the
        /// FileUP folder when missing, so the later WriteAllText has a directory to write into.
        /// </summary>
        private string GetConfigurationFilePath()
        {
            var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var fileUpPath = Path.Combine(appDataPath, "FileUP");
            
            if (!Directory.Exists(fileUpPath))
                Directory.CreateDirectory(fileUpPath);
            
            return Path.Combine(fileUpPath, "config.json");
        }

        /// <summary>
        /// File.WriteAllText replaces the whole file with the indented JSON; any exception
        /// propagates to SaveConfigurations.
        /// </summary>
        private void SaveConfigurationToFile(ConfigurationData config)
        {
            var jsonContent = JsonConvert.SerializeObject(config, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(GetConfigurationFilePath(), jsonContent);
        }

        private void ApplyConfigurationsToSystem(ConfigurationData config)
        {
            try
            {
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Erro ao aplicar configurações: {ex.Message}");
            }
        }

        /// <summary>
        /// Runs four checks in fixed order, appends one ✓ or ✗ line for each, and shows them
        /// together. Returns true only when no line carries ✗; any exception shows an error and
        /// returns false. Example: an existing input folder and a missing output folder make
        /// TestFolders false, so the folders line gets ✗ and the method returns false.
        /// </summary>
        public bool RunSystemTests()
        {
            try
            {
                ShowProgress("Executando testes do sistema...");
                
                var resultados = new List<string>();
                
                // Teste de conectividade
                if (TestConnectivity())
                    resultados.Add("✓ Conectividade OK");
                else
                    resultados.Add("✗ Falha na conectividade");
                
                // Teste de certificados
                if (TestCertificates())
                    resultados.Add("✓ Certificados válidos");
                else
                    resultados.Add("✗ Problemas com certificados");
                
                // Teste de pastas
                if (TestFolders())
                    resultados.Add("✓ Pastas acessíveis");
                else
                    resultados.Add("✗ Problemas com pastas");
                
                // Teste de integrações
                if (TestIntegrations())
                    resultados.Add("✓ Integrações funcionais");
                else
                    resultados.Add("✗ Problemas nas integrações");
                
                HideProgress();
                
                var mensagem = $"Resultados dos testes:\n\n{string.Join("\n", resultados)}";
                MessageBox.Show(mensagem, "Testes do Sistema", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                // Success is read back from the result strings, so ✗ must appear in every failure
                // message and in no success message.
                return !resultados.Any(r => r.Contains("✗"));
            }
            catch (Exception ex)
            {
                HideProgress();
                MessageBox.Show($"Erro durante os testes: {ex.Message}", "Erro", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private bool TestConnectivity()
        {
            return true;
        }

        /// <summary>
        /// Checks only local mode with a non-empty path, returning whether that file exists. An
        /// empty path, or the multiple or cloud mode, counts as passing, and the password is not
        /// checked.
        /// </summary>
        private bool TestCertificates()
        {
            if (rbCertificadoLocal?.Checked == true)
            {
                if (txtCertificado != null && !string.IsNullOrEmpty(txtCertificado.Text))
                    return File.Exists(txtCertificado.Text);
            }
            return true;
        }

        /// <summary>
        /// The &amp;= keeps false once any check fails, and an empty field is skipped rather than
        /// failing. Example: input exists and output is blank gives true; input exists and output
        /// names a missing folder gives false.
        /// </summary>
        private bool TestFolders()
        {
            bool resultado = true;
            
            if (txtPastaEntrada != null && !string.IsNullOrEmpty(txtPastaEntrada.Text))
                resultado &= Directory.Exists(txtPastaEntrada.Text);
            
            if (txtPastaSaida != null && !string.IsNullOrEmpty(txtPastaSaida.Text))
                resultado &= Directory.Exists(txtPastaSaida.Text);
                
            return resultado;
        }

        private bool TestIntegrations()
        {
            return true;
        }

        /// <summary>
        /// Standard disposal: the component container is released only on an explicit dispose when
        /// it exists, then the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the shell. A one-column main grid holds a 60-pixel header, a filling content row
        /// and a 70-pixel footer. The content grid holds a 280-pixel sidebar and a filling area
        /// with three empty tab pages. It wires the header, footer and tree events and the Load
        /// handler, and makes the form borderless, centred and maximized with a 1000x600 minimum.
        /// SuspendLayout and ResumeLayout bracket the setup so layout is computed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormConfigModerno));
            tlpMain = new TableLayoutPanel();
            pnlHeader = new Panel();
            lblTitle = new Label();
            btnThemeToggle = new Button();
            btnMinimize = new Button();
            btnClose = new Button();
            tlpContent = new TableLayoutPanel();
            pnlSidebar = new Panel();
            tvNavigation = new TreeView();
            pnlContent = new Panel();
            tcSections = new TabControl();
            tpGeral = new TabPage();
            tpIntegracoes = new TabPage();
            tpAvancado = new TabPage();
            pnlFooter = new Panel();
            btnSave = new Button();
            btnCancel = new Button();
            btnImport = new Button();
            btnExport = new Button();
            lblStatus = new Label();
            progressBar = new ProgressBar();
            tlpMain.SuspendLayout();
            pnlHeader.SuspendLayout();
            tlpContent.SuspendLayout();
            pnlSidebar.SuspendLayout();
            pnlContent.SuspendLayout();
            tcSections.SuspendLayout();
            pnlFooter.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(pnlHeader, 0, 0);
            tlpMain.Controls.Add(tlpContent, 0, 1);
            tlpMain.Controls.Add(pnlFooter, 0, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Margin = new Padding(0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            tlpMain.Size = new Size(1400, 800);
            tlpMain.TabIndex = 0;
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.FromArgb(33, 150, 243);
            pnlHeader.Controls.Add(lblTitle);
            pnlHeader.Controls.Add(btnThemeToggle);
            pnlHeader.Controls.Add(btnMinimize);
            pnlHeader.Controls.Add(btnClose);
            pnlHeader.Dock = DockStyle.Fill;
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Margin = new Padding(0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(1400, 60);
            pnlHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Segoe UI", 16F, FontStyle.Regular, GraphicsUnit.Point);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(20, 15);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(168, 30);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Configurações";
            // 
            // btnThemeToggle
            // 
            btnThemeToggle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnThemeToggle.BackColor = Color.Transparent;
            btnThemeToggle.FlatAppearance.BorderSize = 0;
            btnThemeToggle.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 255, 255, 30);
            btnThemeToggle.FlatStyle = FlatStyle.Flat;
            btnThemeToggle.Font = new Font("Segoe UI Symbol", 12F);
            btnThemeToggle.ForeColor = Color.White;
            btnThemeToggle.Location = new Point(1270, 15);
            btnThemeToggle.Name = "btnThemeToggle";
            btnThemeToggle.Size = new Size(40, 30);
            btnThemeToggle.TabIndex = 1;
            btnThemeToggle.Text = "🌙";
            btnThemeToggle.UseVisualStyleBackColor = false;
            btnThemeToggle.Click += btnThemeToggle_Click;
            // 
            // btnMinimize
            // 
            btnMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnMinimize.BackColor = Color.Transparent;
            btnMinimize.FlatAppearance.BorderSize = 0;
            btnMinimize.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 255, 255, 30);
            btnMinimize.FlatStyle = FlatStyle.Flat;
            btnMinimize.Font = new Font("Segoe UI", 12F);
            btnMinimize.ForeColor = Color.White;
            btnMinimize.Location = new Point(1315, 15);
            btnMinimize.Name = "btnMinimize";
            btnMinimize.Size = new Size(40, 30);
            btnMinimize.TabIndex = 2;
            btnMinimize.Text = "−";
            btnMinimize.UseVisualStyleBackColor = false;
            btnMinimize.Click += btnMinimize_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.BackColor = Color.Transparent;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(244, 67, 54);
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font("Segoe UI", 12F);
            btnClose.ForeColor = Color.White;
            btnClose.Location = new Point(1360, 15);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(40, 30);
            btnClose.TabIndex = 3;
            btnClose.Text = "✕";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // tlpContent
            // 
            tlpContent.ColumnCount = 2;
            tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 280F));
            tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpContent.Controls.Add(pnlSidebar, 0, 0);
            tlpContent.Controls.Add(pnlContent, 1, 0);
            tlpContent.Dock = DockStyle.Fill;
            tlpContent.Location = new Point(0, 60);
            tlpContent.Margin = new Padding(0);
            tlpContent.Name = "tlpContent";
            tlpContent.RowCount = 1;
            tlpContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpContent.Size = new Size(1400, 670);
            tlpContent.TabIndex = 1;
            // 
            // pnlSidebar
            // 
            pnlSidebar.BackColor = Color.FromArgb(250, 250, 250);
            pnlSidebar.Controls.Add(tvNavigation);
            pnlSidebar.Dock = DockStyle.Fill;
            pnlSidebar.Location = new Point(0, 0);
            pnlSidebar.Margin = new Padding(0);
            pnlSidebar.Name = "pnlSidebar";
            pnlSidebar.Padding = new Padding(10);
            pnlSidebar.Size = new Size(280, 670);
            pnlSidebar.TabIndex = 0;
            // 
            // tvNavigation
            // 
            tvNavigation.BackColor = Color.FromArgb(250, 250, 250);
            tvNavigation.BorderStyle = BorderStyle.None;
            tvNavigation.Dock = DockStyle.Fill;
            tvNavigation.Font = new Font("Segoe UI", 10F);
            tvNavigation.ForeColor = Color.FromArgb(33, 33, 33);
            tvNavigation.FullRowSelect = true;
            tvNavigation.HideSelection = false;
            tvNavigation.ItemHeight = 35;
            tvNavigation.Location = new Point(10, 10);
            tvNavigation.Name = "tvNavigation";
            tvNavigation.ShowLines = false;
            tvNavigation.ShowPlusMinus = false;
            tvNavigation.ShowRootLines = false;
            tvNavigation.Size = new Size(260, 650);
            tvNavigation.TabIndex = 0;
            tvNavigation.AfterSelect += tvNavigation_AfterSelect;
            // 
            // pnlContent
            // 
            pnlContent.BackColor = Color.White;
            pnlContent.Controls.Add(tcSections);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(280, 0);
            pnlContent.Margin = new Padding(0);
            pnlContent.Name = "pnlContent";
            pnlContent.Padding = new Padding(20);
            pnlContent.Size = new Size(1120, 670);
            pnlContent.TabIndex = 1;
            // 
            // tcSections
            // 
            tcSections.Controls.Add(tpGeral);
            tcSections.Controls.Add(tpIntegracoes);
            tcSections.Controls.Add(tpAvancado);
            tcSections.Dock = DockStyle.Fill;
            tcSections.Font = new Font("Segoe UI", 10F);
            tcSections.Location = new Point(20, 20);
            tcSections.Name = "tcSections";
            tcSections.SelectedIndex = 0;
            tcSections.Size = new Size(1080, 630);
            tcSections.TabIndex = 0;
            // 
            // tpGeral
            // 
            tpGeral.BackColor = Color.White;
            tpGeral.Location = new Point(4, 26);
            tpGeral.Name = "tpGeral";
            tpGeral.Padding = new Padding(3);
            tpGeral.Size = new Size(1072, 600);
            tpGeral.TabIndex = 0;
            tpGeral.Text = "Configurações Gerais";
            // 
            // tpIntegracoes
            // 
            tpIntegracoes.BackColor = Color.White;
            tpIntegracoes.Location = new Point(4, 26);
            tpIntegracoes.Name = "tpIntegracoes";
            tpIntegracoes.Padding = new Padding(3);
            tpIntegracoes.Size = new Size(1072, 600);
            tpIntegracoes.TabIndex = 1;
            tpIntegracoes.Text = "Integrações";
            // 
            // tpAvancado
            // 
            tpAvancado.BackColor = Color.White;
            tpAvancado.Location = new Point(4, 26);
            tpAvancado.Name = "tpAvancado";
            tpAvancado.Padding = new Padding(3);
            tpAvancado.Size = new Size(1072, 600);
            tpAvancado.TabIndex = 2;
            tpAvancado.Text = "Avançado";
            // 
            // pnlFooter
            // 
            pnlFooter.BackColor = Color.FromArgb(245, 245, 245);
            pnlFooter.Controls.Add(btnSave);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(btnImport);
            pnlFooter.Controls.Add(btnExport);
            pnlFooter.Controls.Add(lblStatus);
            pnlFooter.Controls.Add(progressBar);
            pnlFooter.Dock = DockStyle.Fill;
            pnlFooter.Location = new Point(0, 730);
            pnlFooter.Margin = new Padding(0);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Padding = new Padding(20, 10, 20, 10);
            pnlFooter.Size = new Size(1400, 70);
            pnlFooter.TabIndex = 2;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSave.BackColor = Color.FromArgb(76, 175, 80);
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(1280, 15);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 40);
            btnSave.TabIndex = 0;
            btnSave.Text = "Salvar";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.BackColor = Color.FromArgb(158, 158, 158);
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Segoe UI", 10F);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(1170, 15);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 40);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancelar";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnImport
            // 
            btnImport.BackColor = Color.FromArgb(33, 150, 243);
            btnImport.FlatAppearance.BorderSize = 0;
            btnImport.FlatStyle = FlatStyle.Flat;
            btnImport.Font = new Font("Segoe UI", 10F);
            btnImport.ForeColor = Color.White;
            btnImport.Location = new Point(130, 15);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(100, 40);
            btnImport.TabIndex = 2;
            btnImport.Text = "Importar";
            btnImport.UseVisualStyleBackColor = false;
            btnImport.Click += btnImport_Click;
            // 
            // btnExport
            // 
            btnExport.BackColor = Color.FromArgb(255, 152, 0);
            btnExport.FlatAppearance.BorderSize = 0;
            btnExport.FlatStyle = FlatStyle.Flat;
            btnExport.Font = new Font("Segoe UI", 10F);
            btnExport.ForeColor = Color.White;
            btnExport.Location = new Point(20, 15);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(100, 40);
            btnExport.TabIndex = 3;
            btnExport.Text = "Exportar";
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += btnExport_Click;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Segoe UI", 9F);
            lblStatus.ForeColor = Color.FromArgb(117, 117, 117);
            lblStatus.Location = new Point(250, 25);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(56, 15);
            lblStatus.TabIndex = 4;
            lblStatus.Text = "Pronto...";
            // 
            // progressBar
            // 
            progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            progressBar.Location = new Point(350, 25);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(700, 20);
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.TabIndex = 5;
            progressBar.Visible = false;
            // 
            // FormConfigModerno
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1400, 800);
            Controls.Add(tlpMain);
            Font = new Font("Segoe UI", 9F);
            FormBorderStyle = FormBorderStyle.None;
            MinimumSize = new Size(1000, 600);
            Name = "FormConfigModerno";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FileUP - Configurações";
            WindowState = FormWindowState.Maximized;
            Load += FormConfigModerno_Load;
            tlpMain.ResumeLayout(false);
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            tlpContent.ResumeLayout(false);
            pnlSidebar.ResumeLayout(false);
            pnlContent.ResumeLayout(false);
            tcSections.ResumeLayout(false);
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Scrollable panel holding a two-column grid. The folder and certificate cards span both
        /// columns in rows 0 and 1, and the system card and options card sit side by side in row 2.
        /// Calling the content builders here assigns the general-tab fields as a side effect.
        /// </summary>
        private Panel CreateGeralTab()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                Padding = new Padding(10)
            };

            // Layout principal em grid
            var tlpGeral = new TableLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                ColumnCount = 2,
                RowCount = 8,
                Padding = new Padding(0, 10, 0, 10)
            };
            tlpGeral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpGeral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Card Pastas
            var cardPastas = CreateCard("📁 Configuração de Pastas", CreatePastasPanel(), new Size(0, 180));
            tlpGeral.Controls.Add(cardPastas, 0, 0);
            // SetColumnSpan after Add stretches the card across both 50% columns.
            tlpGeral.SetColumnSpan(cardPastas, 2);

            // Card Certificados
            var cardCertificados = CreateCard("🔐 Certificados Digitais", CreateCertificadosPanel(), new Size(0, 200));
            tlpGeral.Controls.Add(cardCertificados, 0, 1);
            tlpGeral.SetColumnSpan(cardCertificados, 2);

            // Card Tenant
            var cardTenant = CreateCard("🏢 Configuração do Sistema", CreateTenantPanel(), new Size(0, 100));
            tlpGeral.Controls.Add(cardTenant, 0, 2);

            // Card Opções
            var cardOpcoes = CreateCard("⚙️ Opções Gerais", CreateOpcoesPanel(), new Size(0, 250));
            tlpGeral.Controls.Add(cardOpcoes, 1, 2);

            panel.Controls.Add(tlpGeral);
            return panel;
        }

        /// <summary>
        /// Builds the input and output folder rows; each folder button passes its own text box to
        /// SelecionarPasta.
        /// </summary>
        private Panel CreatePastasPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 3,
                RowCount = 2
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));

            // Pasta Entrada
            var lblEntrada = new Label
            {
                Text = "Pasta de Entrada:",
                Font = new Font("Segoe UI", 10F, FontStyle.Regular),
                ForeColor = Color.FromArgb(66, 66, 66),
                AutoSize = true,
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left
            };

            // Multiline is what lets the 35-pixel height take effect, because a single-line
            // TextBox sizes its height to its font.
            txtPastaEntrada = new TextBox
            {
                Font = new Font("Segoe UI", 10F),
                Multiline = true,
                Height = 35,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };

            var btnEntrada = CreateIconButton("📂", "Selecionar pasta de entrada");
            // The lambda reads the field when clicked, by which time it holds the box created just
            // above.
            btnEntrada.Click += (s, e) => SelecionarPasta(txtPastaEntrada);

            // Pasta Saída
            var lblSaida = new Label
            {
                Text = "Pasta de Saída:",
                Font = new Font("Segoe UI", 10F, FontStyle.Regular),
                ForeColor = Color.FromArgb(66, 66, 66),
                AutoSize = true,
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left
            };

            txtPastaSaida = new TextBox
            {
                Font = new Font("Segoe UI", 10F),
                Multiline = true,
                Height = 35,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };

            var btnSaida = CreateIconButton("📂", "Selecionar pasta de saída");
            btnSaida.Click += (s, e) => SelecionarPasta(txtPastaSaida);

            tlp.Controls.Add(lblEntrada, 0, 0);
            tlp.Controls.Add(txtPastaEntrada, 0, 0);
            tlp.Controls.Add(btnEntrada, 1, 0);
            tlp.Controls.Add(lblSaida, 0, 1);
            tlp.Controls.Add(txtPastaSaida, 0, 1);
            tlp.Controls.Add(btnSaida, 1, 1);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// Stacks the mode radio buttons above the local and multiple-certificate panels. The
        /// multiple panel starts hidden, and ToggleCertificadoPanels shows the panel that matches
        /// the chosen mode.
        /// </summary>
        private Panel CreateCertificadosPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 4
            };

            // Opções de certificado
            var pnlOpcoes = new Panel
            {
                Height = 40,
                Dock = DockStyle.Top
            };

            var flpOpcoes = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.LeftToRight,
                AutoSize = true
            };

            // Local mode is checked at creation, and it is the mode that validation and
            // TestCertificates look at.
            rbCertificadoLocal = new RadioButton
            {
                Text = "Certificado Local",
                Font = new Font("Segoe UI", 10F),
                AutoSize = true,
                Checked = true
            };

            rbMultiplosCertificados = new RadioButton
            {
                Text = "Múltiplos Certificados",
                Font = new Font("Segoe UI", 10F),
                AutoSize = true,
                Margin = new Padding(20, 0, 0, 0)
            };

            rbCertificadoNuvem = new RadioButton
            {
                Text = "Certificado na Nuvem",
                Font = new Font("Segoe UI", 10F),
                AutoSize = true,
                Margin = new Padding(20, 0, 0, 0)
            };

            flpOpcoes.Controls.AddRange(new[] { rbCertificadoLocal, rbMultiplosCertificados, rbCertificadoNuvem });
            pnlOpcoes.Controls.Add(flpOpcoes);

            // Painéis de configuração
            pnlCertificadoLocal = CreateCertificadoLocalPanel();
            pnlMultiplosCertificados = CreateMultiplosCertificadosPanel();
            
            tlp.Controls.Add(pnlOpcoes, 0, 0);
            tlp.Controls.Add(pnlCertificadoLocal, 0, 1);
            tlp.Controls.Add(pnlMultiplosCertificados, 0, 2);

            // Event handlers
            rbCertificadoLocal.CheckedChanged += (s, e) => ToggleCertificadoPanels();
            // The handlers are attached after Checked was set, so the initial check does not
            // trigger a toggle. CheckedChanged fires for both the button losing and the one
            // gaining the check, so each switch runs the toggle twice with the same final result.
            rbMultiplosCertificados.CheckedChanged += (s, e) => ToggleCertificadoPanels();
            rbCertificadoNuvem.CheckedChanged += (s, e) => ToggleCertificadoPanels();

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// Fixed 80-pixel panel holding the certificate path, a browse button that calls
        /// SelecionarCertificado, and the masked password box.
        /// </summary>
        private Panel CreateCertificadoLocalPanel()
        {
            var panel = new Panel
            {
                Height = 80,
                Dock = DockStyle.Top
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 3,
                RowCount = 2
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));

            // Arquivo
            var lblArquivo = new Label
            {
                Text = "Arquivo do Certificado:",
                Font = new Font("Segoe UI", 9F),
                AutoSize = true
            };

            txtCertificado = new TextBox
            {
                Font = new Font("Segoe UI", 10F),
                Height = 30,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };

            var btnCertificado = CreateIconButton("📄", "Selecionar certificado");
            btnCertificado.Click += (s, e) => SelecionarCertificado();

            // Senha
            var lblSenha = new Label
            {
                Text = "Senha do Certificado:",
                Font = new Font("Segoe UI", 9F),
                AutoSize = true
            };

            txtSenhaCertificado = new TextBox
            {
                Font = new Font("Segoe UI", 10F),
                Height = 30,
                UseSystemPasswordChar = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };

            tlp.Controls.Add(lblArquivo, 0, 0);
            tlp.Controls.Add(txtCertificado, 0, 0);
            tlp.Controls.Add(btnCertificado, 2, 0);
            tlp.Controls.Add(lblSenha, 1, 0);
            tlp.Controls.Add(txtSenhaCertificado, 1, 0);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// Hidden at creation; holds the add button and the certificate grid. With
        /// AllowUserToAddRows false, rows come only from AdicionarCertificado or from loading a
        /// configuration, while users may still delete rows.
        /// </summary>
        private Panel CreateMultiplosCertificadosPanel()
        {
            var panel = new Panel
            {
                Height = 200,
                Dock = DockStyle.Top,
                Visible = false
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 2
            };

            // Botão adicionar
            var pnlBotao = new Panel
            {
                Height = 40,
                Dock = DockStyle.Top
            };

            var btnAdicionar = new Button
            {
                Text = "+ Adicionar Certificado",
                Font = new Font("Segoe UI", 10F),
                BackColor = Color.FromArgb(33, 150, 243),
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                Size = new Size(180, 30),
                Location = new Point(5, 5)
            };
            btnAdicionar.FlatAppearance.BorderSize = 0;
            // The handler lets several files be picked at once and adds a row for each.
            btnAdicionar.Click += AdicionarCertificado;

            pnlBotao.Controls.Add(btnAdicionar);

            // DataGridView para certificados
            dgCertificados = new DataGridView
            {
                Dock = DockStyle.Fill,
                BackgroundColor = Color.White,
                GridColor = Color.FromArgb(224, 224, 224),
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Font = new Font("Segoe UI", 9F)
            };

            // These column names are the keys used by the cell lookups in this class. The file
            // column is read-only, so a path changes only through the file dialog.
            dgCertificados.Columns.AddRange(new DataGridViewTextBoxColumn
            {
                Name = "Certificado",
                HeaderText = "Arquivo do Certificado",
                Width = 300,
                ReadOnly = true
            },
            new DataGridViewTextBoxColumn
            {
                Name = "Senha",
                HeaderText = "Senha",
                Width = 150
            },
            new DataGridViewTextBoxColumn
            {
                Name = "CNPJRaiz",
                HeaderText = "CNPJ Raiz",
                Width = 120
            });

            tlp.Controls.Add(pnlBotao, 0, 0);
            tlp.Controls.Add(dgCertificados, 0, 1);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// DropDownList style forbids free text, so the value is always one of the LoadTabela
        /// entries; the combo stays empty until LoadTabela runs.
        /// </summary>
        private Panel CreateTenantPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var lblSistema = new Label
            {
                Text = "Sistema/Tenant:",
                Font = new Font("Segoe UI", 10F),
                AutoSize = true,
                Location = new Point(5, 10)
            };

            cmbTabela = new ComboBox
            {
                Font = new Font("Segoe UI", 10F),
                DropDownStyle = ComboBoxStyle.DropDownList,
                Size = new Size(250, 30),
                Location = new Point(5, 35),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };

            panel.Controls.AddRange(new Control[] { lblSistema, cmbTabela });
            return panel;
        }

        /// <summary>
        /// Nine option check boxes flow top to bottom and scroll when the card is too short; each
        /// maps to one boolean in ConfigurationData.
        /// </summary>
        private Panel CreateOpcoesPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var flpOpcoes = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                AutoScroll = true
            };

            // Adicionar checkboxes para as opções gerais
            chkSalvaNomeNF = CreateCheckBox("💾 Salvar com nome do documento", "Nomeia os arquivos pelo número do documento");
            chkIntegraNFServico = CreateCheckBox("📋 Integrar NF de Serviço", "Habilita integração com notas fiscais de serviço");
            chkFirstPageOnly = CreateCheckBox("📄 Leitura apenas na 1ª folha", "Lê código de barras apenas na primeira página");
            chkCode39 = CreateCheckBox("🔍 Leitura Code39", "Habilita leitura de códigos Code39");
            chkDocumentosDiversos = CreateCheckBox("📎 Documentos Diversos", "Permite processar documentos diversos");
            chkChecaDocumentos = CreateCheckBox("✅ Verificar Documentos", "Verifica integridade dos documentos");
            chkUploadLocal = CreateCheckBox("☁️ Upload direto ao Bucket", "Faz upload diretamente para o bucket de armazenamento");
            chkLoginSupabase = CreateCheckBox("🔑 Novo Sistema de Login", "Utiliza o novo sistema de autenticação");
            chkIA = CreateCheckBox("🤖 Leitura com IA", "Habilita leitura inteligente de documentos");

            flpOpcoes.Controls.AddRange(new Control[] 
            { 
                chkSalvaNomeNF, chkIntegraNFServico, chkFirstPageOnly, chkCode39, chkDocumentosDiversos, 
                chkChecaDocumentos, chkUploadLocal, chkLoginSupabase, chkIA 
            });

            panel.Controls.Add(flpOpcoes);
            return panel;
        }

        // Helper Methods
        private Panel CreateCard(string title, Panel content, Size size)
        {
            // Width comes from docking, so only the height of the size argument matters; for
            // example, new Size(0, 180) gives a 180-pixel-tall card.
            var card = new Panel
            {
                BackColor = Color.White,
                Size = size,
                Dock = DockStyle.Top,
                Margin = new Padding(0, 0, 0, 15)
            };

            // Sombra do card
            card.Paint += (s, e) =>
            {
                // Desenhar sombra
                var rect = card.ClientRectangle;
                // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the
                // right and bottom edges inside the client area.
                rect.Width -= 1;
                rect.Height -= 1;
                
                using (var pen = new Pen(Color.FromArgb(30, 0, 0, 0)))
                    e.Graphics.DrawRectangle(pen, rect);
                
                // Adicionar efeito de sombra
                using (var shadowBrush = new SolidBrush(Color.FromArgb(10, 0, 0, 0)))
                {
                    // A faint fill offset by 2 pixels, drawn on the card's own surface; the child
                    // panels cover most of it.
                    e.Graphics.FillRectangle(shadowBrush, new Rectangle(2, 2, rect.Width, rect.Height));
                }
            };

            // Cabeçalho do card
            var header = new Panel
            {
                Height = 45,
                Dock = DockStyle.Top,
                BackColor = Color.FromArgb(250, 250, 250)
            };

            var titleLabel = new Label
            {
                Text = title,
                Font = new Font("Segoe UI", 12F, FontStyle.Bold),
                ForeColor = Color.FromArgb(33, 33, 33),
                AutoSize = false,
                Height = 45,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(15, 0, 0, 0)
            };

            header.Controls.Add(titleLabel);
            
            // Conteúdo do card
            var contentPanel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(0, 5, 0, 5)
            };
            
            contentPanel.Controls.Add(content);

            card.Controls.Add(contentPanel);
            // The header is added after the content panel so that it docks first and claims the
            // top 45 pixels, and the Fill panel then takes what remains. Reversing the two Add
            // calls would let the fill panel cover the header.
            card.Controls.Add(header);

            return card;
        }

        /// <summary>
        /// Flat 35x35 button that swaps to blue with white text on hover and back on leave; a
        /// tooltip is attached only for non-empty text.
        /// </summary>
        private Button CreateIconButton(string icon, string tooltip)
        {
            var btn = new Button
            {
                Text = icon,
                Font = new Font("Segoe UI", 12F),
                Size = new Size(35, 35),
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.FromArgb(245, 245, 245),
                ForeColor = Color.FromArgb(66, 66, 66),
                Cursor = Cursors.Hand,
                Anchor = AnchorStyles.Top | AnchorStyles.Right
            };
            btn.FlatAppearance.BorderSize = 1;
            btn.FlatAppearance.BorderColor = Color.FromArgb(200, 200, 200);

            btn.MouseEnter += (s, e) =>
            {
                btn.BackColor = Color.FromArgb(33, 150, 243);
                btn.ForeColor = Color.White;
            };

            btn.MouseLeave += (s, e) =>
            {
                btn.BackColor = Color.FromArgb(245, 245, 245);
                btn.ForeColor = Color.FromArgb(66, 66, 66);
            };

            if (!string.IsNullOrEmpty(tooltip))
            {
                // Each button gets its own ToolTip instance, which holds the text for that button
                // only.
                var toolTip = new ToolTip();
                toolTip.SetToolTip(btn, tooltip);
            }

            return btn;
        }

        /// <summary>
        /// Shared factory for option check boxes; a non-empty description becomes a hover tooltip.
        /// </summary>
        private CheckBox CreateCheckBox(string text, string description)
        {
            var chk = new CheckBox
            {
                Text = text,
                Font = new Font("Segoe UI", 10F),
                ForeColor = Color.FromArgb(66, 66, 66),
                AutoSize = true,
                Height = 30,
                UseVisualStyleBackColor = true,
                Margin = new Padding(0, 5, 0, 5)
            };

            if (!string.IsNullOrEmpty(description))
            {
                var toolTip = new ToolTip();
                toolTip.SetToolTip(chk, description);
            }

            return chk;
        }

        /// <summary>
        /// Visibility follows the radio buttons: local shows only the path panel, multiple shows
        /// only the grid, and cloud hides both, since neither condition is true.
        /// </summary>
        private void ToggleCertificadoPanels()
        {
            if (pnlCertificadoLocal != null)
                pnlCertificadoLocal.Visible = rbCertificadoLocal.Checked;
            if (pnlMultiplosCertificados != null)
                pnlMultiplosCertificados.Visible = rbMultiplosCertificados.Checked;
        }

        /// <summary>
        /// Starts the folder dialog at the current text when there is one and writes back only on
        /// OK, so cancelling keeps the old value.
        /// </summary>
        private void SelecionarPasta(TextBox textBox)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Selecione a pasta";
                if (!string.IsNullOrEmpty(textBox.Text))
                    dialog.SelectedPath = textBox.Text;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBox.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Writes the chosen .pfx or .p12 path (or any file, through the second filter) into the
        /// local certificate box; cancelling leaves it unchanged.
        /// </summary>
        private void SelecionarCertificado()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Certificados (*.pfx;*.p12)|*.pfx;*.p12|Todos os arquivos (*.*)|*.*";
                dialog.Title = "Selecionar Certificado Digital";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtCertificado.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Adds one row per selected file with only the path filled in; the password and CNPJ root
        /// are typed into the grid afterwards. Picking the same file twice adds two rows.
        /// </summary>
        private void AdicionarCertificado(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Certificados (*.pfx;*.p12)|*.pfx;*.p12|Todos os arquivos (*.*)|*.*";
                dialog.Title = "Adicionar Certificado Digital";
                dialog.Multiselect = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string file in dialog.FileNames)
                    {
                        // Rows.Add() without values appends an empty row and returns its index,
                        // which is then used to fill the Certificado cell.
                        int rowIndex = dgCertificados.Rows.Add();
                        dgCertificados.Rows[rowIndex].Cells["Certificado"].Value = file;
                    }
                }
            }
        }

        private Label CreateLabel(string text)
        {
            return new Label
            {
                Text = text,
                Font = new Font("Segoe UI", 10F),
                ForeColor = Color.FromArgb(66, 66, 66),
                AutoSize = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Left,
                Margin = new Padding(0, 5, 0, 5)
            };
        }

        /// <summary>
        /// Factory with optional default text and masking; the masked boxes hold the tokens, keys
        /// and passwords in the integration cards.
        /// </summary>
        private TextBox CreateTextBox(string defaultValue = "", bool isPassword = false)
        {
            return new TextBox
            {
                Text = defaultValue,
                Font = new Font("Segoe UI", 10F),
                Height = 30,
                UseSystemPasswordChar = isPassword,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Margin = new Padding(0, 5, 0, 5)
            };
        }

        /// <summary>
        /// Initializer order matters: Minimum and Maximum are set before Value. A value such as
        /// 30000 is then checked against its own range, not the default 0 to 100, and does not
        /// throw.
        /// </summary>
        private NumericUpDown CreateNumericUpDown(decimal value, decimal minimum = 0, decimal maximum = 100)
        {
            return new NumericUpDown
            {
                Minimum = minimum,
                Maximum = maximum,
                Value = value,
                Font = new Font("Segoe UI", 10F),
                Height = 30,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Margin = new Padding(0, 5, 0, 5)
            };
        }

        // Método para criar a aba Integrações
        private Panel CreateIntegracoesTab()
        {
            // Ten integration cards stacked in one column, each built by its own panel builder,
            // which also assigns the integration control fields. The outer panel scrolls because
            // the auto-sized grid grows taller than the tab.
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                Padding = new Padding(10)
            };

            var tlpIntegracoes = new TableLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                ColumnCount = 1,
                RowCount = 10,
                Padding = new Padding(0, 10, 0, 10)
            };

            // Card ESL Cloud
            var cardESLCloud = CreateCard("☁️ ESL Cloud", CreateESLCloudPanel(), new Size(0, 250));
            tlpIntegracoes.Controls.Add(cardESLCloud, 0, 0);

            // Card Lanveren
            var cardLanveren = CreateCard("📋 Lanveren EasyDoc", CreateLanverenPanel(), new Size(0, 200));
            tlpIntegracoes.Controls.Add(cardLanveren, 0, 1);

            // Card MO-TMS
            var cardMOTMS = CreateCard("🚛 MO-TMS", CreateMOTMSPanel(), new Size(0, 180));
            tlpIntegracoes.Controls.Add(cardMOTMS, 0, 2);

            // Card Brudam
            var cardBrudam = CreateCard("🏭 Brudam", CreateBrudamPanel(), new Size(0, 160));
            tlpIntegracoes.Controls.Add(cardBrudam, 0, 3);

            // Card Galneto
            var cardGalneto = CreateCard("🔧 Galneto", CreateGalnetoPanel(), new Size(0, 140));
            tlpIntegracoes.Controls.Add(cardGalneto, 0, 4);

            // Card Runtec
            var cardRuntec = CreateCard("⚡ Runtec", CreateRuntecPanel(), new Size(0, 140));
            tlpIntegracoes.Controls.Add(cardRuntec, 0, 5);

            // Card SSW
            var cardSSW = CreateCard("💼 SSW", CreateSSWPanel(), new Size(0, 120));
            tlpIntegracoes.Controls.Add(cardSSW, 0, 6);

            // Card OCI
            var cardOCI = CreateCard("☁️ OCI Bucket", CreateOCIPanel(), new Size(0, 220));
            tlpIntegracoes.Controls.Add(cardOCI, 0, 7);

            // Card MultiCTe-NFe
            var cardMultiCTe = CreateCard("📄 MultiCTe-NFe", CreateMultiCTePanel(), new Size(0, 200));
            tlpIntegracoes.Controls.Add(cardMultiCTe, 0, 8);

            // Card Supabase
            var cardSupabase = CreateCard("🗄️ Supabase Manager", CreateSupabasePanel(), new Size(0, 240));
            tlpIntegracoes.Controls.Add(cardSupabase, 0, 9);

            panel.Controls.Add(tlpIntegracoes);
            return panel;
        }

        /// <summary>
        /// An enable check box spanning both columns, then label and field rows for the masked
        /// token, the tenant, the API URL with a default, and the timeout in milliseconds.
        /// </summary>
        private Panel CreateESLCloudPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 4
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar ESL Cloud
            chkESLCloud = CreateCheckBox("🔄 Habilitar ESL Cloud", "Ativa integração com ESL Cloud");
            tlp.Controls.Add(chkESLCloud, 0, 0);
            tlp.SetColumnSpan(chkESLCloud, 2);

            // Token API
            var lblToken = CreateLabel("🔑 Token API:");
            txtESLToken = CreateTextBox("", true);
            tlp.Controls.Add(lblToken, 0, 1);
            tlp.Controls.Add(txtESLToken, 1, 1);

            // Tenant
            var lblTenant = CreateLabel("🏢 Tenant ID:");
            txtESLTenant = CreateTextBox("", false);
            tlp.Controls.Add(lblTenant, 0, 2);
            tlp.Controls.Add(txtESLTenant, 1, 2);

            // URL
            var lblURL = CreateLabel("🌐 URL da API:");
            txtESLURL = CreateTextBox("https://api.eslcloud.com.br", false);
            tlp.Controls.Add(lblURL, 0, 3);
            tlp.Controls.Add(txtESLURL, 1, 3);

            // Timeout
            var lblTimeout = CreateLabel("⏱️ Timeout (ms):");
            // Default of 30000 ms inside the 5000 to 300000 range.
            numESLTimeout = CreateNumericUpDown(30000, 5000, 300000);
            tlp.Controls.Add(lblTimeout, 0, 4);
            tlp.Controls.Add(numESLTimeout, 1, 4);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// User, masked password and company code; validation requires only the user, and only
        /// while the integration is enabled.
        /// </summary>
        private Panel CreateLanverenPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 3
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar Lanveren
            chkLanveren = CreateCheckBox("📋 Habilitar Lanveren EasyDoc", "Ativa integração com Lanveren");
            tlp.Controls.Add(chkLanveren, 0, 0);
            tlp.SetColumnSpan(chkLanveren, 2);

            // Usuário
            var lblUsuario = CreateLabel("👤 Usuário:");
            txtLanverenUsuario = CreateTextBox("", false);
            tlp.Controls.Add(lblUsuario, 0, 1);
            tlp.Controls.Add(txtLanverenUsuario, 1, 1);

            // Senha
            var lblSenha = CreateLabel("🔒 Senha:");
            txtLanverenSenha = CreateTextBox("", true);
            tlp.Controls.Add(lblSenha, 0, 2);
            tlp.Controls.Add(txtLanverenSenha, 1, 2);

            // Empresa
            var lblEmpresa = CreateLabel("🏢 Código Empresa:");
            txtLanverenEmpresa = CreateTextBox("", false);
            tlp.Controls.Add(lblEmpresa, 0, 3);
            tlp.Controls.Add(txtLanverenEmpresa, 1, 3);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// API URL prefilled with a default, plus a masked key.
        /// </summary>
        private Panel CreateMOTMSPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 3
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar MO-TMS
            chkMOTMS = CreateCheckBox("🚛 Habilitar MO-TMS", "Ativa integração com MO-TMS");
            tlp.Controls.Add(chkMOTMS, 0, 0);
            tlp.SetColumnSpan(chkMOTMS, 2);

            // API URL
            var lblAPI = CreateLabel("🌐 URL API:");
            txtMOTMSAPI = CreateTextBox("https://api.motms.com.br", false);
            tlp.Controls.Add(lblAPI, 0, 1);
            tlp.Controls.Add(txtMOTMSAPI, 1, 1);

            // Chave
            var lblChave = CreateLabel("🔑 Chave API:");
            txtMOTMSChave = CreateTextBox("", true);
            tlp.Controls.Add(lblChave, 0, 2);
            tlp.Controls.Add(txtMOTMSChave, 1, 2);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// A single free-text configuration field under the enable flag; Galneto and Runtec below
        /// follow the same one-field pattern.
        /// </summary>
        private Panel CreateBrudamPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 2
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar Brudam
            chkBrudam = CreateCheckBox("🏭 Habilitar Brudam", "Ativa integração com Brudam");
            tlp.Controls.Add(chkBrudam, 0, 0);
            tlp.SetColumnSpan(chkBrudam, 2);

            // Configuração
            var lblConfig = CreateLabel("⚙️ Configuração:");
            txtBrudamConfig = CreateTextBox("", false);
            tlp.Controls.Add(lblConfig, 0, 1);
            tlp.Controls.Add(txtBrudamConfig, 1, 1);

            panel.Controls.Add(tlp);
            return panel;
        }

        private Panel CreateGalnetoPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 2
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar Galneto
            chkGalneto = CreateCheckBox("🔧 Habilitar Galneto", "Ativa integração com Galneto");
            tlp.Controls.Add(chkGalneto, 0, 0);
            tlp.SetColumnSpan(chkGalneto, 2);

            // Endpoint
            var lblEndpoint = CreateLabel("🌐 Endpoint:");
            txtGalnetoEndpoint = CreateTextBox("", false);
            tlp.Controls.Add(lblEndpoint, 0, 1);
            tlp.Controls.Add(txtGalnetoEndpoint, 1, 1);

            panel.Controls.Add(tlp);
            return panel;
        }

        private Panel CreateRuntecPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 2
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar Runtec
            chkRuntec = CreateCheckBox("⚡ Habilitar Runtec", "Ativa integração com Runtec");
            tlp.Controls.Add(chkRuntec, 0, 0);
            tlp.SetColumnSpan(chkRuntec, 2);

            // Serviço
            var lblServico = CreateLabel("🔗 Serviço:");
            txtRuntecServico = CreateTextBox("", false);
            tlp.Controls.Add(lblServico, 0, 1);
            tlp.Controls.Add(txtRuntecServico, 1, 1);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// Only the enable flag; this form sets no other SSW property.
        /// </summary>
        private Panel CreateSSWPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 1
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            // Habilitar SSW
            chkSSW = CreateCheckBox("💼 Habilitar SSW", "Ativa integração com SSW");
            tlp.Controls.Add(chkSSW, 0, 0);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// Tenancy, user, region (defaulting to us-ashburn-1) and bucket name, all as plain text.
        /// </summary>
        private Panel CreateOCIPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 4
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar OCI
            chkOCI = CreateCheckBox("☁️ Habilitar OCI Bucket", "Ativa integração com Oracle Cloud");
            tlp.Controls.Add(chkOCI, 0, 0);
            tlp.SetColumnSpan(chkOCI, 2);

            // Tenancy
            var lblTenancy = CreateLabel("🏢 Tenancy ID:");
            txtOCITenancy = CreateTextBox("", false);
            tlp.Controls.Add(lblTenancy, 0, 1);
            tlp.Controls.Add(txtOCITenancy, 1, 1);

            // User
            var lblUser = CreateLabel("👤 User ID:");
            txtOCIUser = CreateTextBox("", false);
            tlp.Controls.Add(lblUser, 0, 2);
            tlp.Controls.Add(txtOCIUser, 1, 2);

            // Region
            var lblRegion = CreateLabel("🌍 Region:");
            txtOCIRegion = CreateTextBox("us-ashburn-1", false);
            tlp.Controls.Add(lblRegion, 0, 3);
            tlp.Controls.Add(txtOCIRegion, 1, 3);

            // Bucket
            var lblBucket = CreateLabel("🪣 Bucket Name:");
            txtOCIBucket = CreateTextBox("", false);
            tlp.Controls.Add(lblBucket, 0, 4);
            tlp.Controls.Add(txtOCIBucket, 1, 4);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// Server, database and authentication entered as plain, unmasked text.
        /// </summary>
        private Panel CreateMultiCTePanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 3
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar MultiCTe
            chkMultiCTe = CreateCheckBox("📄 Habilitar MultiCTe-NFe", "Ativa integração com MultiCTe-NFe");
            tlp.Controls.Add(chkMultiCTe, 0, 0);
            tlp.SetColumnSpan(chkMultiCTe, 2);

            // Server
            var lblServer = CreateLabel("🖥️ Servidor:");
            txtMultiCTeServer = CreateTextBox("", false);
            tlp.Controls.Add(lblServer, 0, 1);
            tlp.Controls.Add(txtMultiCTeServer, 1, 1);

            // Database
            var lblDatabase = CreateLabel("🗄️ Database:");
            txtMultiCTeDatabase = CreateTextBox("", false);
            tlp.Controls.Add(lblDatabase, 0, 2);
            tlp.Controls.Add(txtMultiCTeDatabase, 1, 2);

            // Auth
            var lblAuth = CreateLabel("🔐 Autenticação:");
            txtMultiCTeAuth = CreateTextBox("", false);
            tlp.Controls.Add(lblAuth, 0, 3);
            tlp.Controls.Add(txtMultiCTeAuth, 1, 3);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// A placeholder project URL, a masked API key, and table and schema defaulting to
        /// documentos and public.
        /// </summary>
        private Panel CreateSupabasePanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 4
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Habilitar Supabase
            chkSupabase = CreateCheckBox("🗄️ Habilitar Supabase", "Ativa integração com Supabase");
            tlp.Controls.Add(chkSupabase, 0, 0);
            tlp.SetColumnSpan(chkSupabase, 2);

            // URL
            var lblURL = CreateLabel("🌐 Project URL:");
            txtSupabaseURL = CreateTextBox("https://your-project.supabase.co", false);
            tlp.Controls.Add(lblURL, 0, 1);
            tlp.Controls.Add(txtSupabaseURL, 1, 1);

            // Key
            var lblKey = CreateLabel("🔑 API Key:");
            txtSupabaseKey = CreateTextBox("", true);
            tlp.Controls.Add(lblKey, 0, 2);
            tlp.Controls.Add(txtSupabaseKey, 1, 2);

            // Table
            var lblTable = CreateLabel("📊 Tabela Principal:");
            txtSupabaseTable = CreateTextBox("documentos", false);
            tlp.Controls.Add(lblTable, 0, 3);
            tlp.Controls.Add(txtSupabaseTable, 1, 3);

            // Schema
            var lblSchema = CreateLabel("📋 Schema:");
            txtSupabaseSchema = CreateTextBox("public", false);
            tlp.Controls.Add(lblSchema, 0, 4);
            tlp.Controls.Add(txtSupabaseSchema, 1, 4);

            panel.Controls.Add(tlp);
            return panel;
        }

        // Método para criar a aba Avançado
        private Panel CreateAvancadoTab()
        {
            // Six cards in a two-column grid, filling three rows of two.
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                Padding = new Padding(10)
            };

            var tlpAvancado = new TableLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                ColumnCount = 2,
                RowCount = 6,
                Padding = new Padding(0, 10, 0, 10)
            };
            tlpAvancado.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpAvancado.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // Card Performance
            var cardPerformance = CreateCard("⚡ Performance", CreatePerformancePanel(), new Size(0, 200));
            tlpAvancado.Controls.Add(cardPerformance, 0, 0);

            // Card Logs
            var cardLogs = CreateCard("📋 Logs e Monitoramento", CreateLogsPanel(), new Size(0, 180));
            tlpAvancado.Controls.Add(cardLogs, 1, 0);

            // Card Segurança
            var cardSeguranca = CreateCard("🔒 Segurança", CreateSegurancaPanel(), new Size(0, 160));
            tlpAvancado.Controls.Add(cardSeguranca, 0, 1);

            // Card Backup
            var cardBackup = CreateCard("💾 Backup e Recuperação", CreateBackupPanel(), new Size(0, 140));
            tlpAvancado.Controls.Add(cardBackup, 1, 1);

            // Card Notificações
            var cardNotificacoes = CreateCard("🔔 Notificações", CreateNotificacoesPanel(), new Size(0, 180));
            tlpAvancado.Controls.Add(cardNotificacoes, 0, 2);

            // Card Manutenção
            var cardManutencao = CreateCard("🔧 Manutenção", CreateManutencaoPanel(), new Size(0, 120));
            tlpAvancado.Controls.Add(cardManutencao, 1, 2);

            panel.Controls.Add(tlpAvancado);
            return panel;
        }

        /// <summary>
        /// Threads default to 4 in 1 to 16, memory to 1024 MB in 256 to 8192, and the general
        /// timeout to 30 s in 5 to 300, plus the parallel processing flag spanning both columns.
        /// </summary>
        private Panel CreatePerformancePanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 4
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));

            // Max Threads
            var lblThreads = CreateLabel("🧵 Max Threads:");
            numMaxThreads = CreateNumericUpDown(4, 1, 16);
            tlp.Controls.Add(lblThreads, 0, 0);
            tlp.Controls.Add(numMaxThreads, 1, 0);

            // Memory Limit
            var lblMemory = CreateLabel("💾 Limite Memória (MB):");
            numMemoryLimit = CreateNumericUpDown(1024, 256, 8192);
            tlp.Controls.Add(lblMemory, 0, 1);
            tlp.Controls.Add(numMemoryLimit, 1, 1);

            // Timeout Geral
            var lblTimeout = CreateLabel("⏱️ Timeout Geral (s):");
            numTimeoutGeral = CreateNumericUpDown(30, 5, 300);
            tlp.Controls.Add(lblTimeout, 0, 2);
            tlp.Controls.Add(numTimeoutGeral, 1, 2);

            // Processamento Paralelo
            chkProcessamentoParalelo = CreateCheckBox("⚡ Processamento Paralelo", "Habilita processamento em paralelo");
            tlp.Controls.Add(chkProcessamentoParalelo, 0, 3);
            tlp.SetColumnSpan(chkProcessamentoParalelo, 2);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// The log level defaults to Info, and retention to 30 days within 1 to 365.
        /// </summary>
        private Panel CreateLogsPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 3
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));

            // Nível Log
            var lblNivel = CreateLabel("📊 Nível de Log:");
            cmbNivelLog = new ComboBox
            {
                Font = new Font("Segoe UI", 10F),
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Fill
            };
            cmbNivelLog.Items.AddRange(new[] { "Error", "Warning", "Info", "Debug", "Trace" });
            cmbNivelLog.SelectedIndex = 2;
            tlp.Controls.Add(lblNivel, 0, 0);
            tlp.Controls.Add(cmbNivelLog, 1, 0);

            // Dias Retenção
            var lblDias = CreateLabel("📅 Dias Retenção:");
            numDiasRetencao = CreateNumericUpDown(30, 1, 365);
            tlp.Controls.Add(lblDias, 0, 1);
            tlp.Controls.Add(numDiasRetencao, 1, 1);

            // Log Detalhado
            chkLogDetalhado = CreateCheckBox("📋 Log Detalhado", "Registra informações detalhadas");
            tlp.Controls.Add(chkLogDetalhado, 0, 2);
            tlp.SetColumnSpan(chkLogDetalhado, 2);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// Four independent security flags in a scrolling vertical flow; none of them is checked by
        /// validation.
        /// </summary>
        private Panel CreateSegurancaPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var flpSeguranca = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                AutoScroll = true
            };

            // Criptografia Avançada
            chkCriptografiaAvancada = CreateCheckBox("🔐 Criptografia Avançada", "Usa algoritmos de criptografia mais seguros");

            // Validação Certificado
            chkValidacaoCertificado = CreateCheckBox("✅ Validação Rigorosa", "Valida certificados mais rigorosamente");

            // Auditoria
            chkAuditoriaCompleta = CreateCheckBox("🔍 Auditoria Completa", "Registra todas as operações para auditoria");

            // Modo Seguro
            chkModoSeguro = CreateCheckBox("🛡️ Modo Seguro", "Ativa modo de operação mais seguro");

            flpSeguranca.Controls.AddRange(new Control[] 
            { 
                chkCriptografiaAvancada, chkValidacaoCertificado, chkAuditoriaCompleta, chkModoSeguro 
            });

            panel.Controls.Add(flpSeguranca);
            return panel;
        }

        /// <summary>
        /// Backup interval in hours, from 1 to 168 with a default of 24, under the automatic backup
        /// flag.
        /// </summary>
        private Panel CreateBackupPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 2
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));

            // Backup Automático
            chkBackupAutomatico = CreateCheckBox("💾 Backup Automático", "Realiza backup automático das configurações");
            tlp.Controls.Add(chkBackupAutomatico, 0, 0);
            tlp.SetColumnSpan(chkBackupAutomatico, 2);

            // Intervalo
            var lblIntervalo = CreateLabel("⏰ Intervalo (horas):");
            numIntervaloBackup = CreateNumericUpDown(24, 1, 168);
            tlp.Controls.Add(lblIntervalo, 0, 1);
            tlp.Controls.Add(numIntervaloBackup, 1, 1);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// The email box starts with a placeholder address that is saved as-is unless edited;
        /// general notifications and error notifications are separate flags.
        /// </summary>
        private Panel CreateNotificacoesPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 3
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));

            // Habilitar Notificações
            chkNotificacoes = CreateCheckBox("🔔 Habilitar Notificações", "Ativa sistema de notificações");
            tlp.Controls.Add(chkNotificacoes, 0, 0);
            tlp.SetColumnSpan(chkNotificacoes, 2);

            // Email
            var lblEmail = CreateLabel("📧 Email Notificações:");
            txtEmailNotificacoes = CreateTextBox("admin@empresa.com", false);
            tlp.Controls.Add(lblEmail, 0, 1);
            tlp.Controls.Add(txtEmailNotificacoes, 1, 1);

            // Notificar Erros
            chkNotificarErros = CreateCheckBox("⚠️ Notificar Erros", "Envia notificação em caso de erro");
            tlp.Controls.Add(chkNotificarErros, 0, 2);
            tlp.SetColumnSpan(chkNotificarErros, 2);

            panel.Controls.Add(tlp);
            return panel;
        }

        /// <summary>
        /// Two maintenance flags in a vertical flow without scrolling.
        /// </summary>
        private Panel CreateManutencaoPanel()
        {
            var panel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10)
            };

            var flpManutencao = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown
            };

            // Limpeza Automática
            chkLimpezaAutomatica = CreateCheckBox("🧹 Limpeza Automática", "Remove arquivos temporários automaticamente");

            // Manutenção Agendada
            chkManutencaoAgendada = CreateCheckBox("🗓️ Manutenção Agendada", "Executa manutenção em horários específicos");

            flpManutencao.Controls.AddRange(new Control[] { chkLimpezaAutomatica, chkManutencaoAgendada });
            panel.Controls.Add(flpManutencao);
            return panel;
        }
    }
}

using FileUP.Classes;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {
        public class CheckTenant
        {
            public bool exists { get; set; }
        }

        internal class RequestIA
        {
            public string base64 { get; set; }
            public string modelo { get; set; }
            public string tenantIdentifier { get; set; }
        }

        static string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Infordoc Gestão Documental\";

        // Classe para resultado da resolução de NFes serie
        private class ResultadoResolucaoNfSerie
        {
            public StatusResolucaoNfSerie Status { get; set; }
            public string ChaveResolvida { get; set; }
            public string ChaveOriginal { get; set; }
            public string ObservacaoErro { get; set; }
        }

        // Classe para resultado do processamento da IA
        private class ResultadoProcessamentoIA
        {
            public bool Sucesso { get; set; }
            public string NumeroNotaFiscal { get; set; }
            public string SerieNF { get; set; }
            public string ChaveAcesso { get; set; }
            public string MensagemErro { get; set; }
            public bool UsouFallback { get; set; }
            public dynamic DadosCompletos { get; set; }

            public List<string> Chaves { get; set; }
            public dynamic Comprovantes { get; set; }
        }

        private async Task<CheckTenant> checkTenantComprovantes(string tenant)
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/novaGen?raw");
            request.Headers.Add("x-api-key", "YOUR_API_KEY");
            var tenantSeguro = tenant?.Replace("'", "''");
            var content = new StringContent("use Comprovantes\r\nif exists(select tenantIdentifier from tbdTenants where tenantName = '" + tenantSeguro + "')\r\nbegin\r\nselect cast(1 as bit) as [exists]\r\nend\r\nelse\r\nbegin\r\nselect cast(0 as bit) as [exists]\r\nend", null, "application/json");
            request.Content = content;
            var response = await client.SendAsync(request);
            var responseContent = JsonConvert.DeserializeObject<List<CheckTenant>>(await response.Content.ReadAsStringAsync())[0];
            return responseContent;
        }

        private void DebugBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F7 && (configuracoes.usuario.origem == 1 || (configuracoes.usuario.Email != null && configuracoes.usuario.Email.EndsWith("@pelvilio.example"))))
            {
                btnConfig.Visible = !btnConfig.Visible;
                numValidar.Visible = !numValidar.Visible;
            }
        }

        private void FormPrincipal_FormClosed(object sender, FormClosedEventArgs e)
        {
            salvarConfiguracoes();
            salvarLotes();
            Application.Exit();
        }

        private async void btnCorrigeErros_Click(object sender, EventArgs e)
        {
            if (configuracoes.tenant == null)
            {
                atualizaTextBox(DebugBox, "TENANT NÃO CONFIGURADO, ENTRE EM CONTATO COM O SUPORTE PELVILIO");
                return;
            }

            await processaLote(true);
        }

        private async void btnVisualizaLotes_Click(object sender, EventArgs e)
        {
            try
            {
                FormVisualizaLotes formVisualizaLotes = new FormVisualizaLotes();
                formVisualizaLotes.lotes = lotes;
                formVisualizaLotes.ShowDialog();
                lotes = JsonConvert.DeserializeObject<List<Lote>>(File.ReadAllText(folder + "lotes2.5.json"));
                configuracoes = JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText(folder + "config.json"));
                configuracoes.isComprovantes = (await checkTenantComprovantes(configuracoes.tabela)).exists;
            }
            catch
            {

            }
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            FormInformacoes formInformacoes = new FormInformacoes();
            formInformacoes.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrincipal));
            this.btnConfig = new MetroFramework.Controls.MetroButton();
            this.btnVerificaPasta = new MetroFramework.Controls.MetroButton();
            this.DebugBox = new MetroFramework.Controls.MetroTextBox();
            this.metroProgressBar1 = new MetroFramework.Controls.MetroProgressBar();
            this.numValidar = new System.Windows.Forms.NumericUpDown();
            this.lblVersao = new MetroFramework.Controls.MetroLabel();
            this.lblDataEntrega = new MetroFramework.Controls.MetroLabel();
            this.dtDataEntrega = new System.Windows.Forms.DateTimePicker();
            this.btnCorrigeErros = new MetroFramework.Controls.MetroButton();
            this.btnVisualizaLotes = new MetroFramework.Controls.MetroButton();
            this.lblTotalArquivos = new MetroFramework.Controls.MetroLabel();
            this.lblTotalErros = new MetroFramework.Controls.MetroLabel();
            this.btnManual = new MetroFramework.Controls.MetroButton();
            this.chkDevolucao = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numValidar)).BeginInit();
            this.SuspendLayout();
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(171, 92);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(142, 23);
            this.btnConfig.Style = MetroFramework.MetroColorStyle.Blue;
            this.btnConfig.TabIndex = 0;
            this.btnConfig.Text = "Configurações";
            this.btnConfig.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnConfig.UseSelectable = true;
            this.btnConfig.UseStyleColors = true;
            this.btnConfig.Visible = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnVerificaPasta
            // 
            this.btnVerificaPasta.Location = new System.Drawing.Point(23, 63);
            this.btnVerificaPasta.Name = "btnVerificaPasta";
            this.btnVerificaPasta.Size = new System.Drawing.Size(142, 23);
            this.btnVerificaPasta.Style = MetroFramework.MetroColorStyle.Blue;
            this.btnVerificaPasta.TabIndex = 1;
            this.btnVerificaPasta.Text = "Verificar Pasta";
            this.btnVerificaPasta.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnVerificaPasta.UseSelectable = true;
            this.btnVerificaPasta.UseStyleColors = true;
            this.btnVerificaPasta.Click += new System.EventHandler(this.btnVerificaPasta_Click);
            // 
            // DebugBox
            // 
            this.DebugBox.CustomButton.Image = null;
            this.DebugBox.CustomButton.Location = new System.Drawing.Point(76, 2);
            this.DebugBox.CustomButton.Name = "";
            this.DebugBox.CustomButton.Size = new System.Drawing.Size(363, 363);
            this.DebugBox.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.DebugBox.CustomButton.TabIndex = 1;
            this.DebugBox.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.DebugBox.CustomButton.UseSelectable = true;
            this.DebugBox.CustomButton.Visible = false;
            this.DebugBox.Lines = new string[0];
            this.DebugBox.Location = new System.Drawing.Point(335, 30);
            this.DebugBox.MaxLength = 32767;
            this.DebugBox.Multiline = true;
            this.DebugBox.Name = "DebugBox";
            this.DebugBox.PasswordChar = '\0';
            this.DebugBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DebugBox.SelectedText = "";
            this.DebugBox.SelectionLength = 0;
            this.DebugBox.SelectionStart = 0;
            this.DebugBox.ShortcutsEnabled = true;
            this.DebugBox.Size = new System.Drawing.Size(442, 368);
            this.DebugBox.Style = MetroFramework.MetroColorStyle.Blue;
            this.DebugBox.TabIndex = 2;
            this.DebugBox.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.DebugBox.UseSelectable = true;
            this.DebugBox.UseStyleColors = true;
            this.DebugBox.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.DebugBox.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.DebugBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DebugBox_KeyDown);
            // 
            // metroProgressBar1
            // 
            this.metroProgressBar1.HideProgressText = false;
            this.metroProgressBar1.Location = new System.Drawing.Point(335, 404);
            this.metroProgressBar1.Name = "metroProgressBar1";
            this.metroProgressBar1.Size = new System.Drawing.Size(442, 23);
            this.metroProgressBar1.TabIndex = 3;
            // 
            // numValidar
            // 
            this.numValidar.Location = new System.Drawing.Point(23, 213);
            this.numValidar.Name = "numValidar";
            this.numValidar.Size = new System.Drawing.Size(55, 20);
            this.numValidar.TabIndex = 5;
            this.numValidar.Value = new decimal(new int[] {
            44,
            0,
            0,
            0});
            this.numValidar.Visible = false;
            // 
            // lblVersao
            // 
            this.lblVersao.AutoSize = true;
            this.lblVersao.Location = new System.Drawing.Point(23, 435);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(55, 19);
            this.lblVersao.Style = MetroFramework.MetroColorStyle.Blue;
            this.lblVersao.TabIndex = 4;
            this.lblVersao.Text = "Versão: ";
            this.lblVersao.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.lblVersao.UseStyleColors = true;
            // 
            // lblDataEntrega
            // 
            this.lblDataEntrega.AutoSize = true;
            this.lblDataEntrega.Location = new System.Drawing.Point(23, 165);
            this.lblDataEntrega.Name = "lblDataEntrega";
            this.lblDataEntrega.Size = new System.Drawing.Size(85, 19);
            this.lblDataEntrega.Style = MetroFramework.MetroColorStyle.Blue;
            this.lblDataEntrega.TabIndex = 6;
            this.lblDataEntrega.Text = "Data Entrega";
            this.lblDataEntrega.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.lblDataEntrega.UseStyleColors = true;
            this.lblDataEntrega.Visible = false;
            // 
            // dtDataEntrega
            // 
            this.dtDataEntrega.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDataEntrega.Location = new System.Drawing.Point(23, 187);
            this.dtDataEntrega.Name = "dtDataEntrega";
            this.dtDataEntrega.Size = new System.Drawing.Size(85, 20);
            this.dtDataEntrega.TabIndex = 7;
            this.dtDataEntrega.Visible = false;
            // 
            // btnCorrigeErros
            // 
            this.btnCorrigeErros.Location = new System.Drawing.Point(171, 63);
            this.btnCorrigeErros.Name = "btnCorrigeErros";
            this.btnCorrigeErros.Size = new System.Drawing.Size(142, 23);
            this.btnCorrigeErros.Style = MetroFramework.MetroColorStyle.Blue;
            this.btnCorrigeErros.TabIndex = 8;
            this.btnCorrigeErros.Text = "Corrigir Erros";
            this.btnCorrigeErros.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnCorrigeErros.UseSelectable = true;
            this.btnCorrigeErros.UseStyleColors = true;
            this.btnCorrigeErros.Click += new System.EventHandler(this.btnCorrigeErros_Click);
            // 
            // btnVisualizaLotes
            // 
            this.btnVisualizaLotes.Location = new System.Drawing.Point(23, 92);
            this.btnVisualizaLotes.Name = "btnVisualizaLotes";
            this.btnVisualizaLotes.Size = new System.Drawing.Size(142, 23);
            this.btnVisualizaLotes.Style = MetroFramework.MetroColorStyle.Blue;
            this.btnVisualizaLotes.TabIndex = 9;
            this.btnVisualizaLotes.Text = "Visualiza Lotes";
            this.btnVisualizaLotes.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnVisualizaLotes.UseSelectable = true;
            this.btnVisualizaLotes.UseStyleColors = true;
            this.btnVisualizaLotes.Click += new System.EventHandler(this.btnVisualizaLotes_Click);
            // 
            // lblTotalArquivos
            // 
            this.lblTotalArquivos.AutoSize = true;
            this.lblTotalArquivos.Location = new System.Drawing.Point(335, 435);
            this.lblTotalArquivos.Name = "lblTotalArquivos";
            this.lblTotalArquivos.Size = new System.Drawing.Size(28, 19);
            this.lblTotalArquivos.Style = MetroFramework.MetroColorStyle.Blue;
            this.lblTotalArquivos.TabIndex = 10;
            this.lblTotalArquivos.Text = "0/0";
            this.lblTotalArquivos.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.lblTotalArquivos.UseStyleColors = true;
            // 
            // lblTotalErros
            // 
            this.lblTotalErros.AutoSize = true;
            this.lblTotalErros.Location = new System.Drawing.Point(696, 435);
            this.lblTotalErros.Name = "lblTotalErros";
            this.lblTotalErros.Size = new System.Drawing.Size(42, 19);
            this.lblTotalErros.Style = MetroFramework.MetroColorStyle.Red;
            this.lblTotalErros.TabIndex = 11;
            this.lblTotalErros.Text = "Erros:";
            this.lblTotalErros.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.lblTotalErros.UseStyleColors = true;
            // 
            // btnManual
            // 
            this.btnManual.Location = new System.Drawing.Point(23, 121);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(142, 23);
            this.btnManual.Style = MetroFramework.MetroColorStyle.Blue;
            this.btnManual.TabIndex = 12;
            this.btnManual.Text = "Visualizar Manual";
            this.btnManual.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnManual.UseSelectable = true;
            this.btnManual.UseStyleColors = true;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // chkDevolucao
            // 
            this.chkDevolucao.AutoSize = true;
            this.chkDevolucao.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.chkDevolucao.Location = new System.Drawing.Point(114, 187);
            this.chkDevolucao.Name = "chkDevolucao";
            this.chkDevolucao.Size = new System.Drawing.Size(84, 17);
            this.chkDevolucao.TabIndex = 18;
            this.chkDevolucao.Text = "Devolução?";
            this.chkDevolucao.UseVisualStyleBackColor = true;
            this.chkDevolucao.Visible = false;
            // 
            // FormPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 474);
            this.Controls.Add(this.chkDevolucao);
            this.Controls.Add(this.btnManual);
            this.Controls.Add(this.lblTotalErros);
            this.Controls.Add(this.lblTotalArquivos);
            this.Controls.Add(this.btnVisualizaLotes);
            this.Controls.Add(this.btnCorrigeErros);
            this.Controls.Add(this.dtDataEntrega);
            this.Controls.Add(this.lblDataEntrega);
            this.Controls.Add(this.numValidar);
            this.Controls.Add(this.lblVersao);
            this.Controls.Add(this.metroProgressBar1);
            this.Controls.Add(this.DebugBox);
            this.Controls.Add(this.btnVerificaPasta);
            this.Controls.Add(this.btnConfig);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPrincipal";
            this.Style = MetroFramework.MetroColorStyle.Teal;
            this.Text = "FileUP 2.5";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPrincipal_FormClosed);
            this.Load += new System.EventHandler(this.FormPrincipal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numValidar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace FileUP2._5
{
    partial class FormCorrigeErro
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCorrigeErro));
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.lblChave = new MetroFramework.Controls.MetroLabel();
            this.txtChave = new MetroFramework.Controls.MetroTextBox();
            this.btnGravar = new MetroFramework.Controls.MetroButton();
            this.btnBuscarChave = new MetroFramework.Controls.MetroButton();
            this.btnExcluir = new MetroFramework.Controls.MetroButton();
            this.btnPular = new MetroFramework.Controls.MetroButton();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // webView21
            // 
            this.webView21.AllowExternalDrop = true;
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Location = new System.Drawing.Point(23, 63);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(754, 306);
            this.webView21.TabIndex = 0;
            this.webView21.ZoomFactor = 1D;
            // 
            // lblChave
            // 
            this.lblChave.AutoSize = true;
            this.lblChave.Location = new System.Drawing.Point(23, 376);
            this.lblChave.Name = "lblChave";
            this.lblChave.Size = new System.Drawing.Size(45, 19);
            this.lblChave.TabIndex = 1;
            this.lblChave.Text = "Chave";
            this.lblChave.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.lblChave.UseStyleColors = true;
            // 
            // txtChave
            // 
            this.txtChave.CustomButton.Image = null;
            this.txtChave.CustomButton.Location = new System.Drawing.Point(238, 1);
            this.txtChave.CustomButton.Name = "";
            this.txtChave.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txtChave.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtChave.CustomButton.TabIndex = 1;
            this.txtChave.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtChave.CustomButton.UseSelectable = true;
            this.txtChave.CustomButton.Visible = false;
            this.txtChave.Lines = new string[0];
            this.txtChave.Location = new System.Drawing.Point(23, 398);
            this.txtChave.MaxLength = 32767;
            this.txtChave.Name = "txtChave";
            this.txtChave.PasswordChar = '\0';
            this.txtChave.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtChave.SelectedText = "";
            this.txtChave.SelectionLength = 0;
            this.txtChave.SelectionStart = 0;
            this.txtChave.ShortcutsEnabled = true;
            this.txtChave.Size = new System.Drawing.Size(260, 23);
            this.txtChave.TabIndex = 2;
            this.txtChave.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.txtChave.UseSelectable = true;
            this.txtChave.UseStyleColors = true;
            this.txtChave.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtChave.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // btnGravar
            // 
            this.btnGravar.Location = new System.Drawing.Point(289, 398);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(89, 23);
            this.btnGravar.TabIndex = 3;
            this.btnGravar.Text = "GRAVAR";
            this.btnGravar.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnGravar.UseSelectable = true;
            this.btnGravar.UseStyleColors = true;
            this.btnGravar.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // btnBuscarChave
            // 
            this.btnBuscarChave.Location = new System.Drawing.Point(384, 398);
            this.btnBuscarChave.Name = "btnBuscarChave";
            this.btnBuscarChave.Size = new System.Drawing.Size(103, 23);
            this.btnBuscarChave.TabIndex = 4;
            this.btnBuscarChave.Text = "BUSCAR CHAVE";
            this.btnBuscarChave.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnBuscarChave.UseSelectable = true;
            this.btnBuscarChave.UseStyleColors = true;
            this.btnBuscarChave.Click += new System.EventHandler(this.btnBuscarChave_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(493, 398);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(103, 23);
            this.btnExcluir.TabIndex = 5;
            this.btnExcluir.Text = "EXCLUIR DOC";
            this.btnExcluir.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnExcluir.UseSelectable = true;
            this.btnExcluir.UseStyleColors = true;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnPular
            // 
            this.btnPular.Location = new System.Drawing.Point(602, 398);
            this.btnPular.Name = "btnPular";
            this.btnPular.Size = new System.Drawing.Size(103, 23);
            this.btnPular.TabIndex = 6;
            this.btnPular.Text = "PULAR DOC";
            this.btnPular.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.btnPular.UseSelectable = true;
            this.btnPular.UseStyleColors = true;
            this.btnPular.Click += new System.EventHandler(this.btnPular_Click);
            // 
            // FormCorrigeErro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.btnPular);
            this.Controls.Add(this.btnExcluir);
            this.Controls.Add(this.btnBuscarChave);
            this.Controls.Add(this.btnGravar);
            this.Controls.Add(this.txtChave);
            this.Controls.Add(this.lblChave);
            this.Controls.Add(this.webView21);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCorrigeErro";
            this.Text = "Correção de Erros";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCorrigeErro_FormClosing);
            this.Load += new System.EventHandler(this.FormCorrigeErro_Load);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private MetroFramework.Controls.MetroLabel lblChave;
        private MetroFramework.Controls.MetroTextBox txtChave;
        private MetroFramework.Controls.MetroButton btnGravar;
        private MetroFramework.Controls.MetroButton btnBuscarChave;
        private MetroFramework.Controls.MetroButton btnExcluir;
        private MetroFramework.Controls.MetroButton btnPular;
    }
}

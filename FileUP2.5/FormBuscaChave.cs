/*
 * Searches for a document key by invoice (NF) number, series, issuer CNPJ or an NF number listed
 * inside a CT-e, and hands the chosen key back to the caller. The search button checks the inputs,
 * builds a query whose shape depends on the configured tenant version, sends it through
 * Tools.GetQueryResult with "novaGen", and binds the returned JSON array to the grid.
 * Double-clicking a row copies its seventh cell into the public chave field and closes the form,
 * so the caller reads chave after the form closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using FileUP.Classes;
using MetroFramework;
using MetroFramework.Forms;
using Newtonsoft.Json;
using System.Net.Http;

namespace FileUP2._5
{
    public class FormBuscaChave : Form
    {
        private Label lblNF;
        public TextBox txtNF;
        public TextBox txtSerie;
        private Label lblSerie;
        private TextBox txtCNPJ;
        private Label lblCNPJ;
        private DataGridView dgDados;
        private Button btnBuscar;
        private TextBox txtNFCte;
        private Label lblNFCte;
        /// <summary>
        /// Stays empty unless a double-clicked row has a non-empty seventh cell.
        /// </summary>
        public string chave = string.Empty;
        static string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Infordoc Gestão Documental\\";
        /// <summary>
        /// Read once per instance, before the constructor body runs; a missing config.json gives a
        /// default Configuracoes.
        /// </summary>
        Configuracoes configuracoes = File.Exists($"{folder}config.json") ? JsonConvert.DeserializeObject<Configuracoes>(File.ReadAllText($"{folder}config.json")) : new Configuracoes();
        Tools t = new Tools();
        private System.ComponentModel.IContainer components = null;

        public FormBuscaChave()
        {
            InitializeComponent();
        }

        private void dgDados_DoubleClick(object sender, EventArgs e)
        {
            if (dgDados.SelectedRows.Count == 0)
                return;
            // Index 6 is Chave, the seventh column in the select list; a null cell yields null and
            // the form stays open.
            chave = dgDados.SelectedRows[0].Cells[6].Value?.ToString();
            if (!String.IsNullOrEmpty(chave))
            {
                this.Close();
            }
        }

        private static string Escapar(string valor)
        {
            // Doubles single quotes for use inside a SQL string literal, so O'Neil becomes
            // O''Neil; null becomes an empty string.
            return valor == null ? string.Empty : valor.Replace("'", "''");
        }

        private async void btnBuscar_Click(object sender, EventArgs e)
        {
            string query = string.Empty;
            if (string.IsNullOrEmpty(txtNF.Text) && string.IsNullOrEmpty(txtNFCte.Text))
            {
                MessageBox.Show("DIGITE O NUMERO DA NF/CT-E!", "ERRO NA VALIDAÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // NF and series go into the query unquoted, so each must be digits only when filled
            // in.
            if ((txtNF.Text.Length > 0 && !Regex.IsMatch(txtNF.Text, "^\\d+$")) || (txtSerie.Text.Length > 0 && !Regex.IsMatch(txtSerie.Text, "^\\d+$")))
            {
                MessageBox.Show("NF E SÉRIE DEVEM SER NUMÉRICAS!", "ERRO NA VALIDAÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // "v1" reads a per-tenant Dados table; any other version reads the shared tbdDados,
            // filtered by the tenant identifier looked up by name.
            if (configuracoes.tenant.vers == "v1")
                query = $"BEGIN  select Rem, CNPJRem, Dest, CNPJDest, NF, Serie, Chave from Dados{configuracoes.tabela} where NF = {(txtNF.Text.Length > 0 ? txtNF.Text : "0")} {(!String.IsNullOrEmpty(txtSerie.Text) ? "and Serie = " + txtSerie.Text : "")} {(!String.IsNullOrEmpty(txtCNPJ.Text) ? "and CNPJRem  = '" + Escapar(txtCNPJ.Text) + "'" : "")} {(!String.IsNullOrEmpty(txtNFCte.Text) ? " or NFs like '%" + Escapar(txtNFCte.Text) + "%'" : "")}  END ";
            else
                query = $"BEGIN use Comprovantes  select Rem, CNPJRem, Dest, CNPJDest, NF, Serie, Chave from tbdDados where (NF = {(txtNF.Text.Length > 0 ? txtNF.Text : "0")} {(!String.IsNullOrEmpty(txtSerie.Text) ? "and Serie = " + txtSerie.Text : "")} {(!String.IsNullOrEmpty(txtCNPJ.Text) ? "and CNPJRem  = '" + Escapar(txtCNPJ.Text) + "'" : "")} {(!String.IsNullOrEmpty(txtNFCte.Text) ? " or NFs like '%" + Escapar(txtNFCte.Text) + "%'" : "")}) and tenantIdentifier = (select tenantIdentifier from tbdTenants where tenantName = '{Escapar(configuracoes.tabela)}')  END ";

            var result = await t.GetQueryResult(query, "novaGen");
            // The JSON property names become the grid's column names.
            Newtonsoft.Json.Linq.JArray jsonLinq = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JArray>(result);
            dgDados.DataSource = jsonLinq;
        }

        private void FormBuscaChave_Load(object sender, EventArgs e)
        {
            // The form's ForeColor is light, so grid text is set to black to stay readable.
            dgDados.ForeColor = Color.Black;
        }

        private void txtNF_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the NF box runs the same search as the button.
            if (e.KeyCode == Keys.Return)
            {
                btnBuscar.PerformClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with single full-row selection, so SelectedRows[0] in the
        /// double-click handler is the selected row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBuscaChave));
            this.lblNF = new Label();
            this.txtNF = new TextBox();
            this.txtSerie = new TextBox();
            this.lblSerie = new Label();
            this.txtCNPJ = new TextBox();
            this.lblCNPJ = new Label();
            this.dgDados = new DataGridView();
            this.btnBuscar = new Button();
            this.txtNFCte = new TextBox();
            this.lblNFCte = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgDados)).BeginInit();
            this.SuspendLayout();
            //
            // lblNF
            //
            this.lblNF.AutoSize = true;
            this.lblNF.Location = new Point(9, 8);
            this.lblNF.Name = "lblNF";
            this.lblNF.Size = new Size(46, 13);
            this.lblNF.TabIndex = 0;
            this.lblNF.Text = "NF/CTe";
            //
            // txtNF
            //
            this.txtNF.Location = new Point(12, 25);
            this.txtNF.Name = "txtNF";
            this.txtNF.Size = new Size(100, 20);
            this.txtNF.TabIndex = 1;
            this.txtNF.KeyDown += new KeyEventHandler(this.txtNF_KeyDown);
            //
            // txtSerie
            //
            this.txtSerie.Location = new Point(118, 25);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new Size(100, 20);
            this.txtSerie.TabIndex = 3;
            //
            // lblSerie
            //
            this.lblSerie.AutoSize = true;
            this.lblSerie.Location = new Point(118, 9);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new Size(31, 13);
            this.lblSerie.TabIndex = 2;
            this.lblSerie.Text = "Série";
            //
            // txtCNPJ
            //
            this.txtCNPJ.Location = new Point(224, 26);
            this.txtCNPJ.Name = "txtCNPJ";
            this.txtCNPJ.Size = new Size(144, 20);
            this.txtCNPJ.TabIndex = 5;
            //
            // lblCNPJ
            //
            this.lblCNPJ.AutoSize = true;
            this.lblCNPJ.Location = new Point(221, 10);
            this.lblCNPJ.Name = "lblCNPJ";
            this.lblCNPJ.Size = new Size(34, 13);
            this.lblCNPJ.TabIndex = 4;
            this.lblCNPJ.Text = "CNPJ";
            //
            // dgDados
            //
            this.dgDados.AllowUserToAddRows = false;
            this.dgDados.AllowUserToDeleteRows = false;
            this.dgDados.BackgroundColor = SystemColors.ActiveCaptionText;
            this.dgDados.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDados.GridColor = SystemColors.ActiveCaptionText;
            this.dgDados.Location = new Point(12, 51);
            this.dgDados.MultiSelect = false;
            this.dgDados.Name = "dgDados";
            this.dgDados.ReadOnly = true;
            this.dgDados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgDados.Size = new Size(647, 162);
            this.dgDados.TabIndex = 6;
            this.dgDados.DoubleClick += new EventHandler(this.dgDados_DoubleClick);
            //
            // btnBuscar
            //
            this.btnBuscar.ForeColor = SystemColors.Desktop;
            this.btnBuscar.Location = new Point(602, 25);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(57, 20);
            this.btnBuscar.TabIndex = 7;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            //
            // txtNFCte
            //
            this.txtNFCte.Location = new Point(374, 26);
            this.txtNFCte.Name = "txtNFCte";
            this.txtNFCte.Size = new Size(144, 20);
            this.txtNFCte.TabIndex = 9;
            //
            // lblNFCte
            //
            this.lblNFCte.AutoSize = true;
            this.lblNFCte.Location = new Point(374, 10);
            this.lblNFCte.Name = "lblNFCte";
            this.lblNFCte.Size = new Size(59, 13);
            this.lblNFCte.TabIndex = 8;
            this.lblNFCte.Text = "NF no CTe";
            //
            // FormBuscaChave
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Desktop;
            this.ClientSize = new Size(671, 225);
            this.Controls.Add(this.txtNFCte);
            this.Controls.Add(this.lblNFCte);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.dgDados);
            this.Controls.Add(this.txtCNPJ);
            this.Controls.Add(this.lblCNPJ);
            this.Controls.Add(this.txtSerie);
            this.Controls.Add(this.lblSerie);
            this.Controls.Add(this.txtNF);
            this.Controls.Add(this.lblNF);
            this.ForeColor = SystemColors.Control;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormBuscaChave";
            this.Text = "Busca Chave";
            this.Load += new EventHandler(this.FormBuscaChave_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

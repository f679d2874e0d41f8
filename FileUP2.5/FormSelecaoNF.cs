/*
 * Dialog where the user picks one access key among several candidate invoices found for a file.
 * Each item of dados.data fills one grid row. The caller reads the outcome from DialogResult
 * together with the public fields: OK with ChaveSelecionada, Retry with PesquisarManualmente,
 * Abort with EnviarParaErros, or Cancel with Cancelado.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FileUP.Classes;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace FileUP2._5
{
    public partial class FormSelecaoNF : MetroForm
    {
        public bool Cancelado = false;
        public bool EnviarParaErros = false;
        public bool PesquisarManualmente = false;
        public string ChaveSelecionada = string.Empty;
        private readonly string caminhoArquivo;

        private DataGridView dgNotas;
        private MetroLabel lblArquivo;
        private MetroButton btnSelecionar;
        private MetroButton btnAbrirArquivo;
        private MetroButton btnPesquisarManualmente;
        private MetroButton btnEnviarErros;
        private MetroButton btnCancelar;

        // dados.data: as opções encontradas (CHAVE_DE_ACESSO, NF, Serie, REMETENTE, DESTINATARIO)
        public FormSelecaoNF(dynamic dados, string caminhoArquivo, Configuracoes configuracoes)
        {
            InitializeComponent();
            this.caminhoArquivo = caminhoArquivo;
            this.Text = "Seleção de NF - " + configuracoes.tabela;
            lblArquivo.Text = "Mais de uma opção encontrada para o arquivo " + Path.GetFileName(caminhoArquivo);
            foreach (dynamic item in dados.data)
            {
                // A null value becomes an empty cell; the value order must match the five columns
                // built in InitializeComponent, since selection reads the key from cell 0.
                dgNotas.Rows.Add(item.CHAVE_DE_ACESSO?.ToString(), item.NF?.ToString(), item.Serie?.ToString(), item.REMETENTE?.ToString(), item.DESTINATARIO?.ToString());
            }
        }

        private void btnSelecionar_Click(object sender, EventArgs e)
        {
            // Also runs on a grid double-click. With no row selected or an empty key, DialogResult
            // is left untouched, so the dialog stays open.
            if (dgNotas.SelectedRows.Count == 0 || string.IsNullOrEmpty(dgNotas.SelectedRows[0].Cells[0].Value?.ToString()))
            {
                MessageBox.Show("SELECIONE UMA NF!", "ATENÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ChaveSelecionada = dgNotas.SelectedRows[0].Cells[0].Value.ToString();
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void btnAbrirArquivo_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(caminhoArquivo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERRO AO ABRIR O ARQUIVO\r\n" + ex.Message, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPesquisarManualmente_Click(object sender, EventArgs e)
        {
            PesquisarManualmente = true;
            this.DialogResult = DialogResult.Retry;
        }

        private void btnEnviarErros_Click(object sender, EventArgs e)
        {
            EnviarParaErros = true;
            this.DialogResult = DialogResult.Abort;
        }

        private void FormSelecaoNF_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the window button leaves None, and Esc or CANCELAR leaves Cancel; both
            // are reported as Cancel with Cancelado set, while OK, Retry and Abort pass through.
            if (this.DialogResult == DialogResult.Cancel || this.DialogResult == DialogResult.None)
            {
                Cancelado = true;
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void InitializeComponent()
        {
            this.dgNotas = new DataGridView();
            this.lblArquivo = new MetroLabel();
            this.btnSelecionar = new MetroButton();
            this.btnAbrirArquivo = new MetroButton();
            this.btnPesquisarManualmente = new MetroButton();
            this.btnEnviarErros = new MetroButton();
            this.btnCancelar = new MetroButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgNotas)).BeginInit();
            this.SuspendLayout();
            //
            // lblArquivo
            //
            this.lblArquivo.AutoSize = true;
            this.lblArquivo.Location = new Point(23, 60);
            this.lblArquivo.Name = "lblArquivo";
            this.lblArquivo.Theme = MetroFramework.MetroThemeStyle.Dark;
            //
            // dgNotas
            //
            this.dgNotas.AllowUserToAddRows = false;
            this.dgNotas.AllowUserToDeleteRows = false;
            this.dgNotas.ColumnCount = 5;
            this.dgNotas.Columns[0].HeaderText = "Chave de Acesso";
            this.dgNotas.Columns[0].Width = 300;
            this.dgNotas.Columns[1].HeaderText = "NF";
            this.dgNotas.Columns[2].HeaderText = "Série";
            this.dgNotas.Columns[3].HeaderText = "Remetente";
            this.dgNotas.Columns[4].HeaderText = "Destinatário";
            this.dgNotas.ForeColor = Color.Black;
            this.dgNotas.Location = new Point(23, 85);
            this.dgNotas.MultiSelect = false;
            this.dgNotas.Name = "dgNotas";
            this.dgNotas.ReadOnly = true;
            this.dgNotas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgNotas.Size = new Size(854, 250);
            this.dgNotas.DoubleClick += new EventHandler(this.btnSelecionar_Click);
            //
            // botões
            //
            int x = 23;
            foreach (var botao in new[] {
                (this.btnSelecionar, "SELECIONAR", (EventHandler)this.btnSelecionar_Click),
                (this.btnAbrirArquivo, "ABRIR ARQUIVO", (EventHandler)this.btnAbrirArquivo_Click),
                (this.btnPesquisarManualmente, "PESQUISAR MANUALMENTE", (EventHandler)this.btnPesquisarManualmente_Click),
                (this.btnEnviarErros, "ENVIAR PARA ERROS", (EventHandler)this.btnEnviarErros_Click),
                (this.btnCancelar, "CANCELAR", null) })
            {
                botao.Item1.Location = new Point(x, 345);
                botao.Item1.Size = new Size(160, 23);
                botao.Item1.Text = botao.Item2;
                botao.Item1.Theme = MetroFramework.MetroThemeStyle.Dark;
                botao.Item1.UseSelectable = true;
                if (botao.Item3 != null)
                    botao.Item1.Click += botao.Item3;
                this.Controls.Add(botao.Item1);
                x += 166;
            }
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            //
            // FormSelecaoNF
            //
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(900, 390);
            this.Controls.Add(this.dgNotas);
            this.Controls.Add(this.lblArquivo);
            this.Name = "FormSelecaoNF";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Style = MetroFramework.MetroColorStyle.Teal;
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.FormClosing += new FormClosingEventHandler(this.FormSelecaoNF_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgNotas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

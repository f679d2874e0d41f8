namespace FileUP2._5
{
    partial class FormVisualizaLotes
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
            this.components = new System.ComponentModel.Container();
            this.dgLotes = new System.Windows.Forms.DataGridView();
            this.clmLote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextLotes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolReintegrar = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgLotes)).BeginInit();
            this.contextLotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgLotes
            // 
            this.dgLotes.AllowUserToAddRows = false;
            this.dgLotes.AllowUserToDeleteRows = false;
            this.dgLotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgLotes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmLote});
            this.dgLotes.ContextMenuStrip = this.contextLotes;
            this.dgLotes.Location = new System.Drawing.Point(34, 97);
            this.dgLotes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgLotes.Name = "dgLotes";
            this.dgLotes.ReadOnly = true;
            this.dgLotes.RowHeadersWidth = 62;
            this.dgLotes.Size = new System.Drawing.Size(528, 385);
            this.dgLotes.TabIndex = 2;
            this.dgLotes.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgLotes_CellContentClick);
            this.dgLotes.DoubleClick += new System.EventHandler(this.dgLotes_DoubleClick);
            // 
            // clmLote
            // 
            this.clmLote.HeaderText = "Lote";
            this.clmLote.MinimumWidth = 8;
            this.clmLote.Name = "clmLote";
            this.clmLote.ReadOnly = true;
            this.clmLote.Width = 150;
            // 
            // contextLotes
            // 
            this.contextLotes.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextLotes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolReintegrar});
            this.contextLotes.Name = "contextLotes";
            this.contextLotes.Size = new System.Drawing.Size(165, 36);
            this.contextLotes.Text = "Menu";
            // 
            // toolReintegrar
            // 
            this.toolReintegrar.Name = "toolReintegrar";
            this.toolReintegrar.Size = new System.Drawing.Size(164, 32);
            this.toolReintegrar.Text = "Reintegrar";
            this.toolReintegrar.Click += new System.EventHandler(this.toolReintegrar_ClickAsync);
            // 
            // FormVisualizaLotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 517);
            this.Controls.Add(this.dgLotes);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormVisualizaLotes";
            this.Padding = new System.Windows.Forms.Padding(30, 92, 30, 31);
            this.Text = "Visualizar Lotes";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Load += new System.EventHandler(this.FormVisualizaLotes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgLotes)).EndInit();
            this.contextLotes.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgLotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLote;
        private System.Windows.Forms.ContextMenuStrip contextLotes;
        private System.Windows.Forms.ToolStripMenuItem toolReintegrar;
    }
}

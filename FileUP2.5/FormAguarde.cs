/*
 * Fixed-size wait dialog that shows one centered message, with no close, minimize or maximize
 * controls. Its text can be changed from a worker thread through AtualizarMensagem, and close
 * requests with reason UserClosing are cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FileUP2._5
{
    public class FormAguarde : Form
    {
        private Label lblMensagem;

        public FormAguarde(string mensagem = "Aguarde, processando...")
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Size = new Size(400, 150);
            Text = "Processando";

            lblMensagem = new Label
            {
                Text = mensagem,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill,
                Font = new Font("Segoe UI", 12, FontStyle.Regular)
            };

            Controls.Add(lblMensagem);
        }

        public void AtualizarMensagem(string mensagem)
        {
            // The label belongs to the UI thread, so from any other thread the change is
            // marshalled with a blocking Invoke.
            if (InvokeRequired)
            {
                Invoke(new Action(() => lblMensagem.Text = mensagem));
            }
            else
            {
                lblMensagem.Text = mensagem;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancelling only UserClosing keeps the dialog open against the user; other close
            // reasons reach the base handler unchanged.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }

            base.OnFormClosing(e);
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

public static class MessageBoxTimeout
{
   [DllImport("user32.dll", SetLastError = true)]
   private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

   [DllImport("user32.dll")]
   private static extern bool EndDialog(IntPtr hDlg, out IntPtr nResult);

   /// <summary>
   /// Blocks the caller until the box closes, either by the user or after timeoutMilliseconds.
   /// </summary>
   public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeoutMilliseconds)
   {
      DialogResult result = DialogResult.No;
      bool messageBoxClosed = false;
      IntPtr handle = IntPtr.Zero;

      // Cria uma thread para exibir a MessageBox
      Thread messageBoxThread = new Thread(() =>
      {
         result = MessageBox.Show(text, caption, buttons, icon);
         messageBoxClosed = true; // Indica que a MessageBox foi fechada
      });
      messageBoxThread.Start();

      // Aguarda uma pequena quantidade de tempo para garantir que a MessageBox foi criada
      DateTime startTime = NtpClient.GetBrasiliaTime();
      // Waits at most 500 ms while pumping messages. The first NtpClient call may itself spend
      // time on a network query.
      while (!messageBoxClosed && (NtpClient.GetBrasiliaTime() - startTime).TotalMilliseconds < 500)
      {
         Thread.Sleep(50);
         Application.DoEvents(); // Processa mensagens da interface gráfica enquanto espera
      }

      // Cria uma thread para fechar a MessageBox após o timeout
      Thread timeoutThread = new Thread(() =>
      {
         Thread.Sleep(timeoutMilliseconds);
         if (!messageBoxClosed)
         {
            // Encontra a janela da MessageBox
            handle = FindWindow(null, caption);
            if (handle != IntPtr.Zero)
            {
               // Fecha a MessageBox sem selecionar uma resposta padrão
               EndDialog(handle, out _);
            }
         }
      });
      timeoutThread.Start();

      // Aguarda que a MessageBox seja fechada ou que o tempo de espera acabe
      messageBoxThread.Join();

      return result;
   }
}

/*
 * Gives Brasília time (UTC-3) by measuring once the offset between an NTP server's clock and the
 * local UTC clock, then adding that cached offset to each later reading. A failed query caches a
 * zero offset, so it is never retried and the local clock is used.
 */
using System;
using System.Net;
using System.Net.Sockets;

public static class NtpClient
{
   private const string Servidor = "a.ntp.br";
   private static TimeSpan? diferenca;

   // Hora de Brasília (UTC-3) a partir do servidor NTP, consultado uma vez; sem resposta, o relógio da máquina.
   public static DateTime GetBrasiliaTime()
   {
      if (diferenca == null)
      {
         try
         {
            diferenca = ConsultarUtc() - DateTime.UtcNow;
         }
         catch
         {
            diferenca = TimeSpan.Zero;
         }
      }

      return DateTime.UtcNow.Add(diferenca.Value).AddHours(-3);
   }

   private static DateTime ConsultarUtc()
   {
      byte[] dados = new byte[48];
      dados[0] = 0x1B; // LI = 0, versão 3, modo cliente

      using (UdpClient udp = new UdpClient())
      {
         // Each send or receive waits at most 2 s; a timeout throws and the caller falls back to a
         // zero offset.
         udp.Client.ReceiveTimeout = 2000;
         udp.Client.SendTimeout = 2000;
         udp.Connect(Servidor, 123);
         udp.Send(dados, dados.Length);
         IPEndPoint remoto = null;
         dados = udp.Receive(ref remoto);
      }

      // Transmit timestamp in bytes 40 to 47: big-endian 32-bit seconds since 1900 plus a 32-bit
      // fraction of a second; a fraction of 0x80000000 divided by 2^32 adds 500 ms.
      ulong segundos = (ulong)dados[40] << 24 | (ulong)dados[41] << 16 | (ulong)dados[42] << 8 | dados[43];
      ulong fracao = (ulong)dados[44] << 24 | (ulong)dados[45] << 16 | (ulong)dados[46] << 8 | dados[47];
      double milissegundos = segundos * 1000.0 + fracao * 1000.0 / 0x100000000L;
      return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milissegundos);
   }
}

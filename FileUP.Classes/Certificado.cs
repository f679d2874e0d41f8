/*
 * Checks a locally stored certificate file against its password and expiry, and reports any
 * failure through an error dialog instead of an exception.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class Certificado
    {
        public string cnpjRaiz;
        public string certificado;
        public string senha;

        public bool validarCertificado()
        {
            try
            {

                // senha holds the password Base64-encoded over UTF-8 bytes, so it is decoded
                // before the file named by certificado is opened. Invalid Base64, a wrong password
                // or a missing file all reach the catch.
                var cert = new X509Certificate2(certificado, Encoding.UTF8.GetString(Convert.FromBase64String(senha)));

                cert.Verify();

                // The expiry string is in local time and is parsed with the current culture.
                DateTime expirationDate = Convert.ToDateTime(cert.GetExpirationDateString());

                DateTime brasiliaNow = NtpClient.GetBrasiliaTime();
                
                if (brasiliaNow > expirationDate)
                {
                    MessageBox.Show("CERTIFICADO EXPIRADO!\r\n" + expirationDate.ToString("dd/MM/yyyy") + "", "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("ERRO AO VALIDAR O CERTIFICADO!\r\n" + ex.Message, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }   
}

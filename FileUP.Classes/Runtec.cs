/*
 * Delivers one receipt for an NF either by uploading a local file over SFTP or by posting it as
 * base64 JSON with Basic authentication. Callers choose the route by calling UploadFileToSftp or
 * UploadFileToAPI. Both routes name the file with nomeComprovante, so cnpjTransportadora,
 * cnpjEmissor, nf and serieNF must be set first, along with the shared credentials.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renci.SshNet;

namespace FileUP.Classes
{
    public class Runtec
    {
        public string enderecoFTP { get; set; }
        public string usuarioFTP { get; set; }
        public string senhaFTP { get; set; }
        public string cnpjTransportadora { get; set; }
        public string cnpjCliente { get; set; }
        public bool usarAPI { get; set; }
        public string cnpjEmissor { get; set; }
        public int nf { get; set; }
        public int serieNF { get; set; }

        // Nome do comprovante na Runtec: transportadora_emissor_nf_série
        private string nomeComprovante()
        {
            // With cnpjTransportadora "A", cnpjEmissor "B", nf 123 and serieNF 1, the name is
            // "A_B_123_1". The numbers print without padding.
            return cnpjTransportadora + "_" + cnpjEmissor + "_" + nf + "_" + serieNF;
        }

        public bool UploadFileToSftp(string arquivo, string pastaRemota)
        {
            try
            {
                // enderecoFTP is host[:port] with a default port of 22. A non-numeric port throws
                // inside the try and yields false.
                string[] endereco = enderecoFTP.Split(':');
                using (SftpClient sftp = new SftpClient(endereco[0], endereco.Length > 1 ? int.Parse(endereco[1]) : 22, usuarioFTP, senhaFTP))
                {
                    sftp.Connect();
                    using (FileStream fs = File.OpenRead(arquivo))
                    {
                        // pastaRemota is concatenated directly, so "/in/" plus a local ".jpg" file
                        // gives "/in/A_B_123_1.jpg".
                        sftp.UploadFile(fs, pastaRemota + nomeComprovante() + Path.GetExtension(arquivo));
                    }
                    sftp.Disconnect();
                }
                // True is returned only after the upload finishes and the session disconnects.
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public async Task<bool> UploadFileToAPI(string chave, string nomeArquivo, string base64)
        {
            try
            {
                HttpClient client = new HttpClient();
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "https://api.runtec.com.br/v1/comprovantes");
                // The SFTP credentials are reused for Basic authentication: base64 of
                // "user:password" in UTF-8.
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(usuarioFTP + ":" + senhaFTP)));
                // Only the extension of nomeArquivo is used, so "scan.pdf" is sent as
                // "A_B_123_1.pdf".
                request.Content = new StringContent(JsonConvert.SerializeObject(new
                {
                    cnpjTransportadora,
                    cnpjEmissor,
                    chave,
                    nf,
                    serie = serieNF,
                    nomeArquivo = nomeComprovante() + Path.GetExtension(nomeArquivo),
                    arquivo = base64
                }), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(request);
                Console.WriteLine(await response.Content.ReadAsStringAsync());
                // Only a 2xx status counts as success.
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Network and serialization errors are logged and reported as false.
                return false;
            }
        }
    }
}

/*
 * Builds one JSON request that carries a receipt image as base64, plus its storage key and
 * metadata, and posts it to the central API with the tenant as a query parameter. Any failure is
 * turned into a false result rather than an exception.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class OCI_Bucket
    {
        // Envia o comprovante direto ao bucket OCI pela API central, que registra a imagem do tenant
        public async Task<bool> uploadFile(string bucket, string tabela, string nomeArquivo, string base64, string chave, string guid, string userID,
            string loteIdentifier, long fileSize, DateTime dtEntrega, bool usaDataEntrega)
        {
            try
            {
                // With tabela "t1" and nomeArquivo "a.jpg", both objeto and endArquivo become
                // "t1/baixados/a.jpg". The document type is fixed at 1, and guid is sent as the
                // image id.
                var corpo = new
                {
                    bucket,
                    objeto = tabela + "/baixados/" + nomeArquivo,
                    upload = new Arquivo.UploadFile
                    {
                        chave = chave,
                        nomeArquivo = nomeArquivo,
                        endArquivo = tabela + "/baixados/" + nomeArquivo,
                        idImagem = guid,
                        base64 = base64,
                        idTipoDocumento = 1,
                        userID = userID,
                        loteIdentifier = loteIdentifier,
                        fileSize = fileSize,
                        dtEntrega = usaDataEntrega ? dtEntrega : (DateTime?)null
                    }
                };
                using HttpClient client = new HttpClient();
                using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/uploadOCI?tenant=" + Uri.EscapeDataString(tabela));
                // The body is serialized with default settings, so a null dtEntrega appears
                // explicitly as null. The using declarations dispose the client, request and
                // response when the method ends.
                request.Headers.Add("x-api-key", "API_KEY_PLACEHOLDER");
                request.Content = new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
                using HttpResponseMessage response = await client.SendAsync(request);
                Console.WriteLine(await response.Content.ReadAsStringAsync());
                // Only a 2xx status is success; the reply text is only logged.
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Serialization, network and URL errors are logged and reported as false.
                return false;
            }
        }
    }
}

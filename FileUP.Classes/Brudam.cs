/*
 * Wraps a tenant-specific REST API. Enviar sends every request with the fixed bearer token and
 * returns the raw reply text, and the public methods parse that text. The get methods deserialize
 * document payloads looked up by key or by code. Both registraOcorrenciaComprovanteEntrega
 * overloads funnel into RegistraOcorrencia and differ only in whether the receipt travels as
 * base64 or as a URL. The ocorrencia property supplies the occurrence code sent with each
 * registration.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FileUP.Classes
{
    public class Brudam
    {
        public string tenant { get; set; }
        public int ocorrencia { get; set; }
        public string tokenFixo { get; set; }
        public int tipoAutenticacao { get; set; }
        public int tipoEnvio { get; set; }

        private async Task<string> Enviar(HttpMethod metodo, string rota, object corpo)
        {
            HttpClient client = new HttpClient();
            // The host comes from the tenant subdomain, and the route is appended as given, so
            // callers must encode any query string themselves.
            HttpRequestMessage request = new HttpRequestMessage(metodo, "https://" + tenant + ".brudam.com.br/api/v1/" + rota);
            request.Headers.Add("Authorization", "Bearer " + tokenFixo);
            // GET calls pass null, so they carry no body and no content type.
            if (corpo != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.SendAsync(request);
            // The body is returned whatever the HTTP status, so callers judge success from its
            // content alone.
            string resposta = await response.Content.ReadAsStringAsync();
            Console.WriteLine(resposta);
            return resposta;
        }

        public async Task<XMLCTEBrudam> getXMLCTe(string chave)
        {
            return JsonConvert.DeserializeObject<XMLCTEBrudam>(await Enviar(HttpMethod.Get, "operacional/cte/xml?chave=" + chave, null));
        }

        public async Task<XMLMinutaBrudam> getXMLMinuta(string minuta)
        {
            return JsonConvert.DeserializeObject<XMLMinutaBrudam>(await Enviar(HttpMethod.Get, "operacional/minuta?codigo=" + Uri.EscapeDataString(minuta), null));
        }

        public Task<(bool, string)> registraOcorrenciaComprovanteEntrega(string chave, string cnpjCliente, string nomeArquivo, string base64, string usuario)
        {
            // The receipt is serialized as an object with nome and base64 keys.
            return RegistraOcorrencia(chave, cnpjCliente, usuario, new { nome = nomeArquivo, base64 });
        }

        public Task<(bool, string)> registraOcorrenciaComprovanteEntrega(string chave, string cnpjCliente, string nomeArquivo, Uri url, string usuario)
        {
            // AbsoluteUri sends the URL in its escaped form under the key url, in place of base64.
            return RegistraOcorrencia(chave, cnpjCliente, usuario, new { nome = nomeArquivo, url = url.AbsoluteUri });
        }

        private async Task<(bool, string)> RegistraOcorrencia(string chave, string cnpjCliente, string usuario, object comprovante)
        {
            var corpo = new
            {
                documentos = new[]
                {
                    new
                    {
                        // For tipo, any key that is not 44 characters long is MINUTA. A
                        // 44-character key with "55" at offset 20 is NFE, and any other
                        // 44-character key is CTE.
                        cliente = cnpjCliente,
                        tipo = chave.Length != 44 ? "MINUTA" : chave.Substring(20, 2) == "55" ? "NFE" : "CTE",
                        documento = chave,
                        ocorrencia = new
                        {
                            codigo = ocorrencia,
                            data = NtpClient.GetBrasiliaTime().ToString("yyyy-MM-dd HH:mm:ss"),
                            obs = "COMPROVANTE DIGITALIZADO (PELVILIO) - USUÁRIO: " + usuario
                        },
                        comprovante
                    }
                }
            };
            // The reply must be JSON, or JObject.Parse throws and the exception reaches the
            // caller.
            JObject retorno = JObject.Parse(await Enviar(HttpMethod.Post, "tracking/ocorrencias", corpo));
            // A missing status field casts to null, which counts as failure.
            bool sucesso = (int?)retorno["status"] == 1;
            // The message comes from the first element of the data array; if data is absent or is
            // not an array, the top-level message is used. For example, a reply with status 1 and
            // data [{message:"X"}] yields (true, "X").
            return (sucesso, (string)(retorno["data"] as JArray)?.First?["message"] ?? (string)retorno["message"]);
        }
    }
}

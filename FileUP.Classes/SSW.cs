/*
 * Registers a delivery occurrence for an NF-e key on a remote API in one of two forms: a link to
 * the central API's receipt route, or the receipt image itself as base64. Each send makes two
 * requests on one HttpClient. It first posts credentials to get a token, then posts the occurrence
 * with that token. Both outcomes are folded into RetornoIntegracao, which EasyDoc also uses to
 * report its uploads.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FileUP.Classes
{
    public class SSW
    {
        private const string urlSSW = "https://ssw.inf.br/api/";

        public string tenantIdentifier { get; set; }
        public string cnpjRaizChave { get; set; }
        public string domain { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string cnpj { get; set; }
        public string codOcorrencia { get; set; }
        public int metodo { get; set; }

        public class RetornoIntegracao
        {
            public bool sucesso { get; set; }
            public string mensagem { get; set; }
        }

        // Método 1: registra a ocorrência com o endereço do comprovante
        public Task<RetornoIntegracao> UpCompSSW(string chave, string tabela, string vers)
        {
            // The link carries the URL-escaped tabela together with chave and vers as given. The
            // timestamp comes from NtpClient.GetBrasiliaTime.
            return EnviarOcorrencia(new
            {
                chave_nfe = chave,
                ocorrencia = codOcorrencia,
                data_hora = NtpClient.GetBrasiliaTime().ToString("yyyy-MM-dd HH:mm:ss"),
                link_comprovante = "https://api.pelvilio.example/comprovante?tenant=" + Uri.EscapeDataString(tabela) + "&chave=" + chave + "&vers=" + vers
            });
        }

        // Método 2: registra a ocorrência com a imagem (JPEG) do comprovante
        public Task<RetornoIntegracao> UpCompSSW(string chave, string tabela, string usuario, string base64, string vers)
        {
            // extensao is fixed at "jpg", so base64 must hold JPEG bytes. The note records tabela
            // and the user.
            return EnviarOcorrencia(new
            {
                chave_nfe = chave,
                ocorrencia = codOcorrencia,
                data_hora = NtpClient.GetBrasiliaTime().ToString("yyyy-MM-dd HH:mm:ss"),
                observacao = "COMPROVANTE DIGITALIZADO (PELVILIO) - " + tabela + " - USUÁRIO: " + usuario,
                comprovante = base64,
                extensao = "jpg"
            });
        }

        private async Task<RetornoIntegracao> EnviarOcorrencia(object ocorrencia)
        {
            HttpClient client = new HttpClient();
            // The cnpj property is sent under the name cnpj_edi. ConfigureAwait(false) keeps the
            // continuations off the caller's synchronization context.
            HttpResponseMessage token = await client.PostAsync(urlSSW + "generateToken", new StringContent(JsonConvert.SerializeObject(new
            {
                domain,
                username,
                password,
                cnpj_edi = cnpj
            }), Encoding.UTF8, "application/json")).ConfigureAwait(false);
            // The token reply is parsed even on an HTTP error. A body that is not JSON throws, and
            // the exception reaches the caller.
            JObject retornoToken = JObject.Parse(await token.Content.ReadAsStringAsync().ConfigureAwait(false));
            // Authentication fails unless the status is 2xx and success is literally true; a
            // missing success field counts as failure. For example, a 200 reply with success false
            // returns the server's message after the prefix.
            if (!token.IsSuccessStatusCode || (bool?)retornoToken["success"] != true)
            {
                return new RetornoIntegracao { sucesso = false, mensagem = "ERRO AO AUTENTICAR NO SSW: " + (string)retornoToken["message"] };
            }

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, urlSSW + "ocorrencia");
            // The token goes into Authorization as is, with no "Bearer" prefix.
            request.Headers.Add("Authorization", (string)retornoToken["token"]);
            request.Content = new StringContent(JsonConvert.SerializeObject(ocorrencia), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
            string resposta = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            Console.WriteLine(resposta);
            JObject retorno = JObject.Parse(resposta);
            // Success needs both a 2xx status and success true. The message may be null when the
            // reply has none.
            return new RetornoIntegracao
            {
                sucesso = response.IsSuccessStatusCode && (bool?)retorno["success"] == true,
                mensagem = (string)retorno["message"]
            };
        }
    }
}

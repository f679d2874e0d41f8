/*
 * Uploads a PDF receipt, given as base64, to a remote HTTP API in two requests. integraComprovante
 * first calls GetToken, which posts usuario and senha as JSON to an auth endpoint and deserializes
 * the reply into TokenResponse. The accessToken from that reply is then sent as a Bearer header on
 * a second JSON post built from ComprovanteRequest. Both methods write response bodies and
 * exception messages to the console and signal failure by return value instead of throwing:
 * GetToken gives null, integraComprovante gives false.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;

namespace FileUP.Classes
{
    public class Tranzit
    {
        #region properties
        public string usuario { get; set; }
        public string senha { get; set; }
        public string cnpjRaiz { get; set; }
        internal class TokenRequest
        {
            public string usuario { get; set; }
            public string senha { get; set; }
        }

        /// <summary>
        /// Json.NET fills this from the auth reply by matching keys to property names, so a missing
        /// key leaves null or 0.
        /// </summary>
        internal class TokenResponse
        {
            public string accessToken { get; set; }
            public int expiresIn {  get; set; }
        }

        /// <summary>
        /// Serialized as the receipt post body, with these property names used as the JSON keys.
        /// </summary>
        public class ComprovanteRequest
        {
            public string nomeDeQuemRecebeu { get; set; }
            public string documentoDeQuemRecebeu { get; set; }
            public bool recebidoPeloComprador { get; set; }
            public string numeroPedido { get; set; }
            public string cnpjEmitente { get; set; }
            public string arquivoComprovante { get; set; }
            public string arquivoComprovanteExtensao { get; set; }
        }
        #endregion

        /// <summary>
        /// Every exception is caught, so a network error, a non-success status or a bad body all
        /// come back as null.
        /// </summary>
        internal async Task<TokenResponse> GetToken()
        {
            try
            {
                var client = new HttpClient();
                var tokenRequest = new TokenRequest { usuario = this.usuario, senha = this.senha };
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://api.delivery-portal.example/api/auth"),
                    Content = new StringContent(JsonConvert.SerializeObject(tokenRequest), Encoding.UTF8, "application/json")
                    {
                        Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                    }
                };
                using (var response = await client.SendAsync(request))
                {
                    // Any status outside 200–299 throws here, sending control to the catch, which
                    // returns null.
                    response.EnsureSuccessStatusCode();
                    var body = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(body);
                    return JsonConvert.DeserializeObject<TokenResponse>(body);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }

        }

        public async Task<bool> integraComprovante(string nf, string cnpj, string base64)
        {
            try
            {
                var client = new HttpClient();
                var token = await GetToken();
                // Name and document go empty, recebidoPeloComprador is fixed true and the
                // extension is fixed to pdf, so callers supply only nf, cnpj and content.
                var comprovanteRequest = new ComprovanteRequest
                {
                    nomeDeQuemRecebeu = "",
                    documentoDeQuemRecebeu = "",
                    recebidoPeloComprador = true,
                    numeroPedido = nf,
                    cnpjEmitente = cnpj,
                    arquivoComprovante = base64,
                    arquivoComprovanteExtensao = "pdf"
                };
                // If GetToken returned null, reading accessToken throws here, and the catch
                // returns false before the second request is sent.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://api.delivery-portal.example/api/pedidos/comprovante"),
                    Headers = {
                    { "authorization", $"Bearer {token.accessToken}"}
                },
                    Content = new StringContent(JsonConvert.SerializeObject(comprovanteRequest), Encoding.UTF8, "application/json")
                    {
                        Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                    }
                };
                using (var response = await client.SendAsync(request))
                {
                    response.EnsureSuccessStatusCode();
                    var body = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(body);


                    // Non-2xx statuses already threw above, so only 200 or 201 gives true, while
                    // another 2xx such as 204 gives false.
                    return response.StatusCode == System.Net.HttpStatusCode.Created || response.StatusCode == System.Net.HttpStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

        }


    }
}

/*
 * Registers an occurrence with a remote tracking service and attaches a JPEG image to it.
 * cadastraOcorrencia drives the flow: it builds the occurrence from CNPJ, codigoOcorrencia and the
 * caller's key, logs in through getToken and posts the occurrence. It then hands the returned guid
 * and the base64 image to cadastrarComprovanteOcorrencia, which logs in again and uploads a
 * multipart form. Each method creates its own HttpClient, and the two bool methods report failures
 * as false, with the message on the console.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace FileUP.Classes
{
    public class GWCloud
    {
        public string Usuario { get; set; }

        public string Senha { get; set; }

        public string CNPJ { get; set; }

        public string codigoOcorrencia { get; set; }


        /// <summary>
        /// Logs in with CNPJ, Usuario and Senha (type 0), and the reply's Authorization value is
        /// later sent verbatim as the Authorization header. There is no try/catch here, so a
        /// non-2xx status throws HttpRequestException into the caller's catch.
        /// </summary>
        internal async Task<TokenResponse> getToken() {
            HttpClient client = new HttpClient();
            LoginRequest loginRequest = new LoginRequest
            {
                cnpj = this.CNPJ,
                login = this.Usuario,
                pass = this.Senha,
                type = 0
            };

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri("https://gwmobile.gwcloud.com.br/mobile/login"),
                Content = new StringContent(JsonConvert.SerializeObject(loginRequest))
                {
                    Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                }
            };

            using (var response = await client.SendAsync(request))
            {
                response.EnsureSuccessStatusCode();
                var body = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<TokenResponse>(body);
            }
        }

        /// <summary>
        /// Returns true only when both the occurrence post and the picture upload succeed, so false
        /// can follow an occurrence the server already accepted.
        /// </summary>
        public async Task<bool> cadastraOcorrencia(string chave, string nomeUsuario, string base64) {
            try
            {
                HttpClient client = new HttpClient();
                // Both timestamps are separate NtpClient.GetBrasiliaTime readings taken before
                // login. dateDone adds one minute, so a reading of 14:30:00 yields 14:31:00,
                // formatted yyyy-MM-dd HH:mm:ss. picturesCount is 1, matching the single image
                // uploaded next, and the other numeric and status fields are fixed literals.
                var requestBody = new OcorrenciaRequest
                {
                    cnpj = this.CNPJ,
                    locator = chave,
                    occurrence = this.codigoOcorrencia,
                    dateOccurrence = NtpClient.GetBrasiliaTime().ToString("yyyy-MM-dd HH:mm:ss"),
                    dateDone = NtpClient.GetBrasiliaTime().AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss"),
                    observations = $"COMPROVANTE DIGITALIZADO (PELVILIO) - USUÁRIO: {nomeUsuario}",
                    picturesCount = 1,
                    audioCount = 0,
                    batteryLevel = 78,
                    latitude = 0.0,
                    longitude = 0.0,
                    status = "DONE",
                    type = 0
                };
                // Every call logs in afresh, and no token is kept between calls.
                var tokenResponse = await this.getToken();
                // The token goes in as the raw Authorization value, with no Bearer prefix.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://gwmobile.gwcloud.com.br/"),
                    Headers =
                    {
                        { "Authorization", tokenResponse.Authorization }
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(requestBody))
                    {
                        Headers = { ContentType = new MediaTypeHeaderValue("application/json") }
                    }
                };

                using (var response = await client.SendAsync(request))
                {
                    response.EnsureSuccessStatusCode();
                    var body = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(body);

                    // se quiser acessar o guid de retorno:
                    var ocorrenciaResponse = JsonConvert.DeserializeObject<OcorrenciaResponse>(body);

                    // The reply's guid ties the picture to this occurrence. A missing guid
                    // interpolates as an empty string, so the upload still goes out with an empty
                    // guid.
                    return await this.cadastrarComprovanteOcorrencia(ocorrenciaResponse.guid, base64);
                }
            }
            catch (Exception e)
            {
                // HTTP status errors, JSON failures and a null reply object all land here and
                // become false.
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Decoding comes first, so invalid base64 throws FormatException and returns false before
        /// any login or request.
        /// </summary>
        internal async Task<bool> cadastrarComprovanteOcorrencia(string guid, string base64)
        {
            try
            {
                HttpClient client = new HttpClient();
                // converte base64 em bytes
                byte[] imageBytes = Convert.FromBase64String(base64);

                // The form has two parts: a json field holding the guid in a hand-built JSON
                // string, and a picture field carrying the decoded bytes as comprovante.jpg with
                // type image/jpeg.
                var requestContent = new MultipartFormDataContent
                {
                    // Campo JSON
                    new StringContent($"{{ \"guid\":\"{guid}\"}}")
                    {
                        Headers =
                        {
                            ContentDisposition = new ContentDispositionHeaderValue("form-data")
                            {
                                Name = "json"
                            }
                        }
                    },
                    // Campo de arquivo
                    new ByteArrayContent(imageBytes)
                    {
                        Headers =
                        {
                            ContentDisposition = new ContentDispositionHeaderValue("form-data")
                            {
                                Name = "picture",
                                FileName = "comprovante.jpg"
                            },
                            ContentType = new MediaTypeHeaderValue("image/jpeg")
                        }
                    }
                };

                // A second login, separate from the one used for the occurrence post.
                var tokenResponse = await this.getToken();

                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://gwmobile.gwcloud.com.br/mobile/tracking/item/picture"),
                    Headers =
                    {
                        { "Authorization", tokenResponse.Authorization }
                    },
                    Content = requestContent
                };

                using (var response = await client.SendAsync(request))
                {
                    response.EnsureSuccessStatusCode();
                    var body = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(body);

                    // Success means only a 2xx status, and the body is printed, not parsed.
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

        }

        /// <summary>
        /// Login reply, of which this class reads only Authorization.
        /// </summary>
        internal class TokenResponse
        {
            public int code { get; set; }
            public string message { get; set; }
            public string Authorization { get; set; }
            public User user { get; set; }
        }

        internal class User
        {
            public string name { get; set; }
            public object picture { get; set; }
            public string companyName { get; set; }
            public string cpfcnpj { get; set; }
            public bool changeDate { get; set; }
        }

        internal class LoginRequest
        {
            public string cnpj { get; set; }
            public string login { get; set; }
            public string pass { get; set; }
            public int type { get; set; }
        }

        /// <summary>
        /// Property names here become the JSON keys of the occurrence body.
        /// </summary>
        internal class OcorrenciaRequest
        {
            public string cnpj { get; set; }
            public string locator { get; set; }
            public string occurrence { get; set; }
            public string dateOccurrence { get; set; }
            public string dateDone { get; set; }
            public string observations { get; set; }
            public int picturesCount { get; set; }
            public int audioCount { get; set; }
            public int batteryLevel { get; set; }
            public double latitude { get; set; }
            public double longitude { get; set; }
            public string status { get; set; }
            public int type { get; set; }
        }

        /// <summary>
        /// Occurrence reply, of which only guid is read.
        /// </summary>
        internal class OcorrenciaResponse
        {
            public int code { get; set; }
            public string guid { get; set; }
            public string message { get; set; }
        }
    }
}

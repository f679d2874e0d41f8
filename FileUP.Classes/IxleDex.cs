/*
 * Calls a remote API with a Bearer token. ScanBarcodeViaApi sends a base64 image and returns an
 * access key read from the reply. UploadComprovante sends a key with a base64 file to a
 * tenant-specific upload path. Both methods read token and the upload also reads tenant, so these
 * properties need values before either call. Neither method throws, and failures come back as the
 * string "False" or as false.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace FileUP.Classes
{
    public class IxleDex
    {
        public string tenant { get; set; }

        public string token { get; set; }

        public string cnpjRaiz { get; set; }

        /// <summary>
        /// Sends {"base64": ...} as UTF-8 JSON. It returns ChaveAcesso only when the reply is 2xx,
        /// success is true and the key is non-empty. Every other outcome, including exceptions
        /// written to the debug output, ends in the literal string "False", so callers must compare
        /// against that text rather than null.
        /// </summary>
        public async Task<string> ScanBarcodeViaApi(string base64)
        {
            try
            {
                HttpClient client = new HttpClient();
                HttpRequestMessage request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://ixledex.com.br/api/ia/process-barcode"),
                    Headers =
                    {
                        { "authorization", "Bearer " + this.token }
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(new
                    {
                        base64
                    }), System.Text.Encoding.UTF8, "application/json")
                };


                var response = await client.SendAsync(request);
                string responseBody = await response.Content.ReadAsStringAsync();

                // The body is read before the status check, but a non-2xx reply is simply dropped
                // without logging.
                if (response.IsSuccessStatusCode)
                {
                    var result = JsonConvert.DeserializeObject<dynamic>(responseBody);

                    bool success = result.success;
                    string chaveAcesso = result.ChaveAcesso;

                    // retorna apenas se success == true
                    if (success && !string.IsNullOrEmpty(chaveAcesso))
                    {
                        return chaveAcesso;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"ScanBarcodeViaApi error: {ex.Message}");
            }

            return "False";
        }


        /// <summary>
        /// Posts {base64, chave} as JSON to the upload path, with tenant inserted as a path
        /// segment. True means only a 2xx status, and any exception prints its message and yields
        /// false.
        /// </summary>
        public async Task<bool> UploadComprovante(string chave, string base64File)
        {
            try
            {
                HttpClient client = new HttpClient();
                var requestBody = new ComprovanteRequest
                {
                    base64 = base64File,
                    chave = chave
                };

                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://ixledex.com.br/api/v2/upload/" + this.tenant + "/image"),
                    Headers =
                    {
                        { "authorization", "Bearer " + this.token }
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
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        // ---------- Classes ----------
        public class ComprovanteRequest
        {
            public string base64 { get; set; }
            public string chave { get; set; }
        }
    }
}

/*
 * Posts the receipt images for one key to a configured endpoint with an API-key header and reports
 * success as a bool. URL, APIKey and cnpjRaiz are ordinary serializable settings. chave, chaveCte
 * and imagens are JsonIgnore, so they are left out whenever the object itself is serialized and
 * travel only in the body built by integraCanhoto.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class MO_TMS
    {
        public string URL { get; set; }
        public string APIKey { get; set; }
        public string cnpjRaiz { get; set; }
        [JsonIgnore]
        public string chave { get; set; }
        [JsonIgnore]
        public string chaveCte { get; set; }
        [JsonIgnore]
        public List<Imagen> imagens { get; set; }

        // Envia o canhoto (imagens) da NF-e ou do CT-e para o TMS da M.O.
        public async Task<bool> integraCanhoto()
        {
            try
            {
                HttpClient client = new HttpClient();
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, URL);
                request.Headers.Add("x-api-key", APIKey);
                // The body is built separately because the three fields it sends are JsonIgnore on
                // this class. A null imagens is sent as JSON null.
                request.Content = new StringContent(JsonConvert.SerializeObject(new { chave, chaveCte, imagens }), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(request);
                Console.WriteLine(await response.Content.ReadAsStringAsync());
                // Only a 2xx status counts as success.
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // An invalid URL or a network error is logged and reported as false rather than
                // thrown.
                return false;
            }
        }
    }
}

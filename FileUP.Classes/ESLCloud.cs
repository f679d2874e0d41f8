/*
 * Sends delivery proofs and occurrence events for freight documents to a per-tenant HTTPS API,
 * building each host from tenant and sending Token as a bearer header on every request. The upload
 * methods first choose the proof link. By default it points under identificador, but the Arquivo's
 * direct URL replaces it, or a proxy link does when that URL is an object-storage address. They
 * then post a JSON body, built from the nested DTO classes or from a text template. Each method
 * counts a call as successful only when the server answers 201 Created.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using static FileUP.Classes.SSW;
using System.Linq;

namespace FileUP.Classes
{
    public class ESLCloud
    {
        public int idCliente { get; set; }
        /// <summary>
        /// Subdomain placed before the API host in every request URL, so each tenant reaches its
        /// own endpoint.
        /// </summary>
        public string tenant { get; set; }
        /// <summary>
        /// Sent as "Bearer {Token}" in the Authorization header of every request.
        /// </summary>
        public string Token { get; set; }
        public int LastID { get; set; }
        public string pastaSaida { get; set; }

        /// <summary>
        /// Path segment of the default proof link, which the upload methods use when the Arquivo
        /// has no direct URL.
        /// </summary>
        public string identificador { get; set; }

        public bool Ativo { get; set; }

        public bool integraIDFrete { get; set; }

        public string CNPJRaiz { get; set; }

        /// <summary>
        /// Read by both occurrence methods. It holds one integer code, or several separated by
        /// commas, and each one is posted as its own event. It must not be null, and every
        /// comma-separated part must parse as an int.
        /// </summary>
        public string CodOcorrencia { get; set; }

        public int codOcorrencia { get; set; }

        public bool aplicaOcorrencia { get; set; }
        public bool alteraDataEntrega { get; set; }

        public bool downloadXML { get; set; }

        /// <summary>
        /// Posts the base64 image as a single image_base64 field to the delivery_receipts endpoint
        /// of the freight whose key is in the URL path.
        /// </summary>
        public async Task<RetornoIntegracao> UpCompIdFrete(string chave, string base64, Arquivo a)
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, $"https://{tenant}.eslcloud.com.br/api/v1/freights/{chave}/delivery_receipts");
            request.Headers.Add("Authorization", $"Bearer {Token}");
            var comprovante = new ComprovanteIDFrete { image_base64 = base64 };
            request.Content = new StringContent(JsonConvert.SerializeObject(comprovante,Formatting.Indented), null, "application/json");
            var response = client.SendAsync(request).GetAwaiter().GetResult();

            Console.WriteLine(await response.Content.ReadAsStringAsync());

            // Success depends only on the status code, so any other 2xx answer counts as failure.
            // The response body is returned as the message either way.
            return new RetornoIntegracao { 
                sucesso = response.StatusCode == HttpStatusCode.Created,
                mensagem = await response.Content.ReadAsStringAsync() };
        }


        /// <summary>
        /// Registers a proof link for a freight. The JSON nests the link under
        /// freight_delivery_receipt.freight and identifies the freight either by its key or by its
        /// barcode. Returns success on 201 Created, with the response text as the message.
        /// </summary>
        public async Task<RetornoIntegracao> UpCompCTe(string chave, string nomeArquivo, Arquivo a)
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, $"https://{tenant}.eslcloud.com.br/api/freight_delivery_receipts");
            request.Headers.Add("Authorization", $"Bearer {Token}");

            // Default link used when the Arquivo carries no direct URL: the named file under the
            // baixados folder of identificador.
            string url = $@"https://pelvilio.example/{identificador}/baixados/{nomeArquivo}";

            if (!string.IsNullOrEmpty(a.URLDireta))
            {
                // Object-storage addresses are not passed on as they are; they are swapped for a
                // proxy link whose query carries fileName, guid and tabela. Any other direct URL
                // is used after trimming surrounding whitespace.
                if (a.URLDireta.Contains("https://objectstorage.sa-vinhedo-1.oraclecloud.com"))
                {
                    url = "https://api.pelvilio.example/getOCIFile?fileName=" + a.fileName + "&idImagem=" + a.guid + "&tenant=" + a.tabela;
                }
                else
                {
                    url = a.URLDireta.Trim();
                }
                
            }


            var comprovante = new ComprovanteCTe
            {
                freight_delivery_receipt = new FreightDeliveryReceipt
                {
                    freight = new Freight
                    {
                        delivery_receipt_url = url
                    }
                }
                
            };

            // A key of exactly 44 characters is sent as cte_key, and any other length goes in
            // barcode. The unused one of the two is still serialized, as null, since Json.NET
            // includes nulls by default.
            if (chave.Length == 44)
            {
                comprovante.freight_delivery_receipt.freight.cte_key = chave;
            }
            else
            {
                comprovante.freight_delivery_receipt.freight.barcode = chave;
            }


            var content = new StringContent(JsonConvert.SerializeObject(comprovante, Formatting.Indented), null, "application/json");
            string dataRequest = JsonConvert.SerializeObject(comprovante, Formatting.Indented);
            request.Content = content;
            var response = client.SendAsync(request).GetAwaiter().GetResult();
            string responseContent = await response.Content.ReadAsStringAsync();

            // For a non-201 answer the body is parsed as ESLCloudUploadError inside a try, so a
            // body of another shape does not throw. The returned outcome still comes only from the
            // status code.
            if (response.StatusCode != HttpStatusCode.Created)
            {
                try
                {
                    var data = JsonConvert.DeserializeObject<ESLCloudUploadError>(await response.Content.ReadAsStringAsync());
                    string info = await response.Content.ReadAsStringAsync();
                }
                catch (Exception)
                {

                }
            }

            Console.WriteLine(response.Content);
            return new RetornoIntegracao
            {
                sucesso = response.StatusCode == HttpStatusCode.Created,
                mensagem = responseContent
            };
        }

        /// <summary>
        /// Registers a proof link for an invoice using only the Arquivo: its chave is the invoice
        /// key and its fileName names the default link. The body text is assembled by hand as
        /// freight_invoice_delivery_receipt.invoice with key and delivery_receipt_url. Success is a
        /// 201 answer, and the message is the response text.
        /// </summary>
        public async Task<RetornoIntegracao> UpCompNFe(Arquivo a)
        {
            string url = $@"https://pelvilio.example/{identificador}/baixados/{a.fileName}";

            if (!string.IsNullOrEmpty(a.URLDireta))
            {

                
                if (a.URLDireta.Contains("https://objectstorage.sa-vinhedo-1.oraclecloud.com"))
                {
                    url = "https://api.pelvilio.example/getOCIFile?fileName=" + a.fileName + "&idImagem=" + a.guid + "&tenant=" + a.tabela;
                }
                else
                {
                    url = a.URLDireta.Trim();
                }
            }

            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, $"https://{tenant}.eslcloud.com.br/api/freight_invoice_delivery_receipts");
            request.Headers.Add("Authorization", $"Bearer {Token}");
            var content = new StringContent("{\r\n    \"freight_invoice_delivery_receipt\": {\r\n        \n        \"invoice\": {\r\n            \n            \"key\": \"" + a.chave + "\",\r\n            \n            \"delivery_receipt_url\": \"" + url + "\"\r\n        }\r\n    }\r\n}", null, "application/json");
            request.Content = content;
            var response = client.SendAsync(request).GetAwaiter().GetResult();
            return new RetornoIntegracao
            {
                sucesso = response.StatusCode == HttpStatusCode.Created,
                mensagem = await response.Content.ReadAsStringAsync()
            };
        }

        /// <summary>
        /// Same request as the Arquivo-only overload, but key and file name are passed separately
        /// and only a bool is returned, true exactly when the answer is 201 Created. The response
        /// body is written to the console.
        /// </summary>
        public async Task<bool> UpCompNFe(string chave, string nomeArquivo, Arquivo a)
        {

            string url = $@"https://pelvilio.example/{identificador}/baixados/{nomeArquivo}";

            if (!string.IsNullOrEmpty(a.URLDireta))
            {
                if (a.URLDireta.Contains("https://objectstorage.sa-vinhedo-1.oraclecloud.com"))
                {
                    url = "https://api.pelvilio.example/getOCIFile?fileName=" + a.fileName + "&idImagem=" + a.guid + "&tenant=" + a.tabela;
                }
                else
                {
                    url = a.URLDireta.Trim();
                }
            }

            var client = new HttpClient();


            var request = new HttpRequestMessage(HttpMethod.Post, $"https://{tenant}.eslcloud.com.br/api/freight_invoice_delivery_receipts");
            request.Headers.Add("Authorization", $"Bearer {Token}");
            // Placeholders are substituted in order, @Chave then @Link. The last brace is appended
            // separately to close the outer object.
            var content = new StringContent((@"{
""freight_invoice_delivery_receipt"": {
""invoice"": {
""key"": ""@Chave"",
""delivery_receipt_url"": ""@Link""
}
}
" + "}")
.Replace("@Chave", chave)
.Replace("@Link", url), null, "application/json");
            request.Content = content;
            var response = client.SendAsync(request).GetAwaiter().GetResult();

            Console.WriteLine(await response.Content.ReadAsStringAsync());

            if(response.StatusCode != HttpStatusCode.Created)
            {
                try
                {
                    var data = JsonConvert.DeserializeObject<ESLCloudUploadError>(await response.Content.ReadAsStringAsync());
                } catch (Exception) 
                {
    
                }
            }

            return response.StatusCode == HttpStatusCode.Created;
        }

        /// <summary>
        /// Records one or more occurrences against an invoice key, each carrying the proof link, a
        /// user comment and a timestamp. Returns true only when every post got 201 Created.
        /// </summary>
        public async Task<bool> UpOcorrenciaNFe(string chave, DateTime date, string usuario, string nomeArquivo, Arquivo a)
        {
            string url = $@"https://pelvilio.example/{identificador}/baixados/{nomeArquivo}";

            

            if (!string.IsNullOrEmpty(a.URLDireta))
            {
                
                if (a.URLDireta.Contains("https://objectstorage.sa-vinhedo-1.oraclecloud.com"))
                {
                    url = "https://api.pelvilio.example/getOCIFile?fileName=" + a.fileName + "&idImagem=" + a.guid + "&tenant=" + a.tabela;
                }
                else
                {
                    url = a.URLDireta.Trim();
                }
            }
            

            HttpStatusCode statusCode = HttpStatusCode.Created;

            // A date part equal to DateTime's minimum, as with default(DateTime), means no date
            // was given, so NtpClient.GetBrasiliaTime supplies the time instead.
            if (date.Date == new DateTime(1, 1, 1))
            {
                date = NtpClient.GetBrasiliaTime();

            }
            // With a comma, for example "3,5", two separate posts go out with codes 3 and 5.
            // int.Parse accepts spaces around each part, but an empty part, as in "3,", throws
            // FormatException.
            if (CodOcorrencia.Contains(','))
            {

                foreach (var ocorrencia in CodOcorrencia.Split(','))
                {
                    var client = new HttpClient();
                    var request = new HttpRequestMessage(HttpMethod.Post, $"https://{tenant}.eslcloud.com.br/api/invoice_occurrences");
                    request.Headers.Add("Authorization", $"Bearer {Token}");
                    var ocorrenciaNFe = new OcorrenciaNFe();
                    ocorrenciaNFe.invoice_occurrence = new InvoiceOccurrence();
                    // An empty or null usuario falls back to the default value of
                    // InvoiceOccurrence.user.
                    ocorrenciaNFe.invoice_occurrence.comments = $"DOCUMENTO DIGITALIZADO POR PELVILIO - USUÁRIO: {(String.IsNullOrEmpty(usuario) ? ocorrenciaNFe.invoice_occurrence.user : usuario) }";
                    // The timestamp keeps hours and minutes, zeroes the seconds and appends a
                    // fixed -03:00 offset, so 14:07:59 becomes T14:07:00.000-03:00. The DateTime's
                    // Kind is ignored.
                    ocorrenciaNFe.invoice_occurrence.occurrence_at = date.ToString("yyyy-MM-dd") + "T" + date.ToString("HH:mm") + ":00.000-03:00";
                    ocorrenciaNFe.invoice_occurrence.occurrence = new Occurrence();
                    ocorrenciaNFe.invoice_occurrence.occurrence.code = int.Parse(ocorrencia);
                    ocorrenciaNFe.invoice_occurrence.invoice = new Invoice();
                    ocorrenciaNFe.invoice_occurrence.invoice.key = chave;
                    ocorrenciaNFe.invoice_occurrence.invoice.delivery_receipt_url = url;
                    string body = JsonConvert.SerializeObject(ocorrenciaNFe, Formatting.Indented);
                    request.Content = new StringContent(body, null, "application/json");
                    var response = client.SendAsync(request).GetAwaiter().GetResult();
                    // Only the first non-201 status is kept, so one failure among several codes
                    // makes the method return false even if later posts succeed. The loop still
                    // posts every code.
                    if (statusCode == HttpStatusCode.Created) statusCode = response.StatusCode;
                    var resposta = await response.Content.ReadAsStringAsync();
                }
            }
            else
            {
                var client = new HttpClient();
                var request = new HttpRequestMessage(HttpMethod.Post, $"https://{tenant}.eslcloud.com.br/api/invoice_occurrences");
                request.Headers.Add("Authorization", $"Bearer {Token}");
                var ocorrenciaNFe = new OcorrenciaNFe();
                ocorrenciaNFe.invoice_occurrence = new InvoiceOccurrence();
                ocorrenciaNFe.invoice_occurrence.comments =$"DOCUMENTO DIGITALIZADO POR PELVILIO - USUÁRIO: {(String.IsNullOrEmpty(usuario) ? ocorrenciaNFe.invoice_occurrence.user : usuario) }";
                ocorrenciaNFe.invoice_occurrence.occurrence_at = date.ToString("yyyy-MM-dd") + "T" + date.ToString("HH:mm") + ":00.000-03:00";
                ocorrenciaNFe.invoice_occurrence.occurrence = new Occurrence();
                ocorrenciaNFe.invoice_occurrence.occurrence.code = int.Parse(CodOcorrencia);
                ocorrenciaNFe.invoice_occurrence.invoice = new Invoice();
                ocorrenciaNFe.invoice_occurrence.invoice.key = chave;
                ocorrenciaNFe.invoice_occurrence.invoice.delivery_receipt_url = url;
                string body = JsonConvert.SerializeObject(ocorrenciaNFe, Formatting.Indented);
                request.Content = new StringContent(body, null, "application/json");
                var response = client.SendAsync(request).GetAwaiter().GetResult();
                // With a single code, the result is simply this post's status.
                statusCode = response.StatusCode;
            }

            
            return statusCode == HttpStatusCode.Created;

        }

        /// <summary>
        /// Records occurrences against a freight whose key goes in the URL path rather than in the
        /// body, and sends no invoice or proof link. Date handling, code splitting and the
        /// every-post-201 result rule are the same as in UpOcorrenciaNFe.
        /// </summary>
        public async Task<bool> UpOcorrenciaCTe(string chave, DateTime date, string usuario, string nomeArquivo, string latitude, string longitude, Arquivo a)
        {

            HttpStatusCode statusCode = HttpStatusCode.Created;

            if (date.Date == new DateTime(1, 1, 1))
            {
                date = NtpClient.GetBrasiliaTime();

            }
            if (CodOcorrencia.Contains(','))
            {

                foreach (var ocorrencia in CodOcorrencia.Split(','))
                {
                    var client = new HttpClient();
                    var request = new HttpRequestMessage(HttpMethod.Post, $"https://{tenant}.eslcloud.com.br/api/v1/freights/{chave}/invoice_occurrences");
                    request.Headers.Add("Authorization", $"Bearer {Token}");
                    var ocorrenciaCTe = new OcorrenciaCTe();
                    ocorrenciaCTe.invoice_occurrence = new InvoiceOccurrence();
                    ocorrenciaCTe.invoice_occurrence.comments =$"DOCUMENTO DIGITALIZADO POR PELVILIO - USUÁRIO: {(String.IsNullOrEmpty(usuario) ? ocorrenciaCTe.invoice_occurrence.user : usuario) }";
                    ocorrenciaCTe.invoice_occurrence.occurrence_at = date.ToString("yyyy-MM-dd") + "T" + date.ToString("HH:mm") + ":00.000-03:00";
                    ocorrenciaCTe.invoice_occurrence.occurrence = new Occurrence();
                    ocorrenciaCTe.invoice_occurrence.occurrence.code = int.Parse(ocorrencia);
                    // Coordinates are attached only when latitude is non-empty, and longitude is
                    // then copied as given, even if empty. Otherwise both go out as null.
                    if (!string.IsNullOrEmpty(latitude))
                    {
                        ocorrenciaCTe.invoice_occurrence.latitude = latitude;
                        ocorrenciaCTe.invoice_occurrence.longitude = longitude;
                    }
                    var content = new StringContent(JsonConvert.SerializeObject(ocorrenciaCTe, Formatting.Indented), null, "application/json");
                    request.Content = content;
                    var response = client.SendAsync(request).GetAwaiter().GetResult();
                    if (statusCode == HttpStatusCode.Created) statusCode = response.StatusCode;
                }
            }
            else
            {
                var client = new HttpClient();
                var request = new HttpRequestMessage(HttpMethod.Post, $"https://{tenant}.eslcloud.com.br/api/v1/freights/{chave}/invoice_occurrences");
                request.Headers.Add("Authorization", $"Bearer {Token}");
                var ocorrenciaCTe = new OcorrenciaCTe();
                ocorrenciaCTe.invoice_occurrence = new InvoiceOccurrence();
                ocorrenciaCTe.invoice_occurrence.comments =$"DOCUMENTO DIGITALIZADO POR PELVILIO - USUÁRIO: {(String.IsNullOrEmpty(usuario) ? ocorrenciaCTe.invoice_occurrence.user : usuario) }";
                ocorrenciaCTe.invoice_occurrence.occurrence_at = date.ToString("yyyy-MM-dd") + "T" + date.ToString("HH:mm") + ":00.000-03:00";
                ocorrenciaCTe.invoice_occurrence.occurrence = new Occurrence();
                ocorrenciaCTe.invoice_occurrence.occurrence.code = int.Parse(CodOcorrencia);
                if (!string.IsNullOrEmpty(latitude))
                {
                    ocorrenciaCTe.invoice_occurrence.latitude = latitude;
                    ocorrenciaCTe.invoice_occurrence.longitude = longitude;
                }
                var content = new StringContent(JsonConvert.SerializeObject(ocorrenciaCTe, Formatting.Indented), null, "application/json");
                string requestString = JsonConvert.SerializeObject(ocorrenciaCTe, Formatting.Indented);
                request.Content = content;
                var response = client.SendAsync(request).GetAwaiter().GetResult();
                statusCode = response.StatusCode;

                var resposta = await response.Content.ReadAsStringAsync();
            }


            return statusCode == HttpStatusCode.Created;
        }
        /// <summary>
        /// Body for UpCompIdFrete. Property names are used unchanged as JSON keys, as in the other
        /// nested classes.
        /// </summary>
        public class ComprovanteIDFrete
        {

            public string image_base64 { get; set; }

        }


        /// <summary>
        /// Shape tried for non-201 response bodies in UpCompCTe and the bool UpCompNFe, always
        /// inside a try block.
        /// </summary>
        public class ESLCloudUploadError
        {
            public string errors { get; set; }
        }
        public class Invoice
        {
            public string key { get; set; }
            public string delivery_receipt_url { get; set; }
        }

        /// <summary>
        /// Occurrence payload shared by both wrappers. Members the caller leaves unset, such as
        /// receiver and document_number, are serialized as null.
        /// </summary>
        public class InvoiceOccurrence
        {
            public string receiver { get; set; }
            public string document_number { get; set; }
            public string comments { get; set; }
            public string occurrence_at { get; set; }

            /// <summary>
            /// A public field rather than a property, but Json.NET still writes it to the JSON as
            /// user. It also fills the comment's user name when usuario is empty.
            /// </summary>
            public string user = "JALRIRO";
            public Occurrence occurrence { get; set; }
            public Invoice invoice { get; set; }

            public string latitude { get; set; }

            public string longitude { get; set; }
        }

        public class Occurrence
        {
            public int code { get; set; }
        }
        public class OcorrenciaNFe
        {
            public InvoiceOccurrence invoice_occurrence { get; set; }
        }

        /// <summary>
        /// Same shape as OcorrenciaNFe. The two differ only in which endpoint they are posted to
        /// and whether invoice is filled.
        /// </summary>
        public class OcorrenciaCTe
        {
            public InvoiceOccurrence invoice_occurrence { get; set; }
        }

        /// <summary>
        /// UpCompCTe sets only one of cte_key or barcode, so the other goes out as null.
        /// </summary>
        public class Freight
        {
            public string cte_key { get; set; }
            public string barcode { get; set; }
            public string delivery_receipt_url { get; set; }
        }

        public class FreightDeliveryReceipt
        {
            public Freight freight { get; set; }
        }

        public class ComprovanteCTe
        {
            public FreightDeliveryReceipt freight_delivery_receipt { get; set; }
        }



    }

}

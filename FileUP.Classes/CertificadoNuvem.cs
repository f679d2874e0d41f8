/*
 * Lists a tenant's certificates held by a remote signing service, signs Base64 PDFs with one of
 * them, and checks a certificate's expiry. Every request carries a bearer token from
 * SupabaseHelper and throws on a non-success status. Certificate, Data and APIResponse mirror the
 * listing's JSON envelope, and GetCertificados unwraps it into CertificadoNuvem objects. Their id
 * then selects the certificate in AssinarDocumento, so a signing instance needs an id taken from
 * that list.
 */
using Microsoft.SqlServer.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using static System.Net.WebRequestMethods;
using File = System.IO.File;

namespace FileUP.Classes
{
    /// <summary>
    /// One entry of data.certificates in the listing response.
    /// </summary>
    public class Certificate
    {
        public string id { get; set; }
        public string name { get; set; }
        public string subject { get; set; }
        public string issuer { get; set; }
        public DateTime validUntil { get; set; }
        public string cnpjCompleto { get; set; }
        public string cnpjRaiz { get; set; }
        public bool isActive { get; set; }
        public bool isDefault { get; set; }
        public string status { get; set; }
        public int daysUntilExpiry { get; set; }
        public bool canSign { get; set; }
        public bool certificateExists { get; set; }
        public DateTime uploadedAt { get; set; }
    }
    public class Data
    {
        public string tenantIdentifier { get; set; }
        public string tenantName { get; set; }
        public List<Certificate> certificates { get; set; }
        public int totalCertificates { get; set; }
        public int activeCertificates { get; set; }
        public int validCertificates { get; set; }
    }
    /// <summary>
    /// Top-level envelope: a success flag plus the data object, of which only data is read below.
    /// </summary>
    public class APIResponse
    {
        public bool success { get; set; }
        public Data data { get; set; }
    }
    public class CertificadoNuvem
    {
        /// <summary>
        /// Root that each endpoint path below is appended to.
        /// </summary>
        internal readonly static string _baseUrl = "https://ixledex.example/api";
        internal HttpClient _httpClient;

        public string id { get; set; }
        public string subject { get; set; }
        public string name { get; set; }

        public DateTime validUntil { get; set; }

        public string cnpjCompleto { get; set; }

        public string cnpjRaiz { get; set; }
        public bool isActive { get; set; }
        public bool isDefault { get; set; }

        public string status { get; set; }

        public int daysUntilExpiry { get; set; }

        public bool canSign { get; set; }
        public bool certificateExists { get; set; }

        public DateTime uploadedAt { get; set; }

        public static async Task<List<CertificadoNuvem>> GetCertificados(string tenantIdentifier)
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Get, _baseUrl + "/tenants/" + tenantIdentifier + "/certificates");

            // A token is fetched for each call before the request is sent.
            request.Headers.Add("Authorization", "Bearer " + await SupabaseHelper.GetAuthenticatedTokenAsync());
            var response = await client.SendAsync(request);
            response.EnsureSuccessStatusCode();
            var responseBody = await response.Content.ReadAsStringAsync();
            Console.WriteLine(responseBody);
            var apiResponse = JsonConvert.DeserializeObject<APIResponse>(responseBody);
            // Re-serializes the Certificate list and reads it back as CertificadoNuvem, copying
            // properties whose names match, so issuer is dropped. A response without data throws
            // NullReferenceException here, and a null certificates list comes back as null.
            return JsonConvert.DeserializeObject<List<CertificadoNuvem>>(JsonConvert.SerializeObject(apiResponse.data.certificates));

        }
        public async Task<dynamic> AssinarDocumento(string base64, string tenantIdentifier, string email = "ixledex@pelvilio.example")
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, _baseUrl + "/pdf/sign-with-tenant-certificate");
            // Request body: the PDF as Base64, the tenant, this instance's id as certificateId,
            // and options for a visible signature whose contactInfo is the email argument.
            var body = new
            {
                file = base64,
                tenantIdentifier = tenantIdentifier,
                certificateId = this.id,
                options = new
                {
                    reason = "Certificação Comprovante",
                    location = "Brasil",
                    contactInfo = email,
                    name = "Assinado digitalmente",
                    visible = true
                }
            };
            request.Headers.Add("Authorization", "Bearer " + await SupabaseHelper.GetAuthenticatedTokenAsync());
            var content = new StringContent(JsonConvert.SerializeObject(body, Formatting.Indented), null, "application/json");
            request.Content = content;
            var response = await client.SendAsync(request);
            response.EnsureSuccessStatusCode();
            Console.WriteLine(await response.Content.ReadAsStringAsync());
            // DeserializeObject<object> yields a Json.NET JObject or JArray, so callers read its
            // fields dynamically.
            return JsonConvert.DeserializeObject<object>(await response.Content.ReadAsStringAsync());
        }
        /// <summary>
        /// Applies the same expiry rule as Certificado.validarCertificado, but takes validUntil
        /// from the listing, so no file or password is needed. Because the comparison is strictly
        /// greater, a certificate still counts as valid at its exact expiry instant.
        /// </summary>
        public bool validarCertificado()
        {
            try
            {
                DateTime expirationDate = this.validUntil;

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

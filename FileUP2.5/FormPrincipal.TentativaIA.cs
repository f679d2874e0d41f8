/*
 * Posts a base64-encoded document to a given endpoint for extraction and maps the JSON reply into
 * a ResultadoProcessamentoIA. The caller supplies the endpoint and whether this attempt is the
 * fallback. That flag is stored on the result and picks the endpoint label in HTTP error messages.
 * A non-200 status or any thrown exception returns a result with Sucesso false and a message
 * instead of propagating.
 */
using FileUP.Classes;
using MetroFramework.Forms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.RegularExpressions;


namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {
        private async Task<ResultadoProcessamentoIA> TentarProcessarDocumentoIA(string base64, string endpoint, bool isFallback)
        {
            // Set before the try so that failure results also report which attempt produced them.
            ResultadoProcessamentoIA resultado = new ResultadoProcessamentoIA { UsouFallback = isFallback };

            try
            {
                var client = new HttpClient();
                var request = new HttpRequestMessage(HttpMethod.Post, endpoint);
                request.Headers.Add("Authorization", "Bearer " + await SupabaseHelper.GetAuthenticatedTokenAsync());

                var requestBody = new RequestIA
                {
                    base64 = base64,
                    modelo = "llama33",
                    tenantIdentifier = configuracoes.tenant.tenantIdentifier
                };

                var jsonContent = JsonConvert.SerializeObject(requestBody);
                var content = new StringContent(jsonContent, null, "application/json");
                request.Content = content;

                var response = await client.SendAsync(request);
                // Only 200 counts as success; any other code, including other 2xx codes, is
                // reported as an error.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    resultado.Sucesso = false;
                    resultado.MensagemErro = $"Erro HTTP {response.StatusCode} no endpoint {(isFallback ? "Paddle" : "Principal")}";
                    return resultado;
                }

                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine(responseContent);

                dynamic resultJson = JsonConvert.DeserializeObject<dynamic>(responseContent);

                // Keeps digits only, so "000.123-4" becomes "0001234"; a missing field yields an
                // empty string.
                string nf = Regex.Replace(resultJson.NumeroNotaFiscal?.ToString() ?? "", @"[^\d]", "");
                string serie = resultJson.SerieNF?.ToString() ?? "";

                resultado.Sucesso = true;
                resultado.NumeroNotaFiscal = nf;
                resultado.SerieNF = serie;

                // When the reply has no Chaves, the property is left as initialized; otherwise
                // each element is stored as its string form.
                if (resultJson.Chaves != null)
                {
                    resultado.Chaves = new List<string>();
                    foreach (var chave in resultJson.Chaves)
                    {
                        resultado.Chaves.Add(chave.ToString());
                    }
                }

                if (resultJson.Comprovantes != null)
                {
                    // The dynamic value is converted at runtime to the property's type; a mismatch
                    // throws and is reported by the catch below.
                    resultado.Comprovantes = resultJson.Comprovantes;
                }

                return resultado;
            }
            catch (Exception ex)
            {
                // Also catches token, network and JSON parsing failures.
                resultado.Sucesso = false;
                resultado.MensagemErro = "Exceção no processamento IA: " + ex.Message;
                return resultado;
            }
        }
    }
}

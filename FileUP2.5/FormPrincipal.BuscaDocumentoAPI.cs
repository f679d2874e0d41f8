/*
 * Looks up receipt documents in a remote API by invoice number and optional series, and returns
 * the outcome as a ResultadoProcessamentoIA. It builds a filtered GET URL from the tenant in
 * configuracoes, sends it with a bearer token from SupabaseHelper, and reads the JSON reply
 * through a dynamic object. On a non-200 status, an empty result or any exception, it returns
 * Sucesso false with a message rather than throwing.
 */
using System;
using System.Net.Http;
using System.Windows.Forms;
using MetroFramework.Forms;
using FileUP.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Security.Cryptography;
using System.CodeDom;
using System.Net;
using System.Net.Mail;
using System.Web;

namespace FileUP2._5
{
    public partial class FormPrincipal : MetroForm
    {
        private async Task<ResultadoProcessamentoIA> BuscarDocumentoNaAPI(string numeroNF, string serie)
        {
            ResultadoProcessamentoIA resultado = new ResultadoProcessamentoIA();

            try
            {
                HttpClient client = new HttpClient();
                // JsonConvert.ToString turns each value into a quoted JSON string literal, which
                // is then URL-escaped. The series filter is added only when serie is non-empty,
                // and AND joins it to the invoice filter. Only page 1 of 100 rows is requested, so
                // at most 100 matches come back.
                var url = $"https://api.receipts.example/api/v2/views/comprovantes?tenantIdentifier=" + configuracoes.tenant.tenantIdentifier + "&tenantName=" + configuracoes.tenant.tenantName + $"&page=1&pageSize=100&logicOperator=AND&useSimpleView=true&filters=[{{\"field\":\"NF\",\"operator\":\"equals\",\"value\":{Uri.EscapeDataString(JsonConvert.ToString(numeroNF))}}}" +
    (!string.IsNullOrEmpty(serie) ? $",{{\"field\":\"Serie\",\"operator\":\"equals\",\"value\":{Uri.EscapeDataString(JsonConvert.ToString(serie))}}}" : "") +
    "]";

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Headers.Add("Authorization", "Bearer " + await SupabaseHelper.GetAuthenticatedTokenAsync());

                HttpResponseMessage response = await client.SendAsync(request);

                // Only an exact 200 counts as success; any other status, including other 2xx
                // codes, is reported as an error.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    resultado.Sucesso = false;
                    resultado.MensagemErro = "Erro ao consultar API de comprovantes";
                    return resultado;
                }

                string responseContent = await response.Content.ReadAsStringAsync();
                Console.WriteLine(responseContent);
                // With dynamic access, a reply that lacks data or CHAVE_DE_ACESSO throws at run
                // time and ends up in the catch below.
                dynamic resultJson = JsonConvert.DeserializeObject(responseContent);

                // Verificar se encontrou documentos
                if (resultJson.data.Count == 0)
                {
                    resultado.Sucesso = false;
                    resultado.MensagemErro = "Nenhum documento encontrado na consulta";
                    return resultado;
                }

                resultado.Sucesso = true;
                resultado.DadosCompletos = resultJson;
                resultado.NumeroNotaFiscal = numeroNF;
                resultado.SerieNF = serie;

                // Buscar CHAVE_DE_ACESSO quando houver um único documento
                if (resultJson.data.Count == 1)
                {
                    // With two or more matches, ChaveAcesso keeps its default, and the caller must
                    // choose from DadosCompletos.
                    resultado.ChaveAcesso = resultJson.data[0].CHAVE_DE_ACESSO;
                }

                return resultado;
            }
            catch (Exception ex)
            {
                // This also catches failures while fetching the token, network errors and JSON
                // parse errors.
                resultado.Sucesso = false;
                resultado.MensagemErro = $"Exceção ao buscar documento: {ex.Message}";
                return resultado;
            }
        }
    }
}

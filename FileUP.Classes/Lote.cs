/*
 * Holds a batch of Arquivo items and reports on it in two ways. toHTML renders an HTML summary
 * table for mail, and the nested integraLote posts the batch as JSON to the central API. Both read
 * the same arquivos list, so the per-file processado, integrado, status and OBS values must be
 * final before either runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class Lote
    {
        public int loteID { get; set; }
        public string loteIdentifier { get; set; }
        public List<Arquivo> arquivos { get; set; } = new List<Arquivo>();
        public bool integrado { get; set; }

        // Relatório do lote: cada arquivo com sua chave, status e observações
        public Task<string> toHTML(Configuracoes configuracoes)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<html><head><meta charset=\"utf-8\"></head><body style=\"font-family:Segoe UI,Arial\">");
            html.Append("<h2>FileUP - Lote " + loteID + "</h2>");
            // Free text is HTML-encoded. A null usuario gives an empty name, not an exception.
            html.Append("<p>Identificador: " + WebUtility.HtmlEncode(loteIdentifier) + "<br>Tenant: " + WebUtility.HtmlEncode(configuracoes.tabela)
                + "<br>Usuário: " + WebUtility.HtmlEncode(configuracoes.usuario?.Nome) + "<br>Data: " + NtpClient.GetBrasiliaTime().ToString("dd/MM/yyyy HH:mm") + "</p>");
            // Erros counts the files that are not processed, so Processados plus Erros equals the
            // total, while Integrados can overlap either. With 5 files, 3 processed and 2
            // integrated, the line reads 5, 3, 2 and 2.
            html.Append("<p>Total de documentos: " + arquivos.Count + " | Processados: " + arquivos.Count(a => a.processado)
                + " | Integrados: " + arquivos.Count(a => a.integrado) + " | Erros: " + arquivos.Count(a => !a.processado) + "</p>");
            html.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"4\"><tr><th>Arquivo</th><th>Chave</th><th>Status</th><th>Processado</th><th>Integrado</th><th>OBS</th></tr>");
            foreach (Arquivo a in arquivos)
            {
                // The original file name is shown when present, otherwise the stored fileName. OBS
                // is encoded first and then CRLF becomes <br>, so the failure lines appended by
                // Tools.EnviarComprovante show as separate lines. A null OBS leaves the cell
                // empty.
                html.Append("<tr><td>" + WebUtility.HtmlEncode(a.originalFileName ?? a.fileName) + "</td><td>" + WebUtility.HtmlEncode(a.chave) + "</td><td>" + NomeStatus(a.status)
                    + "</td><td>" + (a.processado ? "SIM" : "NÃO") + "</td><td>" + (a.integrado ? "SIM" : "NÃO") + "</td><td>"
                    + WebUtility.HtmlEncode(a.OBS)?.Replace("\r\n", "<br>") + "</td></tr>");
            }
            html.Append("</table></body></html>");
            // The HTML is built synchronously and returned as an already completed task.
            return Task.FromResult(html.ToString());
        }

        // Primeiro nome declarado para o valor (os demais são sinônimos do mesmo status)
        private static string NomeStatus(Enum.Status status)
        {
            // First throws when the value matches no named member, for example an undefined
            // numeric value.
            return typeof(Enum.Status).GetFields().First(f => f.IsStatic && status.Equals(f.GetValue(null))).Name;
        }

        public class integraLote
        {
            public Lote lote { get; set; }
            public Configuracoes configuracoes { get; set; }

            // Envia o lote processado para a API central
            public async Task<bool> uploadLote()
            {
                // The enum status is sent by name through ToString. lote and configuracoes must
                // both be set, or building the body throws.
                var corpo = new
                {
                    lote.loteID,
                    lote.loteIdentifier,
                    tenant = configuracoes.tabela,
                    configuracoes.tenant?.tenantIdentifier,
                    usuario = configuracoes.usuario?.Email,
                    arquivos = lote.arquivos.Select(a => new { a.guid, a.chave, a.fileName, a.originalFileName, a.processado, a.integrado, status = a.status.ToString(), a.OBS })
                };
                HttpClient client = new HttpClient();
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/uploadLote");
                request.Headers.Add("x-api-key", "API_KEY_PLACEHOLDER");
                request.Content = new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.SendAsync(request);
                Console.WriteLine(await response.Content.ReadAsStringAsync());
                // Only a 2xx status returns true. The reply is only logged, and network exceptions
                // propagate to the caller.
                return response.IsSuccessStatusCode;
            }
        }
    }
}

/*
 * Carries one file's state: source and output paths and names, flags for signing, processing and
 * integration, and an Enum.Status. Both lookups build SQL text and post it as plain text, with an
 * x-api-key header, to one raw-query endpoint. GetDados hands back the JSON body as is. TrocaCod
 * takes one Chave value from the body and picks its database and table by the Tenant's vers, the
 * field that Configuracoes.GetTenants fills with v1 or v2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class Arquivo
    {
        public int loteID { get; set; }
        public string loteIdentifier { get; set; }
        public string originalPath { get; set; }
        public string originalFileName { get; set; }
        public string fileName { get; set; }
        public string valorExtra { get; set; }
        public string outPath { get; set; }
        public string URLDireta { get; set; }
        public string OBS { get; set; }
        public string chave { get; set; }
        public string tabela { get; set; }
        public bool assinado { get; set; }
        public bool processado { get; set; }
        public bool integrado { get; set; }
        public string dados { get; set; }
        public string guid { get; set; }
        public DateTime dataEntrega { get; set; }
        public Enum.Status status { get; set; }
        
        /// <summary>
        /// The body text is returned whatever the status code, so callers must parse the JSON rows
        /// themselves.
        /// </summary>
        internal async Task<string> GetDados(string chave, string tabela)
        {
            // Single quotes in the key are doubled so it stays inside the SQL literal: tabela
            // Cliente and chave O'Neil give select * from DadosCliente where Chave = 'O''Neil'. A
            // null chave yields an empty literal.
            string body = "select * from Dados" + tabela + " where Chave = '" + chave?.Replace("'", "''") + "'";
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/novaGen?raw");
            request.Headers.Add("x-api-key", "API_KEY_PLACEHOLDER");
            var content = new StringContent(body, null, "text/plain");
            request.Content = content;
            var response = await client.SendAsync(request);
            Console.WriteLine(await response.Content.ReadAsStringAsync());
            return await response.Content.ReadAsStringAsync();
        }
        public async Task<string> TrocaCod(string chave, string tabela, string campoChave, string campoExterno, Tenant tenant)
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/novaGen?raw");
            request.Headers.Add("x-api-key", "API_KEY_PLACEHOLDER");
            // tenant must be non-null, since vers is read outside the try. v1 tenants query
            // Dados{tabela} in novaGen, while v2 tenants query the shared tbdDados in Comprovantes
            // with a tenantIdentifier filter. For v2 with campoChave Chave, campoExterno NF and
            // chave 12, the text is use Comprovantes select Chave as Chave from tbdDados where NF
            // = '12' and tenantIdentifier = 'id'.
            string query = (tenant.vers == "v1" ? "use novaGen" : "use Comprovantes")
                            + " select " + campoChave + " as Chave from "
                            + (tenant.vers == "v1" ? "Dados" + tabela : "tbdDados")
                            + " where " + campoExterno + " = '" + chave?.Replace("'", "''") + "' "
                            + (tenant.vers == "v2" ? "and tenantIdentifier = '" + tenant.tenantIdentifier?.Replace("'", "''") + "'" : "");
            var content = new StringContent(query, null, "text/plain");
            request.Content = content;
            var response = client.SendAsync(request).GetAwaiter().GetResult();
            // Takes Chave from the first row. An empty array, a non-JSON body or a missing column
            // all land in the catch and return the string False instead of throwing.
            try { return JsonConvert.DeserializeObject<List<dynamic>>(await response.Content.ReadAsStringAsync())[0].Chave; }
            catch { return "False"; }
        }
        public class UploadFile
        {
            public string chave { get; set; }
            public string nomeArquivo { get; set; }
            public string endArquivo { get; set; }
            public string Caixa { get; set; }
            public string idImagem { get; set; }
            public string base64 { get; set; }
            public int idTipoDocumento { get; set; }
            public string userID { get; set; }
            public string loteIdentifier { get; set; }
            public long fileSize { get; set; }
            public DateTime? dtEntrega { get; set; }
            public bool? isDevolucao { get; set; }
        }
    }
}

/*
 * Holds one configuration profile: folders, certificate settings, a Tenant, feature switches and
 * per-integration settings, shaped so that rows from tbdConfigFileUP deserialize into it by column
 * name. Each loader sends SQL text as a plain-text POST with an x-api-key header to the same
 * raw-query endpoint. It throws HttpRequestException on a non-success status and deserializes the
 * returned JSON array into a typed list. No loader reads or changes the instance's own properties,
 * so they can be called on a freshly created Configuracoes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class Configuracoes
    {
        public string pastaEntrada { get; set; }
        public string pastaSaida { get; set; }
        public string certificadoPFX { get; set; }
        public string senhaCertificado { get; set; }
        public string tabela { get; set; }
        /// <summary>
        /// A Tenant like those GetTenants returns; when passed to Arquivo.TrocaCod, its vers
        /// selects the query form there.
        /// </summary>
        public Tenant tenant { get; set; }
        public string campoExtra { get; set; }
        public bool utilizaCampoExtra { get; set; }
        public bool ocultarProcessados { get; set; }
        public bool multiplosCertificados { get; set; }
        public bool lerCodigoBarras { get; set; }
        public bool integraAPI { get; set; }
        public bool integraESLCloud { get; set; }
        public bool integraBox { get; set; }
        public bool integraLanveren { get; set; }
        public bool integraCRM { get; set; }
        public bool integraGalneto { get; set; }
        public bool integraMO { get; set; }
        public bool integraSSW { get; set; }
        public bool integraESLDesk { get; set; }
        public bool integraNFServico { get; set; }
        public bool integraRuntec { get; set; }
        public bool integraGWCloud { get; set; }
        public bool integraIxleDex { get; set; }
        public bool integraTranzit { get; set; }
        public bool integraWayOut { get; set; }
        public bool uploadFTPExterno { get; set; }
        public bool nomeiaPeloDoc { get; set; }
        public bool usaTrocaCod { get; set; }
        public bool firstPageOnly { get; set; }
        public bool leCode39 { get; set; }
        public bool documentosDiversos { get; set; }
        public bool checarDocumentos { get; set; }
        public bool verificaDigitos { get; set; }
        public bool uploadDiretoBucket { get; set; }
        public bool moveErro { get; set; }
        public bool integraMultiCTe { get; set; }
        public bool integraBrudam { get; set; }
        public bool isComprovantes { get; set; }
        public bool importaCaixa { get; set; }
        public string posicaoCaixa { get; set; }
        public bool validaSerialScanner { get; set; }
        public string serialNumberScanner { get; set; }
        public bool leituraIA { get; set; }
        /// <summary>
        /// As TrocaCod arguments, campoChave is the column returned as Chave and campoExterno is
        /// the column compared with the incoming key; both go into the SQL text as given.
        /// </summary>
        public string campoChave {get;set; }
        public string campoExterno { get; set; }
        public bool loginSupabase { get; set; }
        public string splitPrefix { get; set; }
        public Wayout configWayOut { get; set; }
        public Brudam brudamConfig { get; set; }
        public EasyDoc configLanveren { get; set; }
        public EasyDoc configCRM { get; set; }
        public Runtec configRuntec { get; set; }
        public GWCloud configGWCloud { get; set; }
        public List<IxleDex> configIxleDex { get; set; }
        public List<Tranzit> configTranzit { get; set; }
        public int lotes { get; set; }
        public string email { get; set; }
        public Usuario usuario { get; set; }
        public List<ESLCloud> configESL { get; set; }
        /// <summary>
        /// certificados holds file-based Certificado entries, and certificadosNuvem holds entries
        /// of the shape GetCertificados returns.
        /// </summary>
        public List<Certificado> certificados { get; set; }
        public bool assinaCertificadoNuvem { get; set; }
        public List<CertificadoNuvem> certificadosNuvem { get; set; }
        public List<MultiCTe_NFe> multiCTe_NFe { get; set; }
        public MO_TMS configuracoesMO { get; set; }
        public ESLDesk configuracoesESLDesk { get; set; }
        public SSW configuracoesSSW { get; set; }
        public List<SSW> configSSW { get; set; }
        public FTP ftpExterno { get; set; }


        /// <summary>
        /// Reads every row of tbdConfigESLCloud. The send is waited on synchronously before the
        /// body is read, so the calling thread blocks until the response arrives.
        /// </summary>
        public async Task<List<ESLCloud>> GetESLCloudConfig()
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/novaGen?raw");
            request.Headers.Add("x-api-key", "API_KEY_PLACEHOLDER");
            var content = new StringContent("select * from tbdConfigESLCloud", null, "text/plain");
            request.Content = content;
            var response = client.SendAsync(request).GetAwaiter().GetResult();
            response.EnsureSuccessStatusCode();
            // The body is read twice, once for console output and once for parsing; both reads
            // return the same buffered text.
            Console.WriteLine(await response.Content.ReadAsStringAsync());
            List<ESLCloud> configs = JsonConvert.DeserializeObject<List<ESLCloud>>(await response.Content.ReadAsStringAsync());
            return configs;
        }
        public async Task<List<SSW>> GetSSWConfig()
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/novaGen?raw");
            request.Headers.Add("x-api-key", "API_KEY_PLACEHOLDER");
            // The leading use Comprovantes runs the select against the Comprovantes database.
            var content = new StringContent("use Comprovantes select * from tbdConfigSSW", null, "text/plain");
            request.Content = content;
            var response = client.SendAsync(request).GetAwaiter().GetResult();
            response.EnsureSuccessStatusCode();
            Console.WriteLine(await response.Content.ReadAsStringAsync());
            List<SSW> configs = JsonConvert.DeserializeObject<List<SSW>>(await response.Content.ReadAsStringAsync());
            return configs;
        }
        public async Task<List<Configuracoes>> GetFileUpAUTOConfigs()
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/novaGen?raw");
            // Sends a different x-api-key value from the other loaders.
            request.Headers.Add("x-api-key", "CONFIG_API_KEY_PLACEHOLDER");
            var content = new StringContent("select * from tbdConfigFileUP", null, "text/plain");
            request.Content = content;
            var response = await client.SendAsync(request);
            response.EnsureSuccessStatusCode();
            // Each returned row becomes one Configuracoes. JSON columns with no matching property
            // are ignored, and properties with no column keep their defaults.
            return JsonConvert.DeserializeObject<List<Configuracoes>>(await response.Content.ReadAsStringAsync());
        }
        public async Task<List<Tenant>> GetTenants()
        {
            // Builds one list from two sources. Every base table whose name starts with Dados
            // becomes a v1 tenant named by removing Dados, so DadosCliente gives Cliente with DB
            // novaGen. One Guid is generated per call and inlined, so all v1 rows share it and it
            // changes on every call. v2 tenants come from tbdTenants with their stored
            // identifiers. UNION drops duplicate rows, and the result is ordered by tenantName.
            string body = "(SELECT REPLACE(TABLE_NAME, 'Dados', '') as tenantName, 'novaGen' as DB, 'v1' as vers, '" + Guid.NewGuid() + "' as tenantIdentifier\r\n" +
                "      FROM INFORMATION_SCHEMA.TABLES\r\n" +
                "      WHERE TABLE_TYPE = 'BASE TABLE' AND TABLE_NAME LIKE 'Dados%')\r\n" +
                "      UNION\r\n" +
                "      SELECT tenantName, 'comprovantes' as DB, 'v2' as vers, tenantIdentifier \r\n" +
                "      FROM [Comprovantes].Comprovantes.dbo.tbdTenants\r\n" +
                "      ORDER BY tenantName";
            Console.WriteLine(body);
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, "https://api.pelvilio.example/novaGen?raw");
            request.Headers.Add("x-api-key", "API_KEY_PLACEHOLDER");
            var content = new StringContent(body, null, "text/plain");
            request.Content = content;
            var response = await client.SendAsync(request);
            response.EnsureSuccessStatusCode();
            Console.WriteLine(await response.Content.ReadAsStringAsync());
            Console.WriteLine(response.Content);
            // Columns map by name onto Tenant's four properties, and extra columns are ignored.
            List<Tenant> tenants = JsonConvert.DeserializeObject<List<Tenant>>(await response.Content.ReadAsStringAsync());

            return tenants;
        }
    }
}

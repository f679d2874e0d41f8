/*
 * Talks SOAP to a tenant endpoint in two steps. EnviarStreamImagemCanhoto uploads the image and
 * returns an identifier in aObjeto, and EnviarImagemCanhoto then links that identifier to an NF-e
 * key with a delivery date. EnviarSoap builds the envelope with the token in the header and posts
 * it over http or https. It converts the XML reply to JSON so the nested classes can bind it.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Newtonsoft.Json;

namespace FileUP.Classes
{
    public class MultiCTe_NFe
    {
        public string tenant { get; set; }
        public string token { get; set; }
        public string idUsuario { get; set; }
        public string CNPJRaiz { get; set; }
        /// <summary>
        /// EnviarSoap takes the scheme from its own usaHttp argument, which the public methods pass
        /// explicitly; this property is not read there.
        /// </summary>
        public bool usaHttp { get; set; }

        // Envia a imagem do canhoto; aObjeto traz o identificador da imagem recebida
        public Task<RetornoSoap> EnviarStreamImagemCanhoto(string base64, bool usaHttp)
        {
            // Base64 text contains only letters, digits, '+', '/' and '=', so it can go into the
            // XML unescaped.
            return EnviarSoap("EnviarStreamImagemCanhoto", "<tem:imagem>" + base64 + "</tem:imagem>", usaHttp);
        }

        // Vincula a imagem enviada à NF-e, com a data de entrega
        public Task<RetornoSoap> EnviarImagemCanhoto(string idImagem, string chave, DateTime dataEntrega, bool usaHttp)
        {
            // The image id and user id are escaped, while the key is inserted as given. The date
            // has the form yyyy-MM-ddTHH:mm:ss with no offset.
            return EnviarSoap("EnviarImagemCanhoto", "<tem:tokenImagem>" + SecurityElementEscape(idImagem) + "</tem:tokenImagem><tem:chaveNFe>" + chave
                + "</tem:chaveNFe><tem:dataEntrega>" + dataEntrega.ToString("yyyy-MM-ddTHH:mm:ss") + "</tem:dataEntrega><tem:idUsuario>" + SecurityElementEscape(idUsuario) + "</tem:idUsuario>", usaHttp);
        }

        private static string SecurityElementEscape(string valor)
        {
            // Null becomes an empty element, and XML special characters become entities.
            return System.Security.SecurityElement.Escape(valor ?? string.Empty);
        }

        private async Task<RetornoSoap> EnviarSoap(string metodo, string parametros, bool usaHttp)
        {
            // metodo serves as the body element name and as the SOAPAction suffix, so it must
            // match the operation name exactly.
            string envelope = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:tem=\"http://tempuri.org/\"><soapenv:Header><tem:Token>"
                + SecurityElementEscape(token) + "</tem:Token></soapenv:Header><soapenv:Body><tem:" + metodo + ">" + parametros + "</tem:" + metodo + "></soapenv:Body></soapenv:Envelope>";
            HttpClient client = new HttpClient();
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, (usaHttp ? "http" : "https") + "://" + tenant + ".multicte.com.br/SGT.WebService/NFe.svc");
            request.Headers.Add("SOAPAction", "http://tempuri.org/INFe/" + metodo);
            request.Content = new StringContent(envelope, Encoding.UTF8, "text/xml");
            HttpResponseMessage response = await client.SendAsync(request);
            XmlDocument doc = new XmlDocument();
            // The reply is parsed whatever the HTTP status, and a body that is not XML makes
            // LoadXml throw.
            doc.LoadXml(await response.Content.ReadAsStringAsync());
            // SerializeXmlNode keeps namespace prefixes in the keys, for example "s:Envelope",
            // which is why the JsonProperty names include them.
            return JsonConvert.DeserializeObject<RetornoSoap>(JsonConvert.SerializeXmlNode(doc));
        }

        public class RetornoSoap
        {
            [JsonProperty("s:Envelope")]
            public Envelope sEnvelope { get; set; }
        }

        public class Envelope
        {
            [JsonProperty("s:Body")]
            public Body sBody { get; set; }
        }

        /// <summary>
        /// Each call fills only the response property for its own operation; the other stays null.
        /// </summary>
        public class Body
        {
            public Resposta EnviarStreamImagemCanhotoResponse { get; set; }
            public Resposta EnviarImagemCanhotoResponse { get; set; }
        }

        public class Resposta
        {
            public Resultado EnviarStreamImagemCanhotoResult { get; set; }
            public Resultado EnviarImagemCanhotoResult { get; set; }
        }

        /// <summary>
        /// Status and Objeto are read as strings. After an image upload, aObjeto is the value to
        /// pass as idImagem.
        /// </summary>
        public class Resultado
        {
            [JsonProperty("a:Status")]
            public string aStatus { get; set; }
            [JsonProperty("a:Objeto")]
            public string aObjeto { get; set; }
        }
    }
}

/*
 * Shape for deserializing a list of documents, each holding an XML string and a message.
 */
using System.Collections.Generic;

namespace FileUP.Classes
{
    public class XMLCTEBrudam
    {
        public List<Documento> data { get; set; }

        public class Documento
        {
            public string xml { get; set; }
            public string message { get; set; }
        }
    }
}

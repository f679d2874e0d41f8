/*
 * Shape for deserializing a list of documents, each holding a nested minuta with its nDocEmit and
 * a toma with its nDoc.
 */
using System.Collections.Generic;

namespace FileUP.Classes
{
    public class XMLMinutaBrudam
    {
        public List<Documento> data { get; set; }

        public class Documento
        {
            public Minuta minuta { get; set; }
            public Tomador toma { get; set; }
        }

        public class Minuta
        {
            public string nDocEmit { get; set; }
        }

        public class Tomador
        {
            public string nDoc { get; set; }
        }
    }
}

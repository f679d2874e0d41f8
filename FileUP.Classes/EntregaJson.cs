/*
 * Groups a ComData and a ComHora object as one JSON node.
 */
namespace FileUP.Classes
{
    public class EntregaJson
    {
        public ComData comData { get; set; }
        public ComHora comHora { get; set; }
    }
}

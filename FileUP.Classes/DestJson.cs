/*
 * Holds a CNPJ or CPF string, matched to JSON keys by name.
 */
namespace FileUP.Classes
{
    public class DestJson
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
    }
}

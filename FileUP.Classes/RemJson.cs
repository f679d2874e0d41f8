/*
 * Holds one CNPJ or CPF string, matched by JSON key.
 */
namespace FileUP.Classes
{
    public class RemJson
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
    }
}

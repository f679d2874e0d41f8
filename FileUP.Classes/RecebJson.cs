/*
 * Holds a CNPJ or CPF string, bound by key name.
 */
namespace FileUP.Classes
{
    public class RecebJson
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
    }
}

/*
 * Holds a CNPJ or CPF string for one party, bound by name.
 */
namespace FileUP.Classes
{
    public class ExpedJson
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
    }
}

/*
 * Holds a CNPJ or CPF string for this party, bound by name.
 */
namespace FileUP.Classes
{
    public class Toma4
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
    }
}

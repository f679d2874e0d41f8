/*
 * Holds one chave string from an infNFe JSON entry.
 */
namespace FileUP.Classes
{
    public class InfNFe
    {
        public string chave { get; set; }
    }
}

/*
 * Holds the infNFe entries as an array of InfNFe objects.
 */
namespace FileUP.Classes
{
    public class InfDoc
    {
        public InfNFe[] infNFe { get; set; }
    }
}

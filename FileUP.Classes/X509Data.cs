/*
 * Holds the X509Certificate value as one string.
 */
namespace FileUP.Classes
{
    public class X509Data
    {
        public string X509Certificate { get; set; }
    }
}

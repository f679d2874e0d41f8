/*
 * Wraps an X509Data object under the JSON key X509Data.
 */
namespace FileUP.Classes
{
    public class KeyInfo
    {
        public X509Data X509Data { get; set; }
    }
}

/*
 * Groups the CanonicalizationMethod, SignatureMethod and Reference nodes of one JSON object.
 */
namespace FileUP.Classes
{
    public class SignedInfo
    {
        public CanonicalizationMethod CanonicalizationMethod { get; set; }
        public SignatureMethod SignatureMethod { get; set; }
        public Reference Reference { get; set; }
    }
}

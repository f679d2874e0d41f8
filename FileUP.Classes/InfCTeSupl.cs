/*
 * Wraps a QrCodCTe object under the JSON key qrCodCTe.
 */
namespace FileUP.Classes
{
    public class InfCTeSupl
    {
        public QrCodCTe qrCodCTe { get; set; }
    }
}

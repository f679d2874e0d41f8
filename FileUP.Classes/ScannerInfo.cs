/*
 * Holds the descriptive fields that identify a single scanner device.
 */
namespace FileUP.Classes
{
    public class ScannerInfo
    {
        public string Name { get; set; }
        public string DeviceID { get; set; }
        public string SerialNumber { get; set; }
    }
}

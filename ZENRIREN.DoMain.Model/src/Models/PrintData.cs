/*
 * Holds a print payload as four strings: encrypted data, its signature, a template URL and a
 * version.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class PrintData
    {
        public string encryptedData { get; set; }
        public string signature { get; set; }
        public string templateURL { get; set; }
        public string ver { get; set; }
    }
}

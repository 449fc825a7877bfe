/*
 * Carries one auth_id and cipher_text pair, the list element sent by the batch decrypt and batch
 * sensitive requests.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class CipherInfos
    {
        public string auth_id { get; set; }
        public string cipher_text { get; set; }
       
    }
}

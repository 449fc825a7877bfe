namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Who makes a TOP call: the seller (sub-)account, the user's public IP and the device's Ati.
    /// TBApi.TaobaoClient logs each call with them.
    /// </summary>
    public class TopUseLogParams
    {
        public string UserID { get; set; }

        public string UserIP { get; set; }

        public string Ati { get; set; }
    }
}

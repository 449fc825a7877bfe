namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 抖音修改收货地址通知 (dy/getAddressNotice): the order (pid), its shop, and the receiver as changed.
    /// </summary>
    public class DatumAddress
    {
        public string pid { get; set; }
        public string shopId { get; set; }
        public bool isRead { get; set; }
        public string time { get; set; }
        public string post_receiver { get; set; }
        public string post_tel { get; set; }
        public Post_Addr1 post_addr { get; set; }
    }
}

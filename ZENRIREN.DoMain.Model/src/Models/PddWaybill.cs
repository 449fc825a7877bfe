/*
 * Holds print payloads for waybills in two forms. PddEncryptedData carries encrypted data with its
 * signature, version and template URL. PddPrintData carries the plaintext waybill fields with
 * routing, sender and recipient. The caller builds PddPrintData from its plaintext waybill data
 * and adds the template URL, as the block comment describes.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class PddEncryptedData   //备用请求
    {
        public string encryptedData { get; set; }
        public string signature { get; set; }
        public string ver { get; set; }
        public string templateUrl { get; set; }
    }

    /*格式二： 电子面单数据是拼多多返回给商家的明文数据，商家按照自己拿到的电子面单数据构造出拼多多要求的数据格式即可。输入参数：
        decryptedData-拼多多返回给商家的明文数据
        templateURL-快递公司电子面单模板的URL
     *拼多多返回给商家的电子面单数据的明文示例：
        "data":{
	        "waybillCode":"V863957010278",
	        "wpCode":"SF",
	        "routingInfo":{    
		        "bigShotCode":"高邮集散中心",
		        "bigShotName":"高邮集散中心",
		        "originBranchCode":"025",
		        "originBranchName":"高邮六合六合",
		        "endBranchName":"三溪集散中心",
		        "threeSegmentCode":"852"
	        },
	        "sender":{
                 "name":"", 
		        "mobile":"",
		        "province":"江苏省",
		        "city":"南通市",
		        "town":"",
		        "address":"",
		        "district":"开发区"
	        },
	        "recipient":{
                 "name":"", 
		        "mobile":"",
		        "province":"浙江省",
		        "city":"绍兴市",
		        "town":"",
		        "address":"",
		        "district":"柯桥区"
	        },
	        "signature":"c6402d586898eef421c9c090aaff910a"
	    }
	 *templateURL示例："http://www.pinduoduo.com/wda/template/id-432fb325e268d2cf3f2a613392465b45a1182ba4"
    */
    public class RoutingInfo
    {
        /// <summary>
        /// Property names match the routingInfo keys of the plaintext sample one for one.
        /// </summary>
        public string bigShotCode { get; set; }
        public string bigShotName { get; set; }
        public string originBranchCode { get; set; }
        public string originBranchName { get; set; }
        public string endBranchName { get; set; }
        public string threeSegmentCode { get; set; }
    }

    /// <summary>
    /// Property names match the plaintext sample's keys, so default serialization keeps that
    /// layout; templateUrl is filled from the separate template URL input rather than from the
    /// waybill data.
    /// </summary>
    public class PddPrintData
    {
        public string waybillCode { get; set; }
        public string wpCode { get; set; }
        public RoutingInfo routingInfo { get; set; }
        public PddSender sender { get; set; }
        public PddRecipient recipient { get; set; }
        public string signature { get; set; }
        public string templateUrl { get; set; }
    }
}

/*
 * Maps SMS-type and logo-type enum values to fixed display strings, and gives an empty string for
 * any value without a case. The int overload casts to SMSType and reuses the enum switch, so both
 * overloads return the same name for the same value.
 */
using System;

namespace ZENRIREN.DoMain.Model.Enum
{
    public class EnumsHelper
    {
        /// <summary>
        /// 获取短信类型名称
        /// </summary>
        /// <param name="smsType"></param>
        /// <returns></returns>
        public static string GetSMSTypeName(SMSType smsType)
        {
            // SMSType values with no case here, including any integer cast into the enum, fall
            // through the switch to the empty string below.
            switch (smsType)
            {
                case SMSType.Shipping:
                    return "订单完成发货关怀";
                case SMSType.DelayTime:
                    return "延长收货时间关怀";
                case SMSType.WaitPay:
                    return "未付款订单催付";
                case SMSType.Normal:
                    return "其他短信关怀";
                case SMSType.Marketing:
                    return "营销中心模板";
                case SMSType.Member:
                    return "会员中心模板";
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取短信类型名称
        /// </summary>
        /// <param name="smsTypeValue"></param>
        /// <returns></returns>
        public static string GetSMSTypeName(int smsTypeValue)
        {
            // An integer outside the declared members still casts to SMSType, so for example 999
            // reaches the switch and comes back as an empty string.
            try
            {
                return GetSMSTypeName((SMSType)smsTypeValue);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取物流公司图片路径
        /// </summary>
        /// <param name="logoType"></param>
        /// <returns></returns>
        public static string GetLOGOPathName(LOGOType logoType)
        {
            // Only the three listed logo types yield a path; the default branch returns an empty
            // string, so an empty result means no logo is known for that value.
            switch (logoType)
            {
                case LOGOType.SFLOGO:
                    return "http://waybill.gs.taoshopex.com/app/logisticsmanager/statics/logo/sf.jpg";
                case LOGOType.YTOLOGO:
                    return "http://waybill.gs.taoshopex.com/app/logisticsmanager/statics/logo/yt.jpg";
                case LOGOType.ZJSLOGO:
                    return "http://waybill.gs.taoshopex.com/app/logisticsmanager/statics/logo/zjs.jpg";
                default:
                    return string.Empty;
            }
        }
    }
}

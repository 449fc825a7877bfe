/*
 * Decrypts the buyer and receiver fields of four order shapes through one shared SecurityClientV2
 * instance: Top.Api Trade, the distribution order from FenxiaoOrdersGetResponse, the project's own
 * Shop.Trade, and Top.Api DealerOrder. Each DecryptionTrade overload overwrites the encrypted
 * strings on the object it receives and returns that same object. Each one passes the caller's
 * session to every Decrypt call. Mobile numbers use the "phone" type and the other fields
 * "simple". A null input and any exception both give null.
 */
using System;
using Top.Api.Domain;
using Top.Api.Util;

namespace ZENRIREN.DoMain.Model.Helper
{
    public class DecryptTradeUtils : TopUtils
    {
        /// <summary>
        /// Created once when the class is first used and shared by all four overloads, so every
        /// decryption goes through this instance with the client and secret given here.
        /// </summary>
        internal static SecurityClientV2 SecurityClient = new SecurityClientV2(ZENRIREN.DoMain.Model.HttpClientService.TBApi.TaobaoHttpsClient.TopClient, "YOUR_SECURITY_SECRET");

        /// <summary>
        /// Overwrites the encrypted fields of the given trade in place and returns the same
        /// instance, so the caller's object holds plaintext afterwards.
        /// </summary>
        public static Top.Api.Domain.Trade DecryptionTrade(Top.Api.Domain.Trade trade, string session)
        {
            if (trade == null)
            {
                return null;
            }
            try
            {
                // ReceiverName and BuyerNick go to Decrypt without a blank check. The fields below
                // are left unchanged when they are null, empty or whitespace.
                trade.ReceiverName = SecurityClient.Decrypt(trade.ReceiverName, "simple", session);
                trade.BuyerNick = SecurityClient.Decrypt(trade.BuyerNick, "simple", session);
                if (!string.IsNullOrWhiteSpace(trade.ReceiverMobile))
                {
                    // Mobile numbers are decrypted with the "phone" type, while every other field
                    // in these methods uses "simple".
                    trade.ReceiverMobile = SecurityClient.Decrypt(trade.ReceiverMobile, "phone", session);
                }
                if (!string.IsNullOrWhiteSpace(trade.ReceiverPhone))
                {
                    trade.ReceiverPhone = SecurityClient.Decrypt(trade.ReceiverPhone, "simple", session);
                }
                if (!string.IsNullOrWhiteSpace(trade.ReceiverAddress))
                {
                    trade.ReceiverAddress = SecurityClient.Decrypt(trade.ReceiverAddress, "simple", session);
                }
                if (!string.IsNullOrWhiteSpace(trade.BuyerEmail))
                {
                    // BuyerEmail is decrypted only by this overload.
                    trade.BuyerEmail = SecurityClient.Decrypt(trade.BuyerEmail, "simple", session);
                }
                return trade;
            }
            catch (Exception)
            {
                // Any failure becomes null, the same result as a null trade, and fields decrypted
                // before the failure stay replaced on the caller's object.
                return null;            }
        }
         //解密
         public static Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain DecryptionTrade(Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain trade, string session)
         {
             if (trade == null)
             {
                 return null;
             }
             try
             {
                 // Receiver is dereferenced without a check. If it is null, the exception is
                 // caught below and the method returns null.
                 if (!string.IsNullOrWhiteSpace(trade.Receiver.Name))
                 {
                     trade.Receiver.Name = SecurityClient.Decrypt(trade.Receiver.Name, "simple", session);
                 }
                 if (!string.IsNullOrWhiteSpace(trade.BuyerNick))
                 {
                     trade.BuyerNick = SecurityClient.Decrypt(trade.BuyerNick, "simple", session);
                 }
                 if (!string.IsNullOrWhiteSpace(trade.Receiver.MobilePhone))
                 {
                     trade.Receiver.MobilePhone = SecurityClient.Decrypt(trade.Receiver.MobilePhone, "phone", session);
                 }
                 if (!string.IsNullOrWhiteSpace(trade.Receiver.Phone))
                 {
                     trade.Receiver.Phone = SecurityClient.Decrypt(trade.Receiver.Phone, "simple", session);
                 }
                 if (!string.IsNullOrWhiteSpace(trade.Receiver.Address))
                 {
                     trade.Receiver.Address = SecurityClient.Decrypt(trade.Receiver.Address, "simple", session);
                 }
                 return trade;
             }
             catch
             {
                 // Callers get no sign of which field failed, and earlier fields may already hold
                 // plaintext.
                 return null;
             }
         }
        
        public static ZENRIREN.DoMain.Model.Shop.Trade DecryptionTrade(ZENRIREN.DoMain.Model.Shop.Trade tradeInfo, string session)
        {
            if (tradeInfo == null)
            {
                return null;
            }
            try
            {
                // ReceiverName and BuyerIdent are decrypted even when blank, and the remaining
                // fields only when they hold text.
                tradeInfo.ReceiverName = SecurityClient.Decrypt(tradeInfo.ReceiverName, "simple", session);
                tradeInfo.BuyerIdent = SecurityClient.Decrypt(tradeInfo.BuyerIdent, "simple", session);
                if (!string.IsNullOrWhiteSpace(tradeInfo.ReceiverMobile))
                {
                    tradeInfo.ReceiverMobile = SecurityClient.Decrypt(tradeInfo.ReceiverMobile, "phone", session);
                }
                if (!string.IsNullOrWhiteSpace(tradeInfo.ReceiverPhone))
                {
                    tradeInfo.ReceiverPhone = SecurityClient.Decrypt(tradeInfo.ReceiverPhone, "simple", session);
                }
                if (!string.IsNullOrWhiteSpace(tradeInfo.ReceiverAddress))
                {
                    tradeInfo.ReceiverAddress = SecurityClient.Decrypt(tradeInfo.ReceiverAddress, "simple", session);
                }
                return tradeInfo;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Decrypts only the Receiver's fields, including CardId, and touches no buyer field. A
        /// null Receiver throws inside the try, so the method returns null.
        /// </summary>
        public static Top.Api.Domain.DealerOrder DecryptionTrade(Top.Api.Domain.DealerOrder trade, string session)
        {
            if (trade == null)
            {
                return null;
            }
            try
            {
                if (!string.IsNullOrWhiteSpace(trade.Receiver.Name))
                {
                    trade.Receiver.Name = SecurityClient.Decrypt(trade.Receiver.Name, "simple", session);
                }
                if (!string.IsNullOrWhiteSpace(trade.Receiver.MobilePhone))
                {
                    trade.Receiver.MobilePhone = SecurityClient.Decrypt(trade.Receiver.MobilePhone, "phone", session);
                }
                if (!string.IsNullOrWhiteSpace(trade.Receiver.Phone))
                {
                    trade.Receiver.Phone = SecurityClient.Decrypt(trade.Receiver.Phone, "simple", session);
                }
                if (!string.IsNullOrWhiteSpace(trade.Receiver.Address))
                {
                    trade.Receiver.Address = SecurityClient.Decrypt(trade.Receiver.Address, "simple", session);
                }
                if (!string.IsNullOrWhiteSpace(trade.Receiver.CardId))
                {
                    trade.Receiver.CardId = SecurityClient.Decrypt(trade.Receiver.CardId, "simple", session);
                }

                return trade;
            }
            catch
            {
                return null;
            }
        }
    }
}

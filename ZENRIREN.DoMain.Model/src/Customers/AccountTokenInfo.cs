/*
 * Serializable authorization result that pairs a long log id with a token and a long refresh time.
 */
using System;

namespace ZENRIREN.DoMain.Model.Customers
{
   /// <summary>
   /// 授权结果
   /// </summary>
   [Serializable]
   public class AccountTokenInfo
   {
       public long LogId { get; set; }
       public string Token { get; set; }
       public long RefreshTime { get; set; }

    }
}

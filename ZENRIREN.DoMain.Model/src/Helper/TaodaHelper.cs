/*
 * Builds MD5 request signatures from parameter dictionaries and decrypts hex-encoded DES strings.
 * The signature methods sort the dictionary keys, concatenate values (and in some variants key
 * names) while skipping one key, then append a token or its hash. They return the hex digest from
 * FormsAuthentication.HashPasswordForStoringInConfigFile in lower or upper case depending on the
 * method. DESDeCode derives its key and IV from the static key field through MakeKey, decrypts,
 * and then strips the last underscore-separated segment through join.
 */
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;

namespace ZENRIREN.DoMain.Model.Helper
{
    public static class TaodaHelper
    {
        public const string Key_Certificate_Id = "certi_id";
        public const string Key_Token= "token";
        /// <summary>
        /// 生成Shopex签名
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string MakeShopexAc(Dictionary<string, string> parms, string token)
        {
            // Keys are sorted so the signature does not depend on dictionary order. List.Sort uses
            // the default culture-sensitive string comparer.
            List<string> list = new List<string>();
            foreach (string key in parms.Keys)
            {               
                list.Add(key);
            }
            list.Sort();
            string x = "";
            foreach (string text in list)
            {
                // certi_ac is skipped, so a dictionary that already carries a signature under that
                // key signs the same. Example: {b:"2", a:"1"} with token "t" hashes "12t".
                if (text != "certi_ac")
                {
                    x += parms[text];
                }
            }
            x += token;
            // HashPasswordForStoringInConfigFile returns upper-case hex, so ToLower gives the
            // lower-case digest.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(x, "md5").ToLower();
        }

        public static string MakeShopexAc(string passport_id, string pwd)
        {          
            // Hashes passport_id and pwd joined with no separator.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(passport_id + pwd, "md5").ToLower();
        }                                                                                                     
        /// <summary>
        /// 生成Shopex签名,可指定排除的Parm
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="token"></param>
        /// <param name="parmExclude"></param>
        /// <returns></returns>
        public static string MakeShopexAc(Dictionary<string, string> parms, string token, string parmExclude, bool isMd5Token,bool isContainKey = false)
        {
            List<string> list = new List<string>();
            foreach (string key in parms.Keys)
            {
                list.Add(key);
            }
            list.Sort();
            string x = "";
            foreach (string text in list)
            {
                if (text != parmExclude)
                {
                    // With isContainKey set, each included key name comes before its value.
                    // Example: {a:"1", b:"2"} with parmExclude "b" gives "a1", then the token
                    // part.
                    if (isContainKey)
                    {
                        x += text;
                    }
                    x += parms[text];
                }
            }
            if (isMd5Token)
            {
                // When isMd5Token is set, the token is appended as its own lower-case MD5 hex
                // instead of raw.
                string mdToken = FormsAuthentication.HashPasswordForStoringInConfigFile(token, "md5");
                x += mdToken.ToLower();
            }
            else
            {
                x += token;
            }

            return FormsAuthentication.HashPasswordForStoringInConfigFile(x, "md5").ToLower();
        }
        /// <summary>
        /// SAAS 方式生成签名
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="token"></param>
        /// <param name="parmExclude"></param>
        /// <param name="isMd5Token"></param>
        /// <param name="isContainKey"></param>
        /// <returns></returns>
        public static string MakeShopexAcSAAS(Dictionary<string, string> parms, string token, string parmExclude, bool isMd5Token, bool isContainKey)
        {
            List<string> list = new List<string>();
            foreach (string key in parms.Keys)
            {
                list.Add(key);
            }
            list.Sort();
            string x = "";
            foreach (string text in list)
            {
                if (text != parmExclude)
                {
                    if (isContainKey)
                    {
                        x += text;
                    }
                    x += parms[text];
                }
            }
            if (isMd5Token)
            {
                string mdToken = FormsAuthentication.HashPasswordForStoringInConfigFile(token, "md5");
                // Differs from the overload above only in using upper case for the hashed token
                // and for the result.
                x += mdToken.ToUpper();
            }
            else
            {
                x += token;
            }

            return FormsAuthentication.HashPasswordForStoringInConfigFile(x, "md5").ToUpper();
        }
        /// <summary>
        /// 生成Matrix签名
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string MakeMatrixAc(Dictionary<string, string> parms, string token)
        {
            List<string> list = new List<string>();
            foreach (string key in parms.Keys)
            {
                list.Add(key);
            }
            list.Sort();
            string x = "";
            foreach (string text in list)
            {
                // Same steps and result as the two-argument MakeShopexAc.
                if (text != "certi_ac")
                {
                    x += parms[text];
                }
            }
            x += token;
            return FormsAuthentication.HashPasswordForStoringInConfigFile(x, "md5").ToLower();
        }

        /// <summary>
        /// 生成Matrix签名
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string MakeMatrixAc(Dictionary<string, string> parms, string token,string parmExclude)
        {
            var keys = parms.Keys.ToList();
            keys.Sort();
            string toStr = "";
            foreach (string key in keys)
            {
                if (key != parmExclude)
                {
                    // Key names are always included here, each followed directly by its value.
                    toStr += key;
                    toStr += parms[key];
                }
            }
            // An empty or whitespace-only string throws NullReferenceException instead of
            // producing a signature. This happens, for example, with an empty dictionary or one
            // whose only key is parmExclude.
            if (string.IsNullOrWhiteSpace(toStr)) { throw new NullReferenceException();}
            // Hashes twice: the upper-case digest of the key/value string gets the raw token
            // appended and is hashed again. Example: {a:"1"} with token "t" hashes "a1", appends
            // "t" to that digest, then hashes the result.
            toStr = FormsAuthentication.HashPasswordForStoringInConfigFile(toStr, "md5").ToUpper()+token;
           return FormsAuthentication.HashPasswordForStoringInConfigFile(toStr, "md5").ToUpper();
        }



        /// <summary>
        /// Raw key material that is not used directly; MakeKey turns it into the DES key and IV.
        /// </summary>
        static string key="YOUR_DES_KEY";
        /// <summary>
        /// 制钥匙
        /// </summary>
        /// <param name="_key">原始密钥</param>
        /// <returns>钥匙</returns>
        private static string MakeKey(string _key = "")
        {
           // Takes eight characters starting at index 5 of the string GetMd5String returns, in
           // lower case. That string must be at least 13 characters long or Substring throws.
           return ZENRIREN.Utility.Cryp.GetMd5String(_key).Substring(5, 8).ToLower();
        }
        private static string join(string sStr)
        {

            // Drops the last underscore-separated segment and rejoins the rest. Example: "a_b_c"
            // gives three parts and n is 2, so the builder holds "_a_b" and Substring(1) returns
            // "a_b".
            string[] a = sStr.Split(new char[] { '_' });
            int n = a.Length - 1;

            StringBuilder str1 = new StringBuilder();

            for (int i = 0; i < n; i++)
            {
                str1.Append(string.Format("{0}{1}", "_", a[i]));
            }



            // With no underscore in sStr, n is 0, the builder stays empty, and Substring(1) throws
            // ArgumentOutOfRangeException.
            return str1.ToString().Substring(1);
        }
        public static string DESDeCode(this string pToDecrypt)
        {
            // The local key shadows the static field, which is why the field is reached as
            // TaodaHelper.key.
            string key = MakeKey(TaodaHelper.key);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            // Reads the input as hex, two characters per byte, and integer division ignores an odd
            // trailing character. Example: "0aff" becomes 0x0A and 0xFF. A non-hex pair makes
            // Convert.ToInt32 throw FormatException.
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            // The same characters serve as both key and IV, and DES requires 8 bytes for each, so
            // the setters throw if their UTF-8 encoding has any other length.
            des.Key = Encoding.UTF8.GetBytes(key);

            des.IV = Encoding.UTF8.GetBytes(key);
            MemoryStream ms = new MemoryStream();
            // Ciphertext is written through the decrypting CryptoStream into ms. FlushFinalBlock
            // processes the last block and removes padding, so ms holds the full plaintext only
            // after it runs.
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            // The plaintext is decoded as UTF-8, and join removes its last underscore segment
            // before it is returned.
            return join(System.Text.Encoding.UTF8.GetString(ms.ToArray()));
        }
    }
}

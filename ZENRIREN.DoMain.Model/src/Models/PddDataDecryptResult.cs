/*
 * Response and item shapes for Pinduoduo decryption and page-code calls.
 * PddOpenDecryptMaskBatchResponse and PddOpenDecryptBatchResponse wrap the same
 * OpenDecryptMaskBatchResponse under two different root keys. That response's data_decrypt_list
 * holds DataDecryptList entries, each with tag, ciphertext, plaintext and error fields.
 * PddDecryptData maps data_tag and encrypted_data onto PascalCase properties, and PageCodeResult
 * wraps a PageCodeResponse under response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    public class PddDecryptData
    {
        /// <summary>
        /// The attributes map the snake_case keys onto PascalCase properties.
        /// </summary>
        [JsonProperty("data_tag")]
        public string DataTag { get; set; }

        [JsonProperty("encrypted_data")]
        public string EncryptedData { get; set; }
    }

    /// <summary>
    /// 拼多多数据加解密原始返回model
    /// </summary>
    public class PageCodeResult
    {
        public PageCodeResponse response { get; set; }
    }

    /// <summary>
    /// 拼多多数据加解密返回model
    /// </summary>
    public class PageCodeResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int errorCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorMessage { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public string pageCode { get; set; }

        /// <summary>
        /// 拼多多请求是否成功
        /// </summary>
        public bool success { get; set; }
    }

    /// <summary>
    /// Error fields sit on each entry rather than on the wrapper, so every item carries its own
    /// error_code and error_msg alongside decrypted_data.
    /// </summary>
    public class DataDecryptList
    {
        /// <summary>
        /// RSA 加密密文
        /// </summary>
        public string data_tag { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string error_msg { get; set; }

        /// <summary>
        /// 数据类型，1探密 2脱密
        /// </summary>
        public int data_type { get; set; }

        /// <summary>
        /// 自定义错误码
        /// </summary>
        public int error_code { get; set; }

        /// <summary>
        /// 明文数据
        /// </summary>
        public string decrypted_data { get; set; }

        /// <summary>
        /// RSA 加密密文
        /// </summary>
        public string encrypted_data { get; set; }
    }

    public class OpenDecryptMaskBatchResponse
    {
        public string request_id { get; set; }

        public List<DataDecryptList> data_decrypt_list { get; set; }
    }


    public class PddOpenDecryptMaskBatchResponse
    {
        /// <summary>
        /// The property name must match the reply's root key, since Json.NET maps by name; the two
        /// wrapper classes differ only in this name.
        /// </summary>
        public OpenDecryptMaskBatchResponse open_decrypt_mask_batch_response { get; set; }
    }

    public class PddOpenDecryptBatchResponse
    {

        /// <summary>
        /// Same inner type as the mask wrapper, read from the open_decrypt_batch_response key
        /// instead.
        /// </summary>
        public OpenDecryptMaskBatchResponse open_decrypt_batch_response { get; set; }
    }
}

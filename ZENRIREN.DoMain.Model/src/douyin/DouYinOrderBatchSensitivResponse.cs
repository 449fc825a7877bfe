/*
 * Deserialization target for the batch decrypt or sensitive reply. Each Decrypt_Infos echoes
 * auth_id and cipher_text alongside the decrypt_text result and carries its own err_no and
 * err_msg. custom_err is separate and holds one call-level error code and message.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinOrderBatchSensitivResponse
    {
        public DouYinOrderBatchSensitivData data { get; set; }
        public int err_no { get; set; }
        public string log_id { get; set; }
        public string message { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }

    public class DouYinOrderBatchSensitivData
    {
        public Custom_Err custom_err { get; set; }
        public List<Decrypt_Infos> decrypt_infos { get; set; }
    }

    public class Custom_Err
    {
        public int err_code { get; set; }
        public string err_msg { get; set; }
    }

    public class Decrypt_Infos
    {
        public string auth_id { get; set; }
        public string cipher_text { get; set; }
        public string decrypt_text { get; set; }
        public string err_msg { get; set; }
        public int err_no { get; set; }
    }

}

namespace ZENRIREN.DoMain.Model.Models.GuoGuo
{
    /// <summary>
    /// 国国不可寄达原因
    /// </summary>
    public class GuoGuoReason
    {
        /// <summary>
        /// 不可寄达代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 不可寄达描述
        /// </summary>
        public string Desc { get; set; }
    }
}

namespace ZENRIREN.Utility
{
    /// <summary>
    /// 表达类型
    /// </summary>
    public enum BarCodeType
    {
        /// <summary>
        /// 普通128的auto模式（字母）
        /// </summary>
        Code128B,

        /// <summary>
        /// 压缩128的auto模式（数字）
        /// </summary>
        Code128C,

        /// <summary>
        /// 普通128
        /// </summary>
        Code128
    }

    /// <summary>
    /// The kind of value a barcode carries.
    /// </summary>
    public enum BarValueType
    {
        /// <summary>
        /// 总单号
        /// </summary>
        TradeNo,

        /// <summary>
        /// 面单号或打印号
        /// </summary>
        PrintNo,

        /// <summary>
        /// 分单号
        /// </summary>
        DlyNo,

        /// <summary>
        /// 客户编码
        /// </summary>
        Customer
    }
}

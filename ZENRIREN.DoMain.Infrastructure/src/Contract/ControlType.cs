/*
 * Names the element kinds an IPrintControl reports through its ControlType property.
 */
namespace ZENRIREN.DoMain.Contract
{
    /// <summary>
    /// 打印项的控件种类。
    /// </summary>
    public enum ControlType
    {
        Text,
        Shape,
        BarCode,
        QrCode,
        Image,
        Grid
    }
}

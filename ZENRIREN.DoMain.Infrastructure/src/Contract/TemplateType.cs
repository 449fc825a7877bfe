/*
 * One enum serves two uses: the first five values name template kinds, the rest name graphic
 * element kinds.
 */
namespace ZENRIREN.DoMain.Contract
{
    /// <summary>
    /// 打印项所属的模板种类（快递单、发货单、两者、拣货单、打印信息），或图形项的种类。
    /// </summary>
    public enum TemplateType
    {
        Express,
        Delivery,
        Both,
        Picking,
        Print,
        String,
        BarCode,
        QrCode,
        Image,
        Line,
        Shape,
        Grid
    }
}

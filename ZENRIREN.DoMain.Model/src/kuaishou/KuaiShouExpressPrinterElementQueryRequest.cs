/*
 * Requests printer elements; only the method name is set here, and everything else is inherited.
 */
namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 获取打印机配置元素 请求
    /// </summary>
    public class KuaiShouExpressPrinterElementQueryRequest : KuaiShouRequestBase
    {
        public override string Method => "open.express.printer.element.query";
    }
}

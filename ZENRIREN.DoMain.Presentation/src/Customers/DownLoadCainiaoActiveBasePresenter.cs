using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    /// <summary>
    /// 菜鸟激活码下载插件
    /// </summary>
    public abstract class DownLoadCainiaoActiveBasePresenter : Presenter
    {
    }
}

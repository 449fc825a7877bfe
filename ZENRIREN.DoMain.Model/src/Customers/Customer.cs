namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 登录客户 (model of the login presenter)
    /// </summary>
    public class Customer
    {
    }
}

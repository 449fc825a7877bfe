using System;

namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 登录客户 (model of the login presenter)
    /// </summary>
    [Serializable]
    public class Customer
    {
    }
}

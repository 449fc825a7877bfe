namespace ZENRIREN.DoMain.Infrastructure.Domain
{
    /// <summary>
    /// 订单锁定状态。Kept in the int column `BaseState` of `trade`; the code only casts it to and
    /// from that int and names no value, so none is declared here.
    /// </summary>
    public enum BaseState
    {
    }

    /// <summary>
    /// An object that carries a BaseState.
    /// </summary>
    public interface IBaseState
    {
        BaseState BaseState { get; set; }
    }
}

namespace ZENRIREN.DoMain.Infrastructure.Domain
{
    /// <summary>
    /// Base of the operator (search) models. Its one subclass adds nothing and raises no change
    /// notice, so it declares no member.
    /// </summary>
    public abstract class BaseOperatorModel
    {
    }
}

namespace ZENRIREN.DoMain.Infrastructure.Domain
{
    /// <summary>
    /// Base of the operation status models; they raise PropertyChanged like any BaseModel.
    /// </summary>
    public abstract class BaseStatusModel : BaseModel
    {
    }
}

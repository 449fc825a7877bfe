namespace ZENRIREN.DoMain.Infrastructure.Domain
{
    /// <summary>
    /// An object identified by an Id of type T.
    /// </summary>
    public interface IIdentifier<T>
    {
        T Id { get; set; }
    }
}

namespace ZENRIREN.DoMain.Infrastructure.ErrorBase
{
    /// <summary>
    /// An object that can be marked as in error, with the message that explains it.
    /// </summary>
    public interface IErrorMessage
    {
        bool IsError { get; set; }

        string ErrorMessage { get; set; }
    }
}

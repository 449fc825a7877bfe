/*
 * Minimal view contract carrying a message string; several shop view interfaces extend it.
 */
namespace ZENRIREN.DoMain.Presentation
{
    public interface IMessageView
    {
        string Message { get; set; }
    }
}

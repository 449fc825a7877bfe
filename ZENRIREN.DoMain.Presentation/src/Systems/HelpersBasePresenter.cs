/*
 * Adds a command that takes a string and a command that needs a non-null bool.
 */
namespace ZENRIREN.DoMain.Presentation.Systems
{
    public abstract class HelpersBasePresenter : Presenter
    {
        public PPCommand<string> OpenVideoUrlCommand { get; set; }
        public PPCommand<bool> NoTipsCommand { get; set; }
    }
}

/*
 * Abstract presenter base holding one settable, parameterless selection-change command.
 */
namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class ConfirmMessageBoxBasePresenter : Presenter
    {
        public PPCommand SelectedIndexChangedCommand { get; set; }
    }
}

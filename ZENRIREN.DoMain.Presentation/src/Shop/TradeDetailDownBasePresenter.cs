/*
 * Non-abstract presenter adding one parameterless import command.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public class TradeDetailDownBasePresenter : Presenter
    {
        public PPCommand ImportCommand { get; set; }
    }
}

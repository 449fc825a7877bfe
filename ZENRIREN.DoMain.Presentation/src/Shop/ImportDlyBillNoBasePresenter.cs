/*
 * Abstract presenter adding two open commands that ignore their parameter.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class ImportDlyBillNoBasePresenter : Presenter
    {
        public PPCommand OpenCommand { get; set; }
        public PPCommand OpenExcelCommand { get; set; }
    }
}

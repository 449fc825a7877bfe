/*
 * Abstract presenter exposing export, add and delete commands that ignore their parameter;
 * subclasses assign them.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class BnAndPostionBasePresenter : Presenter
    {
        public PPCommand ExportCommand { get; set; }
        public PPCommand AddCommand { get; set; }
        public PPCommand DelCommand { get; set; }
    }
}

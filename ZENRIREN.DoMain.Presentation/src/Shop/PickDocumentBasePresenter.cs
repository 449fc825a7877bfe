/*
 * Abstract presenter adding four commands that ignore their parameter, left null until a subclass
 * assigns them.
 */
namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class PickDocumentBasePresenter : Presenter
    {
        public PPCommand OrderByChangedCommand { get; set; }
        public PPCommand UpdateBnAndPostionCommand { get; set; }
        public PPCommand PrintPreCommand { get; set; }
        public PPCommand PrintCommand { get; set; }
    }
}

/*
 * Abstract presenter adding nothing to the untyped Presenter.
 */
namespace ZENRIREN.DoMain.Presentation.Systems
{
    public abstract class NoviceBasePresenter : Presenter
    {

    }
}

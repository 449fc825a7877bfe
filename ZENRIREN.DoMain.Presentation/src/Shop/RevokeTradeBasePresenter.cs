/*
 * Abstract presenter adding one command that receives a Trade as its parameter.
 */
using ZENRIREN.DoMain.Model.Shop;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class RevokeTradeBasePresenter : Presenter
    {
        public PPCommand<Trade> DlyNoDetailCommand { get; set; }
    }
}

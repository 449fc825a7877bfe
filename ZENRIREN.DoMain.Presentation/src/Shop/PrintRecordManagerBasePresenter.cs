/*
 * Abstract presenter whose date commands need a CommonEnum or DateEunm parameter and whose
 * SearchCommand receives a string. The remaining four commands ignore their parameter.
 */
using ZENRIREN.DoMain.Presentation.Model;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class PrintRecordManagerBasePresenter : Presenter
    {
        public PPCommand<CommonEnum> DateFilterCommand { get; set; }
        public PPCommand<DateEunm> DateCheckCommand { get; set; }
        public PPCommand<string> SearchCommand { get; set; }
        public PPCommand PrintRecordRevokeTradeCommand { get; set; }
        public PPCommand ReductionDlyBillNoCommand { get; set; }
        public PPCommand PrintTradesCommand { get; set; }
        public PPCommand RevokeTradesCheckedCommand { get; set; }
    }
}

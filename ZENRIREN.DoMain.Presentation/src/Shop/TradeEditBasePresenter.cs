/*
 * An abstract Presenter<Trade> that declares the commands of the trade editing view. All of them
 * are settable auto-properties, null until a derived presenter assigns them.
 */
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Presentation.Model;
using System.Windows;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public abstract class TradeEditBasePresenter : Presenter<Trade>
    {
        /// <summary>
        /// 订单操作命令
        /// </summary>
        public PPCommand<OperatorEnum> RowOperatorCommand { get; set; }

        public PPCommand<string> SearchCommand { get; set; }

        public PPCommand StateChangedCommand { get; set; }

        public PPCommand CityChangedCommand { get; set; }

        public PPCommand CloneCommand { get; set; }

        /// <summary>
        /// 还原订单，未保存生效
        /// </summary>
        public PPCommand ReductionCommand { get; set; }

        /// <summary>
        /// Takes a Window as its parameter, unlike the other commands here, which take an enum, a
        /// string or nothing.
        /// </summary>
        public PPCommand<Window> UpdateAddressCommand { get; set; }
        public PPCommand InitNewRowCommand { get; set; }
    }
}

/*
 * Declares the command surface of the main trade view as an abstract Presenter<Trade>. It covers
 * shops, trade lists, filters, templates, printing, goods, layout and reports. No behaviour lives
 * here: every member is a PPCommand or PPCommand<T> auto-property with a public setter and no
 * initializer. Each command stays null until a derived presenter assigns it. The generic ones
 * carry a type argument such as Trade, Order, a UI control or an enum, and a view binding to them
 * has to match that type.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    /// <summary>
    /// Derives from Presenter&lt;Trade&gt; directly, not from TradeEditBasePresenter. Its
    /// SearchCommand, StateChangedCommand and CityChangedCommand are therefore separate from the
    /// same-named properties there and need their own assignment.
    /// </summary>
    public abstract class TradePresenter : Presenter<Trade>
    {
        public PPCommand FreePrintCommand { get; set; }

        public PPCommand SimpleCheckCommand { get; set; }

        /// <summary>
        /// Typed by the ShopType enum, the same type that ShopMenuModel and ShopPlatform expose.
        /// </summary>
        public PPCommand<ShopType> ShopAddCommand { get; set; }

        public PPCommand ShopManagerCommand { get; set; }

        public PPCommand EditTradeCommand { get; set; }

        public PPCommand<Trade> TradeViewCommand { get; set; }

        /// <summary>
        /// Typed by BaseShop rather than by a shop id or by ShopType.
        /// </summary>
        public PPCommand<BaseShop> EditShopCommand { get; set; }

        /// <summary>
        /// ChangeTradeStateCommand and TreeViewChangeCommand are both typed by TradeStateEnum, but
        /// they are separate properties and each is assigned on its own.
        /// </summary>
        public PPCommand<TradeStateEnum> ChangeTradeStateCommand { get; set; }

        public PPCommand SelectedTradeChangedCommand { get; set; }

        public PPCommand CloseDocumentCommand { get; set; }

        public PPCommand CloseDocumentTemplateCommand { get; set; }

        public PPCommand PrintTradeCommand { get; set; }

        public PPCommand CombinedPrintCommand { get; set; }

        public PPCommand PreviewTradeCommand { get; set; }

        public PPCommand ShopVisibilityCommand { get; set; }

        public PPCommand TradeRuleManageCommand { get; set; }

        /// <summary>
        /// Typed by TemplateManagerEnum. The invoice counterpart below uses
        /// InvoiceTemplateManagerEnum, a different type.
        /// </summary>
        public PPCommand<TemplateManagerEnum> TemplateManagerCommand { get; set; }

        /// <summary>
        /// TemplateEditCommand, TemplateDeleteCommand and SelectTemplateIndexCommand each take a
        /// Template, while SelectTemplateCommand has no type argument.
        /// </summary>
        public PPCommand<Template> TemplateEditCommand { get; set; }

        public PPCommand<Template> TemplateDeleteCommand { get; set; }

        public PPCommand SelectTemplateCommand { get; set; }

        public PPCommand<Template> SelectTemplateIndexCommand { get; set; }

        /// <summary>
        /// Both font commands share FontStyleEnum as their type argument, including
        /// FontFamliySelectChangeCommand.
        /// </summary>
        public PPCommand<FontStyleEnum> FontCheckCommand { get; set; }

        public PPCommand<FontStyleEnum> FontFamliySelectChangeCommand { get; set; }

        public PPCommand<LineStyleEnum> LineSelectCommand { get; set; }

        /// <summary>
        /// Typed by PrintOrderModel, whose ToString yields DisplayName and whose IsCheck raises
        /// change notifications.
        /// </summary>
        public PPCommand<PrintOrderModel> GridSelectCommand { get; set; }

        public PPCommand SaveTemplateCommand { get; set; }

        public PPCommand CopyTemplateCommand { get; set; }

        public PPCommand PasteTemplateCommand { get; set; }

        public PPCommand DeleteTemplateItemCommand { get; set; }

        public PPCommand<TradeStateEnum> TreeViewChangeCommand { get; set; }

        public PPCommand ImportTradesCommand { get; set; }

        public PPCommand DownLoadTradeCommand { get; set; }

        public PPCommand RevokeTradeCommand { get; set; }

        public PPCommand RemoveTradesCommand { get; set; }

        public PPCommand RemoveHighlightTradesCommand { get; set; }

        public PPCommand RefreshTradesCommand { get; set; }

        public PPCommand LockTradesCommand { get; set; }

        public PPCommand UnLockTradesCommand { get; set; }

        public PPCommand ShopStyleCheckedCommand { get; set; }

        public PPCommand ReductionTradesCommand { get; set; }

        public PPCommand RemoveCompletelyTradesCommand { get; set; }

        public PPCommand CheckPayTradeCommand { get; set; }

        public PPCommand CheckAreaCommand { get; set; }

        public PPCommand CheckNoDlyNoTradeCommand { get; set; }

        /// <summary>
        /// Typed by string like TradeEditBasePresenter.SearchCommand, but it is a distinct property
        /// of this class.
        /// </summary>
        public PPCommand<string> SearchCommand { get; set; }

        public PPCommand DeliveryTradesCommand { get; set; }

        public PPCommand AreaFilterCommand { get; set; }

        /// <summary>
        /// Typed by the DevExpress CheckEdit control itself rather than by a data value, which ties
        /// this command to the DevExpress editors library.
        /// </summary>
        public PPCommand<CheckEdit> AreaStateCheckCommand { get; set; }

        public PPCommand ClearAreaFilterCommand { get; set; }

        /// <summary>
        /// Takes an AreaFilterHistory. The high-search counterpart, HighFilterHistoryCommand, takes
        /// a FiliterHistory, which is a different type.
        /// </summary>
        public PPCommand<AreaFilterHistory> AreaFilterHistoryCommand { get; set; }

        /// <summary>
        /// Typed by CommonEnum, a general enum, rather than by a date-specific type.
        /// </summary>
        public PPCommand<CommonEnum> DateFilterCommand { get; set; }

        public PPCommand CheckDateFilterCommand { get; set; }

        public PPCommand SelectTabItemChangeCommand { get; set; }

        public PPCommand ColumnCheckedCommand { get; set; }

        /// <summary>
        /// Takes a single ColumnModel, whose IsChecked notifies bindings. ColumnCheckedCommand and
        /// ColumnModelCheckAllCommand have no type argument.
        /// </summary>
        public PPCommand<ColumnModel> ColumnModelCheckCommand { get; set; }

        public PPCommand ColumnModelCheckAllCommand { get; set; }

        public PPCommand DeliveryPrintCommand { get; set; }

        public PPCommand<InvoiceTemplateManagerEnum> InvoiceTemplateManagerCommand { get; set; }

        /// <summary>
        /// Takes a Trade, as TradeViewCommand, TradeSampleEditCommand, DlyNoDetailCommand and
        /// ContactBuyerCommand also do.
        /// </summary>
        public PPCommand<Trade> TradeDetailCommand { get; set; }

        public PPCommand ExportTradesCommand { get; set; }

        /// <summary>
        /// Typed by TableType.
        /// </summary>
        public PPCommand<TableType> GridStyleCheckCommand { get; set; }

        public PPCommand CheckedBarCodeChangedCommand { get; set; }

        /// <summary>
        /// These three value-change commands are all typed by string.
        /// </summary>
        public PPCommand<string> BarCodeCustomerValueChangeCommand { get; set; }

        public PPCommand<string> CustomerPrintValueChangeCommand { get; set; }

        public PPCommand<string> CustomerQrPrintValueChangeCommand { get; set; }

        public PPCommand ImageChangeCommand { get; set; }

        /// <summary>
        /// 发货单预览打印
        /// </summary>
        public PPCommand DeliveryPreviewCommand { get; set; }

        public PPCommand ReductionPrintRecordCommand { get; set; }

        /// <summary>
        /// 批量编辑
        /// </summary>
        public PPCommand EditBatchTradeCommand { get; set; }

        /// <summary>
        /// Typed by HelperEnum.
        /// </summary>
        public PPCommand<HelperEnum> DownLoadHelperCommand { get; set; }

        public PPCommand OrderDetailCommand { get; set; }

        public PPCommand AssociationCommand { get; set; }

        public PPCommand OrderSetCommand { get; set; }

        /// <summary>
        /// ShowGoodEditCommand, GoodShortNameEditCommand, ResetGoodNameCommand, OpenGoodsCommand
        /// and CopyGoodsAttrCommand each take an Order. GoodEditCancelCommand and
        /// SelectedOrderChangedCommand take none.
        /// </summary>
        public PPCommand<Order> ShowGoodEditCommand { get; set; }

        public PPCommand<Order> GoodShortNameEditCommand { get; set; }

        public PPCommand GoodEditCancelCommand { get; set; }

        public PPCommand SelectedOrderChangedCommand { get; set; }

        public PPCommand<Order> ResetGoodNameCommand { get; set; }

        /// <summary>
        /// 通知
        /// </summary>
        public PPCommand NotificationCommand { get; set; }

        public PPCommand<Order> OpenGoodsCommand { get; set; }

        /// <summary>
        /// 获取指定订单
        /// </summary>
        public PPCommand AppointDownloadTradeCommand { get; set; }

        /// <summary>
        /// 打印便签
        /// </summary>
        public PPCommand TradeLableCommand { get; set; }

        public PPCommand HighSearchCommand { get; set; }

        public PPCommand StateChangedCommand { get; set; }

        public PPCommand CityChangedCommand { get; set; }

        public PPCommand ClearSearchCommand { get; set; }

        public PPCommand<Trade> TradeSampleEditCommand { get; set; }

        /// <summary>
        /// 同步订单
        /// </summary>
        public PPCommand SynchronizationTradesCommand { get; set; }

        public PPCommand RefreshAddressCommand { get; set; }

        public PPCommand RefreshDyAddressCommand { get; set; }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        public PPCommand RestoreDataCommand { get; set; }

        public PPCommand ShopsAddCommand { get; set; }

        public PPCommand<Trade> DlyNoDetailCommand { get; set; }

        /// <summary>
        /// 单号查询
        /// </summary>
        public PPCommand CheckLogisticsCommand { get; set; }

        /// <summary>
        /// 某笔订单物流路由跟踪
        /// </summary>
        public PPCommand CheckLogisticsByTradeCommand { get; set; }

        /// <summary>
        /// Typed by DevExpress's DockLayoutManager, a UI control type rather than a data type,
        /// which ties this presenter to the DevExpress docking library.
        /// </summary>
        public PPCommand<DockLayoutManager> RestoreLayoutSettingCommand { get; set; }

        public PPCommand SkinCheckCommand { get; set; }

        public PPCommand RefreshTaobaoAreasCommand { get; set; }

        public PPCommand PrintRecordManagerCommand { get; set; }

        public PPCommand<Trade> ContactBuyerCommand { get; set; }

        /// <summary>
        /// Typed by ReportType.
        /// </summary>
        public PPCommand<ReportType> ReportCommand { get; set; }

        public PPCommand PrintSettingCommand { get; set; }

        public PPCommand GoodManagerCommand { get; set; }

        public PPCommand VsGoodManagerCommand { get; set; }

        //通知公告
        public PPCommand NoticesCommand { get; set; }

        //话费查询
        public PPCommand RechargeQueryCommand { get; set; }

        public PPCommand WayBIllUpdateCommand { get; set; }

        //窗口模式
        public PPCommand WinModelCheckCommand { get; set; }

        public PPCommand LayOutCheckedCommamd { get; set; }

        public PPCommand LargeCheckCommand { get; set; }

        /// <summary>
        /// Typed by OperEnum, while TradeEditBasePresenter.RowOperatorCommand uses OperatorEnum;
        /// the two are different types.
        /// </summary>
        public PPCommand<OperEnum> OperatorCommand { get; set; }

        /// <summary>
        /// Typed by ViewCheckEnum.
        /// </summary>
        public PPCommand<ViewCheckEnum> ReturnTradeViewCommand { get; set; }

        public PPCommand UpdateRemarkCommand { get; set; }

        public PPCommand LocalUpdateRemarkCommand { get; set; }

        public PPCommand InvoiceCheckedCommand { get; set; }

        public PPCommand<Order> CopyGoodsAttrCommand { get; set; }

        public PPCommand TradeAutoDownloadCommand { get; set; }

        /// <summary>
        /// Typed by SelSameType.
        /// </summary>
        public PPCommand<SelSameType> ButtonSameFlagClickCommand { get; set; }

        public PPCommand HighMoreCommand { get; set; }

        /// <summary>
        /// Takes a HighMoreModel. Because that type compares by ControlName only, two options with
        /// equal ControlName count as the same in any comparison that uses it.
        /// </summary>
        public PPCommand<HighMoreModel> HighSearchCheckCommand { get; set; }

        /// <summary>
        /// 菜单选项更改
        /// </summary>
        public PPCommand<BarMoreModel> BarItemCheckCommand { get; set; }

        /// <summary>
        /// 批量打印
        /// </summary>
        public PPCommand SmartPrintTradesCommand { get; set; }

        public PPCommand ReshippingCommand { get; set; }

        public PPCommand ReshippingNosCommand { get; set; }

        public PPCommand ExtendNosCommand { get; set; }

        public PPCommand GroupUpdateCommand { get; set; }

        public PPCommand GroupQueryCommand { get; set; }

        public PPCommand CloneTradesCommand { get; set; }

        /// <summary>
        /// The buy-times and print-times filters each come as a Start/Cancel pair, with
        /// CheckTimesFilterCommand declared alongside. All five are separate, untyped commands.
        /// </summary>
        public PPCommand StartBuyTimesFilterCommand { get; set; }

        public PPCommand CancelBuyTimesFilterCommand { get; set; }

        public PPCommand StartPrintTimesFilterCommand { get; set; }
        public PPCommand CancelPrintTimesFilterCommand { get; set; }

        public PPCommand CheckTimesFilterCommand { get; set; }

        public PPCommand HelperIsOpenCommand { get; set; }

        public PPCommand<FiliterHistory> HighFilterHistoryCommand { get; set; }

        public PPCommand BatchFlagsEditCommand { get; set; }

        public PPCommand SmartLogisticesCommand { get; set; }

        public PPCommand SummaryCommand { get; set; }

        /// <summary>
        /// The three TradeDetailt commands each take a Trade.
        /// </summary>
        public PPCommand<Trade> TradeDetailtReceiverNameCommand { get; set; }

        public PPCommand<Trade> TradeDetailtReceiverMobileCommand { get; set; }

        public PPCommand<Trade> TradeDetailtReceiverAddressCommand { get; set; }

        public PPCommand CainiaoGuoGuoPrintTradesCommand { get; set; }

        public PPCommand PickupCouponsCommand { get; set; }

        public PPCommand PreCheckCommand { get; set; }

        public PPCommand RevokeGuoGuoTradesCommand { get; set; }

        /// <summary>
        /// 消费者端虚拟物流查询
        /// </summary>
        public PPCommand SearchPddLogisticsCommand { get; set; }

        public PPCommand SelectShopCommand { get; set; }
    }
}

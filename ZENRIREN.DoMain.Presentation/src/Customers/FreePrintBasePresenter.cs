/*
 * Abstract presenter base for the free-print screen that only declares settable command
 * properties. Nothing here assigns any of them, so each stays null until a subclass or its setup
 * fills it in. Several commands take enums from the Presentation.Model namespace, which ties their
 * arguments to those enum definitions.
 */
using System.Windows;
using DevExpress.Xpf.Editors;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Presentation.Model;
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class FreePrintBasePresenter:Presenter
    {

        public PPCommand ShopChangeCommand { get; set; }
        public PPCommand StateChangedCommand { get; set; }
        public PPCommand CityChangedCommand { get; set; }
        public PPCommand PreviewCommand { get; set; }
        public PPCommand PrintCommand { get; set; }
        public PPCommand RevokeTradeCommand { get; set; }
        public PPCommand<string> DistinguishCommand{get;set;}

        public PPCommand DistinguishCheckCommand { get; set; }

        /// <summary>
        /// The argument is an OperatorEnum, so a row operation is either 添加 (0) or 删除 (1).
        /// </summary>
        public  PPCommand<OperatorEnum> RowOperatorCommand{get;set;}

        public PPCommand InitNewRowCommand{get;set;}

        public PPCommand CreateTradeNoCommand { get; set; }

        public PPCommand ResetTradeCommand{get;set;}

        public PPCommand<TextEdit> ValueChangeCommand { get; set; }

        public PPCommand ClearDistinguishCommand { get; set; }

        /// <summary>
        /// DateEunm selects a preset day range or Normal, while DateFilterCommand below takes
        /// CommonEnum to tell DateFilter from CloseDateFilter.
        /// </summary>
        public PPCommand<DateEunm> DateCheckCommand { get; set; }

        public PPCommand<CommonEnum> DateFilterCommand { get; set; }

        public PPCommand<string> SearchCommand { get; set; }

        public PPCommand<PrintRecord> PrintRecordRevokeTradeCommand { get; set; }

        public PPCommand SelectedAddressCommand { get; set; }

        public PPCommand<int> AddressLibraryChangedCommand { get; set; }

        public PPCommand TemplateEditCommand { get; set; }

        public PPCommand SimpleCheckCommand { get; set; }

        //切换模板
        public PPCommand SelectTemplateCommand { get; set; }
    }
}

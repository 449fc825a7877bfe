/*
 * View contract holding LogisticsModel entries in seven separate observable collections, grouped
 * by the prefix in each property name. It extends IMessageView, so implementers also carry a
 * Message string.
 */
using System.Collections.ObjectModel;
using ZENRIREN.DoMain.Presentation.Model;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    public interface ILogisticsItemsView:IMessageView
    {
        ObservableCollection<LogisticsModel> DzLogisticses { get; set; }
        ObservableCollection<LogisticsModel> PtLogisticses { get; set; }
        ObservableCollection<LogisticsModel> JdLogisticses { get; set; }
        ObservableCollection<LogisticsModel> PddLogisticses { get; set; }
        ObservableCollection<LogisticsModel> ThirdLogisticses { get; set; }
        ObservableCollection<LogisticsModel> DyLogisticses { get; set; }
        ObservableCollection<LogisticsModel> KsLogisticses { get; set; }
    }
}

/*
 * Provides an order list print control, exported through MEF under IPrintControl, whose element is
 * a DataGrid with eight fixed text columns bound to GridOrder properties. GetElement builds the
 * columns, fills the grid with one sample GridOrder row, styles it black on white, sizes it to 200
 * by 100 and turns off column auto-generation. Calling GetElement also sets IsSimple to false on
 * this instance, so a Clone taken afterwards carries false as well.
 */
using ZENRIREN.DoMain.Contract;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using ZENRIREN.Utility;
using System.Windows.Data;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using System.Linq.Expressions;

namespace ZENRIREN.DoMain.MEF
{
    /// <summary>
    /// 列表控件
    /// </summary>
    [Export(typeof(IPrintControl))]
    public class PrintGrid : IPrintControl
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public bool IsShipShow
        {
            get { return false; }
        }
        public string Name
        {
            get { return "订单列表"; }
        }

        public string Desc
        {
            get { return "订单列表"; }
        }

        public string Icon
        {
            get { return System.IO.Path.Combine(SystemPathHelper.RootPath, "MEF/PrintItemIcon/表格16x16.png"); }
        }
        public ControlType ControlType
        {
            get { return ControlType.Grid; }
        }
        public TemplateType TemplateType
        {
            get { return TemplateType.Grid; }
        }
        public FrameworkElement GetElement()
        {
            // Each column below uses the same property name for its Binding and its
            // SortMemberPath. Sorting by a header therefore orders rows by the same value that the
            // column shows.
            var dataGrid = new DataGrid();
            dataGrid.Columns.Add(new DataGridTextColumn()
            {
                Header = "序号",
                SortMemberPath = "No",
                Width = 30,
                Binding = new System.Windows.Data.Binding("No"),
                Foreground = Brushes.Black
            });

            dataGrid.Columns.Add(new DataGridTextColumn()
            {
                Header = "订单号",
                SortMemberPath = "OrderNo",
                Width = 100,
                Binding = new System.Windows.Data.Binding("OrderNo"),
                Foreground = Brushes.Black
            });

            dataGrid.Columns.Add(new DataGridTextColumn()
            {
                Header = "数量",
                SortMemberPath = "DealCount",
                Width = 30,
                Binding = new System.Windows.Data.Binding("DealCount"),
                Foreground = Brushes.Black
            });


            dataGrid.Columns.Add(new DataGridTextColumn()
            {
                Header = "单价",
                SortMemberPath = "DealPrice",
                Width = 30,
                Binding = new System.Windows.Data.Binding("DealPrice"),
                Foreground = Brushes.Black
            });

            dataGrid.Columns.Add(new DataGridTextColumn()
            {
                Header = "商品",
                SortMemberPath = "ItemName",
                Width = 80,
                Binding = new System.Windows.Data.Binding("ItemName"),
                Foreground = Brushes.Black
            });

            // Binds to the GridOrder ItemCode property.
            dataGrid.Columns.Add(new DataGridTextColumn()
            {
                Header = "货号",
                SortMemberPath = "ItemCode",
                Width = 80,
                Binding = new System.Windows.Data.Binding("ItemCode"),
                Foreground = Brushes.Black
            });

            dataGrid.Columns.Add(new DataGridTextColumn()
            {
                Header = "属性",
                SortMemberPath = "StockAttr",
                Width = 80,
                Binding = new System.Windows.Data.Binding("StockAttr"),
                Foreground = Brushes.Black
            });

            dataGrid.Columns.Add(new DataGridTextColumn()
            {
                Header = "优惠",
                SortMemberPath = "DiscountFee",
                Width = 40,
                Binding = new System.Windows.Data.Binding("DiscountFee"),
                Foreground = Brushes.Black
            });

            // This single row holds fixed placeholder values, not data from any order, so that the
            // columns have something to display.
            dataGrid.ItemsSource = new List<GridOrder>(new GridOrder[]
            {
                new GridOrder{ OrderNo = "310xxxxxxx", DealCount = 1,
                    DiscountFee = 0.7f,ItemName = "xxx商品",
                    DealPrice = 1, No = 1,
                    ItemCode = "x-xxxxx",
                    StockAttr = "xxx属性"
                }
            });
            // Every brush set here is black or white, so the grid has no color at all.
            dataGrid.HorizontalGridLinesBrush = Brushes.Black;
            dataGrid.VerticalGridLinesBrush = Brushes.Black;
            dataGrid.BorderBrush = Brushes.Black;
            dataGrid.RowBackground = Brushes.White;
            dataGrid.Background = Brushes.White;
            dataGrid.Foreground = Brushes.Black;
            // This changes the control instance, not the returned grid: after any call to
            // GetElement, IsSimple reads false.
            this.IsSimple = false;

            // The column widths add up to 30+100+30+30+80+80+80+40 = 470 units, which is wider
            // than the 200 set here.
            dataGrid.Width = 200;
            dataGrid.Height = 100;
            // With this set to false, the DataGrid creates no columns of its own from GridOrder's
            // public properties. The eight explicit columns are the only ones shown.
            dataGrid.AutoGenerateColumns = false;
            this.IsSimple = false;
            return dataGrid;
        }

        public string PropertyValue
        {
            get
            {
                // This fixed key is returned no matter which rows GetElement placed in the grid.
                return "Orders";
            }
        }


        public bool IsSimple
        {

            get; set;
        }
    }
}

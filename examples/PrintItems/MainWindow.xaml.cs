using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ZENRIREN.DoMain.Contract;
using ZENRIREN.Utility;

namespace PrintItems
{
    /// <summary>
    /// Composes the print items of ZENRIREN.DoMain.MEF, lists them and shows the chosen one's element.
    /// </summary>
    public partial class MainWindow : Window
    {
        [ImportMany]
        public IEnumerable<IPrintControl> PrintControls { get; set; }

        public MainWindow()
        {
            InitializeComponent();
            var catalog = new AssemblyCatalog(Path.Combine(SystemPathHelper.RootPath, "ZENRIREN.DoMain.MEF.dll"));
            new CompositionContainer(catalog).ComposeParts(this);
            Items.ItemsSource = PrintControls;
        }

        private void Items_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Preview.Content = (Items.SelectedItem as IPrintControl)?.GetElement();
        }
    }
}

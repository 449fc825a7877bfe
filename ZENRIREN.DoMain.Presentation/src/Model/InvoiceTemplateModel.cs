/*
 * A bindable group of invoice templates under a single name. Both setters raise notifications
 * named after their properties.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class InvoiceTemplateModel : BaseView
    {
        private string _name;
        private ObservableCollection<InvoiceTemplate> _templates;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Replacing the collection raises Templates. Item additions and removals are reported by
        /// the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<InvoiceTemplate> Templates
        {
            get { return _templates; }
            set
            {
                _templates = value;
                OnPropertyChanged("Templates");
            }
        }
    }
}

/*
 * A bindable group of templates keyed by an MdType value. Both setters raise notifications named
 * after their properties.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class TemplateModel : BaseView
    {
        private MdType _mdType;

        private ObservableCollection<Template> _templates;

        public MdType MdType
        {
            get { return _mdType; }
            set
            {
                _mdType = value;
                OnPropertyChanged("MdType");
            }
        }

        /// <summary>
        /// Replacing the collection raises Templates. Changes inside it are reported by the
        /// ObservableCollection itself.
        /// </summary>
        public ObservableCollection<Template> Templates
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

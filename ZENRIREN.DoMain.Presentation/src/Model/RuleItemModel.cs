/*
 * A rule entry derived from BaseModel. Only Header raises a change notification. Display,
 * Property, the three flags and RuleItemType are plain auto-properties, so changing them after
 * binding does not refresh views.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class RuleItemModel : BaseModel
    {
        private string _header;

        public string Display { get; set; }

        public string Header
        {
            get { return _header; }
            set
            {
                _header = value;
                OnPropertyChanged("Header");
            }
        }

        public string Property { get; set; }

        public bool IsAdd { get; set; }

        public bool IsNotSystem { get; set; }

        public bool IsShowAdd { get; set; }

        public RuleItemType RuleItemType { get; set; }
    }
}

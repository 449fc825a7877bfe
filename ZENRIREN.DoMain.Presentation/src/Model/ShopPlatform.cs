/*
 * A shop platform entry with type name, icon, order link and ShopType. Only IsEnable notifies
 * bound views when it changes.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class ShopPlatform : BaseView
    {
        private bool _isEnable;

        public string ShopTypeName { get; set; }

        public string ShopIcon { get; set; }

        public string OrderUrl { get; set; }

        public ShopType ShopType { get; set; }

        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                OnPropertyChanged("IsEnable");
            }
        }
    }
}

/*
 * Entity for shop settings, with an int key from EntityBase.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    public class ShopSetting : EntityBase<int>
    {
    }
}

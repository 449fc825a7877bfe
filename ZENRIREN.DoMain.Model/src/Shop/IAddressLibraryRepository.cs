/*
 * Long-keyed AddressLibrary repository that adds a per-shop lookup.
 */
using System.Collections.ObjectModel;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    public interface IAddressLibraryRepository : IRepository<AddressLibrary, long>, IReadOnlyRepository<AddressLibrary, long>
    {
        /// <summary>
        /// Returns an ObservableCollection, which raises change notifications when items are added
        /// or removed.
        /// </summary>
        ObservableCollection<AddressLibrary> GetAddressLibraryByShop(int shopId);
    }
}

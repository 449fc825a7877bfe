/*
 * Copies a collection by cloning each element through ICloneable into a new collection of the same
 * kind, keeping the source order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZENRIREN.Utility
{
    public static class ObservableCollectionExtension
    {
        public static ObservableCollection<T> Clone<T>(this ObservableCollection<T> observableCollection)
            where T : System.ICloneable
        {
            // Each clone is cast back to T. A null element throws when Clone is called on it, and
            // an empty source gives an empty copy.
            return new ObservableCollection<T>(observableCollection.Select(value => (T) value.Clone()));
        }
    }
    public static class Listxtension
    {
        public static List<T> Clone<T>(this List<T> observableCollection)
            where T : System.ICloneable
        {
            return new List<T>(observableCollection.Select(value => (T) value.Clone()));
        }
    }
}

/*
 * Extension methods for ICollection<T>. AddRange appends every element of a second collection,
 * rejecting null input. Remove deletes the element found at a given position in the collection's
 * enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENRIREN.DoMain.Model.Extension
{
    public static class CollectionExtension
    {
        /// <summary>
        /// Addments the range.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="addItems">The add items.</param>

        public static void AddRange<T>(this ICollection<T> items, ICollection<T> addItems) where T : IEquatable<T>
        {
            // Either argument being null raises ArgumentException before anything is added, so a
            // null input never causes a partial append.
            if (items== null || addItems==null)
            {
                throw new ArgumentException(string.Format("对象items或参数addItems为空!"));
            }
          
            foreach (T item in addItems)
            {
                items.Add(item);
            }
        }

        public static bool Remove<T>(this ICollection<T> items, int index)
        {
            // An index equal to Count or greater throws. A negative index passes this check, never
            // matches in the loop, and returns false.
            if (index >= items.Count)
            {
                throw new ArgumentException("删除指定索引不能大于集合长度");
            }
           
            int i = 0;
            // Position is counted in enumeration order. For {a, b, c} with index 1, the loop skips
            // a at i=0 and removes b at i=1.
            foreach (T item in items)
            {
                if (i == index)
                {
                    // The method returns right after removing, so the loop never continues over a
                    // collection that has just been modified.
                    return items.Remove(item);
                }
                i++;
            }
            return false;
        }
    }
}

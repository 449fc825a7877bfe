/*
 * Describes a high-search option by control name, display name and visibility, and also acts as
 * its own equality comparer.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class HighMoreModel : IEqualityComparer<HighMoreModel>
    {
        public bool IsVisibility { get; set; }

        public string ControlName { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// Equality uses ControlName alone, so visibility and display name are ignored. A null
        /// ControlName makes GetHashCode throw.
        /// </summary>
        public bool Equals(HighMoreModel s1, HighMoreModel s2)
        {
            if (s1.ControlName == s2.ControlName)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(HighMoreModel stu)
        {
            return stu.ControlName.GetHashCode();
        }
    }
}

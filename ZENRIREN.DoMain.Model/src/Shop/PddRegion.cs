/*
 * Models one region entry with a RegionId, Type, ParentId and ZipCode, in the same shape as
 * DyRegion. It derives from BaseModel for change events, and its display text and equality both
 * come from Name.
 */
using System;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 省市区
    /// </summary>
    public class PddRegion : BaseModel, IEquatable<PddRegion>
    {
        /// <summary>
        /// 地区ID
        /// </summary>
        public long RegionId { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int Type { get; set; }

        private string _name;

        /// <summary>
        /// 地区名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // Only Name raises a change event; edits to the other properties are not announced
                // to bound views.
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// 上级ID
        /// </summary>
        public long ParentId { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// 转换为字符串显示
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Name;
        }

        public bool Equals(PddRegion other)
        {
            if (other == null)
                return false;
            // Equality ignores RegionId and ParentId, so two entries with the same name count as
            // equal; the comparison is ordinal and case-sensitive.
            return (Name.Equals(other.Name));
        }
    }
}

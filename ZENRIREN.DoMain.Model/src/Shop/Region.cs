/*
 * Models a province or city region whose Name raises change notification. Equality compares the
 * Name alone, and Clone makes a field-by-field copy.
 */
using System;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 省市地区
    /// </summary>
    public class Region : BaseModel, IEquatable<Region>, ICloneable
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
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The field is assigned before OnPropertyChanged runs, so listeners reading Name
                // see the new value.
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// 父级ID
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string ZipCode { get; set; }

        public override string ToString()
        {
            return this.Name;
        }

        public bool Equals(Region other)
        {
            // A null other is never equal. Otherwise only Name is compared, so two regions with
            // different RegionId but the same Name count as equal.
            if (other == null) return false;
            return this.Name.Equals(other.Name);
        }
        public object Clone()
        {
            // Builds a new instance from all five properties; since Name goes through its setter,
            // the copy raises its own change notification as it is built.
            return new Region { Name = this.Name, ZipCode = this.ZipCode, ParentId = this.ParentId, RegionId = this.RegionId, Type = this.Type };
        }
    }
}

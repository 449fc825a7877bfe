using System;
using System.Text;

namespace ZENRIREN.Utility
{
    public class Token
    {
        /// <summary>
        /// These are shared static instances. Reset, Update and Value are not synchronized, so
        /// GetCrc32 uses them under a lock.
        /// </summary>
        private static readonly Crc32 Crc = new Crc32();
        private static readonly Random Random = new Random();
        public static string GetCrc32(string str)
        {
            lock (Crc)
            {
                Crc.Reset();
                Crc.Update(Encoding.UTF8.GetBytes(str));
                // Hex is written without leading zeros, so the length of the output varies.
                return Crc.Value.ToString("X");
            }
        }

        /// <summary>
        /// 获取不重复的字符串
        /// </summary>
        /// <returns></returns>
        public static string GetUniqueString()
        {
            // Joins the CRC of a new GUID with the CRC of the current ticks minus a random offset.
            // It is two 32-bit checksums, so collisions are unlikely but not impossible.
            return GetCrc32(Guid.NewGuid().ToString())
                + GetCrc32((DateTime.Now.Ticks - Random.Next(99999999)).ToString());
        }
    }

    /// <summary>
    /// 描述数据列的属性
    /// </summary>
    public class SqlAttribute : Attribute
    {
        /// <summary>
        /// 是否为sql属性
        /// </summary>
        public bool IsSqlProperty { get; set; }
        /// <summary>
        /// 是否为主键
        /// </summary>
        public bool IsIdentity { get; set; }
        /// <summary>
        /// 是否作为查询条件
        /// </summary>
        public bool IsFilter { get; set; }
        /// <summary>
        /// 是否为时间戳
        /// </summary>
        public bool IsStamp { get; set; }
        /// <summary>
        /// 是否为枚举类型
        /// </summary>
        public bool IsEnum { get; set; }
    }
}

/*
 * Turns one column of a DataRow, or of a DbDataReader's current row, into a CLR value. When the
 * column holds DBNull, it gives an empty string, zero, false or a default the caller supplies.
 * Most DataRow overloads first check Columns.Contains, so a missing column also yields the
 * default. The reader overloads and the two-argument DataRow GetString index the column directly,
 * so an unknown name raises the indexer's exception. Numeric results go through Convert, which
 * throws OverflowException for values outside the target type's range.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ZENRIREN.DoMain.Repository
{
    /// <summary>
    /// MySql 数据库存取类辅助程序
    /// </summary>
    public static class MySqlDVHelper
    {
        /// <summary>
        /// 字符串处理
        /// </summary>
        public static string GetString(DataRow row, string field)
        {
            // No column check here: an unknown field name makes the DataRow indexer throw instead
            // of returning the empty string.
            if (row[field] != DBNull.Value)
            {
                return row[field].ToString();
            }
            return "";
        }


        /// <summary>
        /// 字符串处理
        /// </summary>
        public static string GetString(DataRow row, string field, string defValue)
        {
            // A missing column and a NULL value both give defValue; for example, GetString(row,
            // "Memo", "-") returns "-" when the table has no Memo column.
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return row[field].ToString();
            }
            return defValue;
        }


        /// <summary>
        /// 字符串处理
        /// </summary>
        public static string GetString(this DbDataReader rdr, string field)
        {
            // Treats a CLR null as absent as well as DBNull. Any other value becomes text through
            // ToString, so a numeric 12 comes back as "12".
            if (rdr[field] != null && rdr[field] != DBNull.Value)
            {
                return rdr[field].ToString();
            }
            return "";

        }


        /// <summary>
        /// 字符串处理
        /// </summary>
        public static string GetString(DbDataReader rdr, string field, string defValue)
        {
            if (rdr[field] != null && rdr[field] != DBNull.Value)
            {
                return rdr[field].ToString();
            }
            return defValue;

        }


        /// <summary>
        /// 整数处理
        /// </summary>
        public static int GetInt(this DbDataReader rdr, string field)
        {
            // Convert.ToInt32 throws OverflowException for a BIGINT of 3000000000, which exceeds
            // Int32. A decimal 2.5 is rounded to even, giving 2.
            if (rdr[field] != DBNull.Value)
            {
                return Convert.ToInt32(rdr[field]);
            }
            return 0;
        }


        /// <summary>
        /// 整数处理
        /// </summary>
        public static int GetInt(DbDataReader rdr, string field, int defValue)
        {
            if (rdr[field] != DBNull.Value)
            {
                return Convert.ToInt32(rdr[field]);
            }
            return defValue;
        }



        /// <summary>
        /// 整数处理
        /// </summary>
        public static Int16 GetInt16(DbDataReader rdr, string field)
        {
            // Int16 holds -32768 to 32767; a stored 40000 throws OverflowException rather than
            // wrapping.
            if (rdr[field] != DBNull.Value)
            {
                return Convert.ToInt16(rdr[field]);
            }
            return 0;
        }


        /// <summary>
        /// 整数处理
        /// </summary>
        public static Int16 GetInt16(DbDataReader rdr, string field, Int16 defValue)
        {
            if (rdr[field] != DBNull.Value)
            {
                return Convert.ToInt16(rdr[field]);
            }
            return defValue;
        }



        /// <summary>
        /// 浮点处理
        /// </summary>
        public static double GetDouble(this DbDataReader rdr, string field)
        {
            // Converts through the value's text under the current culture: a DECIMAL 1.25 becomes
            // "1.25" and then 1.25. The same culture formats and parses, so the round trip is
            // consistent.
            if (rdr[field] != DBNull.Value)
            {
                return Convert.ToDouble(rdr[field].ToString());
            }
            return 0;
        }


        /// <summary>
        /// 浮点处理
        /// </summary>
        public static float GetFloat(this DbDataReader rdr, string field)
        {
            // float.Parse also reads the current-culture text; digits beyond float precision are
            // rounded, so 0.1234567891 becomes about 0.1234568.
            if (rdr[field] != DBNull.Value)
            {
                return float.Parse(rdr[field].ToString());
            }
            return 0;
        }


        /// <summary>
        /// Decimal处理
        /// </summary>
        public static decimal GetDecimal(DbDataReader rdr, string field)
        {
            if (rdr[field] != DBNull.Value)
            {
                return Convert.ToDecimal(rdr[field]);
            }
            return 0;
        }


        /// <summary>
        /// 日期处理
        /// </summary>
        public static DateTime GetDateTime(this DbDataReader rdr, string field, DateTime defValue)
        {
            // The caller chooses the fallback for NULL dates. Convert.ToDateTime passes a DateTime
            // value through and parses a string value.
            if (rdr[field] != DBNull.Value)
            {
                return Convert.ToDateTime(rdr[field]);
            }
            return defValue;
        }



        /// <summary>
        /// 布尔处理
        /// </summary>
        public static bool GetBoolean(this DbDataReader rdr, string field, bool defValue = false)
        {

            // Convert.ToBoolean maps any nonzero number to true and zero to false, so a BIT value
            // of 1 gives true. A string value must read "True" or "False", or it throws
            // FormatException.
            if (rdr[field] != DBNull.Value)
            {
                return Convert.ToBoolean(rdr[field]);
            }
            return defValue;
        }

        public static byte GetByte(DbDataReader rdr, string field)
        {
            if (rdr[field] != DBNull.Value)
            {
                // Byte holds 0 to 255; a negative or larger value throws OverflowException.
                return Convert.ToByte(rdr[field]);
            }
            return 0;
        }


        /// <summary>
        /// 整数处理
        /// </summary>
        public static int GetInt(DataRow row, string field)
        {
            // Column presence is checked before the value, so a query whose SELECT list omits the
            // column yields 0 instead of an exception.
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToInt32(row[field]);
            }
            return 0;
        }


        /// <summary>
        /// 整数处理
        /// </summary>
        public static int GetInt(DataRow row, string field, int defValue)
        {
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToInt32(row[field]);
            }
            return defValue;
        }


        /// <summary>
        /// 长整
        /// </summary>
        public static long GetInt64(DataRow row, string field)
        {
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToInt64(row[field]);
            }
            return 0;
        }


        public static long GetInt64(this DbDataReader row, string field)
        {
            if (row[field] != DBNull.Value)
            {
                return Convert.ToInt64(row[field]);
            }
            return 0;
        }


        /// <summary>
        /// 整数处理
        /// </summary>
        public static Int16 GetInt16(DataRow row, string field)
        {
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToInt16(row[field]);
            }
            return 0;
        }


        /// <summary>
        /// 浮点处理
        /// </summary>
        public static double GetDouble(DataRow row, string field)
        {
            // Same current-culture text round trip as the reader GetDouble, applied only when the
            // column exists and is not NULL.
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToDouble(row[field].ToString());
            }
            return 0;
        }


        /// <summary>
        /// Decimal处理
        /// </summary>
        public static decimal GetDecimal(DataRow row, string field)
        {
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToDecimal(row[field]);
            }
            return 0;
        }


        /// <summary>
        /// 日期处理
        /// </summary>
        public static DateTime GetDateTime(DataRow row, string field, DateTime defValue)
        {
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToDateTime(row[field]);
            }
            return defValue;
        }



        /// <summary>
        /// 布尔处理
        /// </summary>
        public static bool GetBoolean(DataRow row, string field, bool defValue = false)
        {
            // Same Convert.ToBoolean rules as the reader overload; a missing column falls back to
            // defValue, which defaults to false.
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToBoolean(row[field]);
            }
            return defValue;
        }


        /// <summary>
        /// 字节处理
        /// </summary>
        public static byte GetByte(DataRow row, string field)
        {
            if (row.Table.Columns.Contains(field) && row[field] != DBNull.Value)
            {
                return Convert.ToByte(row[field]);
            }
            return 0;
        }

    }
}

/*
 * Builds MySQL insert and update statements and their MySqlParameter arrays from the public
 * properties of a type T that carry SqlAttribute. The table name is typeof(T).Name, and each
 * column and parameter takes the property's name, so "@Name" in the text matches the parameter
 * made for that property. Four private selectors pick properties by the attribute's flags: all SQL
 * properties for parameters, non-identity ones for insert columns, non-filter ones for the set
 * clause and filter ones for the where clause. ConvertParameters covers every SQL property, so its
 * array holds a parameter for each name that either generated statement uses.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using MySql.Data.MySqlClient;

namespace ZENRIREN.Utility
{
    public static class TSqlConvert
    {
        /// <summary>
        /// 获取有标记的所有公共属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private static PropertyInfo[] GetPropertyInfosForAll<T>()
        {
            return
                typeof (T).GetProperties().Where(
                                                 r =>
                                                     {
                                                         object[] o = r.GetCustomAttributes(typeof (SqlAttribute), true);
                                                         // Only the first SqlAttribute returned, inherited
                                                         // ones included, is consulted; a property passes
                                                         // when it has one and IsSqlProperty is set.
                                                         return
                                                             (!(o.Length == 0 || !(o[0] is SqlAttribute)) &&
                                                              (o[0] as SqlAttribute).IsSqlProperty);
                                                     }).ToArray();
        }

        /// <summary>
        /// 获取有标记的所有公共属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private static PropertyInfo[] GetPropertyInfosForNoIdentity<T>()
        {
            return
                typeof (T).GetProperties().Where(
                                                 r =>
                                                     {
                                                         object[] o = r.GetCustomAttributes(typeof (SqlAttribute), true);
                                                         if (o.Length == 0 || !(o[0] is SqlAttribute))
                                                         {
                                                             return false;
                                                         }
                                                         var s = o[0] as SqlAttribute;
                                                         // Identity-marked properties are excluded, so their
                                                         // columns never appear in the insert column or value
                                                         // lists.
                                                         return s.IsSqlProperty && !s.IsIdentity;
                                                     }).ToArray();
        }

        /// <summary>
        /// 获取有标记的，并且不过滤的数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private static PropertyInfo[] GetPropertyInfosForNoFilter<T>()
        {
            return
                typeof (T).GetProperties().Where(
                                                 r =>
                                                     {
                                                         // Returns null when no SqlAttribute is present,
                                                         // which fails the type test below; more than one
                                                         // applied SqlAttribute makes this call throw.
                                                         Attribute o = Attribute.GetCustomAttribute(r,
                                                                                                    typeof (SqlAttribute),
                                                                                                    true);
                                                         if (!(o is SqlAttribute))
                                                         {
                                                             return false;
                                                         }
                                                         var s = o as SqlAttribute;
                                                         // Non-filter properties become the set clause;
                                                         // identity-marked ones are not excluded here, so
                                                         // they are set too unless also marked as filter.
                                                         return !s.IsFilter && s.IsSqlProperty;
                                                     }).ToArray();
        }


        /// <summary>
        /// 获取有标记的，并且过滤的数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private static PropertyInfo[] GetPropertyInfosForFilter<T>()
        {
            return
                typeof (T).GetProperties().Where(
                                                 r =>
                                                     {
                                                         Attribute o = Attribute.GetCustomAttribute(r,
                                                                                                    typeof (SqlAttribute),
                                                                                                    true);
                                                         if (!(o is SqlAttribute))
                                                         {
                                                             return false;
                                                         }
                                                         var s = o as SqlAttribute;
                                                         // Filter properties form the where clause of the
                                                         // generated update.
                                                         return s.IsFilter && s.IsSqlProperty;
                                                     }).ToArray();
        }

        /// <summary>
        /// 获取添加数据对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static string GetInsertSqlString<T>()
        {
            Type o = typeof (T);
            PropertyInfo[] rm = GetPropertyInfosForNoIdentity<T>();
            var cols = new StringBuilder();
            var paramCols = new StringBuilder();
            // Columns and parameter names are appended in the same loop, so the nth column always
            // pairs with the nth @name.
            for (int i = 0, length = rm.Length; i < length; i++)
            {
                cols.Append(string.Format("`{0}`", rm[i].Name));
                paramCols.Append("@" + rm[i].Name);
                // The separator is skipped after the last item, so no trailing comma is left.
                if (i < length - 1)
                {
                    cols.Append(",");
                    paramCols.Append(",");
                }
            }

            // Example: with identity Id and properties No and Name on type Order, the result is "
            // insert `Order` (`No`,`Name`) values(@No,@Name)" with a leading space; with no
            // eligible properties both lists are empty.
            return
                new StringBuilder().Append(string.Format(" insert `{0}` ({1}) values({2})", o.Name, cols, paramCols)).
                    ToString();
        }

        /// <summary>
        /// 获取添加数据对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static string GetInsertSqlStringForLimit<T>()
        {
            // Example for that Order type: the insert text followed by "; SELECT LAST_INSERT_ID()
            // FROM `Order` limit 1;".
            Type o = typeof (T);
            // Adds a LAST_INSERT_ID select to the same command text so one execution also returns
            // the new identity. Here the table name is quoted with backticks as in the insert.
            return string.Format("{0}; SELECT LAST_INSERT_ID() FROM `{1}` limit 1;", GetInsertSqlString<T>(), o.Name);
        }

        /// <summary>
        /// 根据对象获取修改Sql（根据对象的IsFilter列判断修改的列）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static string GetUpdateSqlString<T>()
        {
            Type o = typeof (T);
            PropertyInfo[] cols = GetPropertyInfosForNoFilter<T>();
            var colStr = new StringBuilder();
            for (int i = 0, length = cols.Length; i < length; i++)
            {
                // Each entry has the form `Name`=@Name, comma-separated, in the order
                // GetProperties returns.
                colStr.Append(string.Format("`{0}`=@{1}", cols[i].Name, cols[i].Name));
                if (i < length - 1)
                {
                    colStr.Append(",");
                }
            }

            var filter = new StringBuilder();
            PropertyInfo[] filters = GetPropertyInfosForFilter<T>();
            for (int i = 0, length = filters.Length; i < length; i++)
            {
                // Each condition starts with a space and conditions are joined by " and "; with no
                // filter properties nothing follows the where keyword.
                filter.Append(string.Format(" `{0}`=@{1}", filters[i].Name, filters[i].Name));
                if (i < length - 1)
                {
                    filter.Append(" and ");
                }
            }
            // Example: filter Id with other columns Name and Status on Order gives " update
            // `Order`  set `Name`=@Name,`Status`=@Status  where  `Id`=@Id".
            return
                new StringBuilder().Append(string.Format(" update `{0}`  set {1}  where {2}", o.Name, colStr, filter)).
                    ToString();
        }

        /// <summary>
        /// 根据对象获取修改Sql（根据对象的IsFilter列判断修改的列）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static string GetUpdateSqlString<T>(string filter)
        {
            Type o = typeof (T);
            PropertyInfo[] cols = GetPropertyInfosForNoFilter<T>();
            var colStr = new StringBuilder();
            for (int i = 0, length = cols.Length; i < length; i++)
            {
                colStr.Append(string.Format("`{0}`=@{1}", cols[i].Name, cols[i].Name));
                if (i < length - 1)
                {
                    colStr.Append(",");
                }
            }

            // The caller's filter is inserted verbatim after where; parameters it names are not
            // produced by ConvertParameters unless they share a SQL property's name.
            return
                new StringBuilder().Append(string.Format(" update `{0}`  set {1}  where {2}", o.Name, colStr, filter)).
                    ToString();
        }

        /// <summary>
        /// 转换对应对象的参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public static DbParameter[] ConvertParameters<T>(T model)
        {
            PropertyInfo[] cols = GetPropertyInfosForAll<T>();

            // A MySqlParameter array is returned as DbParameter[] through array covariance, so
            // storing a different DbParameter subtype into it would throw.
            var parameters = new MySqlParameter[cols.Length];

            for (int i = 0, length = cols.Length; i < length; i++)
            {
                // The raw property value is used as is unless a stamp or enum conversion below
                // applies.
                object v = cols[i].GetValue(model, null);
                Attribute attribute = Attribute.GetCustomAttribute(cols[i], typeof (SqlAttribute), true);
                // A stamp property is converted to DateTime and then to a timestamp by
                // TimeParse.ToTimeStamp; the stamp flag wins when both flags are set.
                if (attribute is SqlAttribute && (attribute as SqlAttribute).IsStamp)
                {
                    v = TimeParse.ToTimeStamp(Convert.ToDateTime(v));
                }
                else if (attribute is SqlAttribute && (attribute as SqlAttribute).IsEnum)
                {
                    // Enum properties are sent as their Int32 value, so a member whose value is 2
                    // is sent as 2.
                    v = Convert.ToInt32(v);
                }

                var par = new MySqlParameter(string.Format("@{0}", cols[i].Name), v);
                parameters[i] = par;
            }
            return parameters;
        }
    }
}

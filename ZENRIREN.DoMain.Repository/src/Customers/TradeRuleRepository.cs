/*
 * Maps TradeRule entities to and from rows of the TradeRule MySQL table through the shared
 * DbHelper from DBHelperFactory. Reads turn the stored Int64 timestamps into DateTime values with
 * TimeParse and cast the ShopType and FileType columns straight to their enums. Writes do the
 * reverse through parameterized commands. Add writes the database-generated RuleId back into the
 * entity, and Save and Remove then use that id to find the row.
 */
using System;
using System.Collections.Generic;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.Utility;
using ZENRIREN.DoMain.Model.Enum;
using System.Data;
using System.Data.Common;
using MySql.Data;
using MySql.Data.MySqlClient;
namespace ZENRIREN.DoMain.Repository.Customers
{
    public class TradeRuleRepository : ITradeRuleRepository
    {
        /// <summary>
        /// Reads every row and maps each one to a TradeRule, yielding them lazily.
        /// </summary>
        public IEnumerable<TradeRule> FindAll()
        {
            // Because this method is an iterator, the query does not run until the caller starts
            // enumerating, and it runs again on every new enumeration. The DataTable is disposed
            // only when the enumeration finishes or the enumerator is disposed.
            using (DataTable dt = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(" select  *  from  `TradeRule` ", CommandType.Text))
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // ShopType and FileType are unboxed straight from the row instead of going
                        // through a MySqlDVHelper getter. Each of those columns must therefore
                        // hold a non-null value boxed as the enum's underlying type. A DBNull or a
                        // wider integer type throws an InvalidCastException partway through the
                        // enumeration.
                        yield return new TradeRule()
                        { 
                            RuleId = MySqlDVHelper.GetInt(dr, "RuleId"), 
                            RuleName = MySqlDVHelper.GetString(dr,"RuleName"),
                            ShopType =  (ShopType)dr["ShopType"],
                            Index = MySqlDVHelper.GetInt(dr, "Index"),
                            IsEnable = MySqlDVHelper.GetBoolean(dr, "IsEnable",false),
                            Remark = MySqlDVHelper.GetString(dr, "Remark"),
                            ModifyDate =TimeParse.ToDateTime(MySqlDVHelper.GetInt64(dr, "ModifyDate")),
                            CreateDate = TimeParse.ToDateTime(MySqlDVHelper.GetInt64(dr, "CreateDate")),
                            RuleContent = MySqlDVHelper.GetString(dr, "RuleContent"),
                            FileType = (FileType)dr["FileType"],
                            ShopId = MySqlDVHelper.GetInt(dr, "ShopId"),
                            IsSystem = MySqlDVHelper.GetBoolean(dr, "IsSystem",false)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Updates the row matched by RuleId and returns the helper's ExecuteNonQuery result.
        /// CreateDate and IsSystem are not in the SET list, so they keep the values set when the
        /// row was added.
        /// </summary>
        public bool Save(TradeRule entity)
        {
            // A null Remark is stored as an empty string. RuleName and RuleContent are passed as
            // they are.
            DbParameter[] paras = {
                new MySqlParameter("@RuleName",MySqlDbType.VarString,100)
                {Value=entity.RuleName},
                new MySqlParameter("@ShopType",MySqlDbType.Int32)
                {Value=(int)entity.ShopType},
                new MySqlParameter("@Index",MySqlDbType.Int32){Value=entity.Index},
                new MySqlParameter("@IsEnable",MySqlDbType.Bit){Value=entity.IsEnable},
                new MySqlParameter("@Remark",MySqlDbType.VarString,200){Value=entity.Remark??""},
                new MySqlParameter("@ModifyDate", MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.ModifyDate)},
                new MySqlParameter("@RuleId",MySqlDbType.Int64){Value=entity.RuleId},
                new MySqlParameter("@RuleContent",MySqlDbType.String){Value=entity.RuleContent},
                
                 new MySqlParameter("@ShopId",MySqlDbType.Int32){Value=entity.ShopId},
  new MySqlParameter("@FileType",MySqlDbType.Int32){Value=(int)entity.FileType},


            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(" update  `TradeRule` set `RuleName`=@RuleName,`ShopType`=@ShopType,`Index`=@Index,`IsEnable`=@IsEnable,`Remark`=@Remark,ModifyDate=@ModifyDate,`RuleContent`=@RuleContent, `FileType`=@FileType, `ShopId`=@ShopId  where RuleId=@RuleId",
          CommandType.Text, paras);

        }



        /// <summary>
        /// Inserts a new row, including CreateDate and IsSystem, and then overwrites entity.RuleId
        /// with the generated id.
        /// </summary>
        public bool Add(TradeRule entity)
        {
            DbParameter[] paras = {
                new MySqlParameter("@RuleName",MySqlDbType.VarString,100)
                {Value=entity.RuleName},
                new MySqlParameter("@ShopType",MySqlDbType.Int32)
                {Value=(int)entity.ShopType},
                new MySqlParameter("@Index",MySqlDbType.Int32){Value=entity.Index},
                new MySqlParameter("@IsEnable",MySqlDbType.Bit){Value=entity.IsEnable},
                new MySqlParameter("@Remark",MySqlDbType.VarString,200){Value=entity.Remark??""},
                new MySqlParameter("@ModifyDate", MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.ModifyDate)},
                new MySqlParameter("@CreateDate", MySqlDbType.Int64){Value=TimeParse.ToTimeStamp(entity.CreateDate)},
                new MySqlParameter("@RuleContent",MySqlDbType.VarString){Value=entity.RuleContent},
                 new MySqlParameter("@ShopId",MySqlDbType.Int32){Value=entity.ShopId},
  new MySqlParameter("@FileType",MySqlDbType.Int32){Value=(int)entity.FileType},
new MySqlParameter("@IsSystem", MySqlDbType.Bit)
{ Value =entity.IsSystem},

            };
            // Runs the insert and the id query as one batch on one command, so LAST_INSERT_ID()
            // returns the id generated on this same connection.
            entity.RuleId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(" insert  `TradeRule`(RuleName,ShopType,`Index`,`IsEnable`,`Remark`,`ModifyDate`,`CreateDate`,`RuleContent`,`ShopId`,`FileType`,`IsSystem`) "+
        " values(@RuleName,@ShopType,@Index,@IsEnable,@Remark,@ModifyDate,@CreateDate,@RuleContent,@ShopId,@FileType,@IsSystem); "+
        " SELECT LAST_INSERT_ID() FROM `TradeRule` limit 1;",
        CommandType.Text, paras));
            // If the scalar comes back null, Convert.ToInt32 yields 0, so a missing id reports
            // false rather than throwing.
            return entity.RuleId > 0;
        }


        public bool Remove(TradeRule entity)
        {
            // The key is sent as Int32 here, while Save binds it as Int64.
            var para = new MySqlParameter("@RuleId", MySqlDbType.Int32) { Value = entity.RuleId };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(" delete  from  `TradeRule` where `RuleId` = @RuleId",CommandType.Text,  para);
        }







        /// <summary>
        /// Matches RuleName exactly, so the result is true when one or more rows share the name.
        /// </summary>
        public bool Exists(string name)
        {
            DbParameter[] paras = { new MySqlParameter("@RuleName", MySqlDbType.VarString, 100) { Value = name } };
         // Convert.ToInt32 turns the COUNT result, whatever numeric type the provider returns,
         // into an int before comparing it with zero.
         return  Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar("select count(0) from `TradeRule` where RuleName=@RuleName ", CommandType.Text, paras)) > 0;
        }

        public bool Exists(int id)
        {
            throw new InvalidOperationException();
        }

        public TradeRule FindBy(int id)
        {
            throw new InvalidOperationException();
        }
    }
}

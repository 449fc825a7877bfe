/*
 * Stores trade labels in the MySQL `TradeLabel` table. Each label has a name, content, colour,
 * seller and buyer remarks, goods attribute and goods sell code, plus the IsBuyerSign and
 * IsMatchAll flags. Add inserts a label and writes the generated Id back into the entity, and Save
 * updates it later by that Id. FindBy and FindAll map rows to TradeLabel objects. FindAll streams
 * its rows lazily through an open reader. Exists is not supported.
 */
using System;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Repository.Customers
{
    /// <summary>
    /// 交易标签
    /// </summary>
    public class TradeLabelRepository : ITradeLabelRepository
    {

        public bool Save(TradeLabel entity)
        {
            // Null strings are stored as empty strings, and the sizes given for VarChar match the
            // column limits the parameters declare, for example 3000 for LabelContent.
            DbParameter[] parameters = {
	                new MySql.Data.MySqlClient.MySqlParameter("@LabelName", MySql.Data.MySqlClient.MySqlDbType.VarChar,50){Value = entity.LabelName ?? ""}, 
                    new MySql.Data.MySqlClient.MySqlParameter("@LabelContent", MySql.Data.MySqlClient.MySqlDbType.VarChar,3000){Value = entity.LabelContent ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@LabelColor", MySql.Data.MySqlClient.MySqlDbType.VarChar,50){Value = entity.LabelColor ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@SellerRemark", MySql.Data.MySqlClient.MySqlDbType.VarChar,255){Value = entity.SellerRemark ?? ""},						
                    new MySql.Data.MySqlClient.MySqlParameter("@BuyerRemark", MySql.Data.MySqlClient.MySqlDbType.VarChar,255){Value = entity.BuyerRemark ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@GoodsAttr", MySql.Data.MySqlClient.MySqlDbType.VarChar,255){Value = entity.GoodsAttr ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@GoodsSellCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,255){Value = entity.GoodsSellCode ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@IsBuyerSign", MySql.Data.MySqlClient.MySqlDbType.Bit){Value = entity.IsBuyerSign},
                    new MySql.Data.MySqlClient.MySqlParameter("@IsMatchAll", MySql.Data.MySqlClient.MySqlDbType.Bit){Value = entity.IsMatchAll},
					new MySql.Data.MySqlClient.MySqlParameter("@Id", MySql.Data.MySqlClient.MySqlDbType.Int64){Value = entity.Id}			
					};

            // Every column except Id is overwritten, so a caller updating one field must pass a
            // fully loaded entity.
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"update `TradeLabel` set  `LabelName`=@LabelName,`LabelContent`=@LabelContent,`LabelColor`=@LabelColor,`SellerRemark`=@SellerRemark,`BuyerRemark`=@BuyerRemark,`GoodsAttr`=@GoodsAttr,`GoodsSellCode`=@GoodsSellCode,`IsBuyerSign`=@IsBuyerSign, `IsMatchAll`=@IsMatchAll  where `Id`=@Id ", CommandType.Text,parameters );
        }

        public bool Add(TradeLabel entity)
        {
            // Uses the same parameter set as Save, without @Id, because the database generates the
            // Id.
            DbParameter[] parameters = {
	                new MySql.Data.MySqlClient.MySqlParameter("@LabelName", MySql.Data.MySqlClient.MySqlDbType.VarChar,50){Value = entity.LabelName ?? ""}, 
                    new MySql.Data.MySqlClient.MySqlParameter("@LabelContent", MySql.Data.MySqlClient.MySqlDbType.VarChar,3000){Value = entity.LabelContent ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@LabelColor", MySql.Data.MySqlClient.MySqlDbType.VarChar,50){Value = entity.LabelColor ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@SellerRemark", MySql.Data.MySqlClient.MySqlDbType.VarChar,255){Value = entity.SellerRemark ?? ""},						
                    new MySql.Data.MySqlClient.MySqlParameter("@BuyerRemark", MySql.Data.MySqlClient.MySqlDbType.VarChar,255){Value = entity.BuyerRemark ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@GoodsAttr", MySql.Data.MySqlClient.MySqlDbType.VarChar,255){Value = entity.GoodsAttr ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@GoodsSellCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,255) {Value = entity.GoodsSellCode ?? ""},
                    new MySql.Data.MySqlClient.MySqlParameter("@IsBuyerSign", MySql.Data.MySqlClient.MySqlDbType.Bit) {Value = entity.IsBuyerSign},
                    new MySql.Data.MySqlClient.MySqlParameter("@IsMatchAll", MySql.Data.MySqlClient.MySqlDbType.Bit) { Value = entity.IsMatchAll }
					};

            // LAST_INSERT_ID in the same batch returns the id generated by this insert. A null
            // scalar converts to 0, which makes Add return false.
            entity.Id = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(@" insert  `TradeLabel`(`LabelName`,`LabelContent`,`LabelColor`,`SellerRemark`,`BuyerRemark`,`GoodsAttr`,`GoodsSellCode`,`IsBuyerSign`,`IsMatchAll`)  values(@LabelName,@LabelContent,@LabelColor,@SellerRemark,@BuyerRemark,@GoodsAttr,@GoodsSellCode,@IsBuyerSign,@IsMatchAll);  SELECT LAST_INSERT_ID() FROM  `TradeLabel` limit 1;",CommandType.Text,parameters));
            return entity.Id > 0;
        }


        public bool Remove(TradeLabel entity)
        {

            // Id is an int, so formatting it into the statement yields a plain number; only Id
            // from the entity is used.
            string sql = string.Format(@" DELETE from `TradeLabel` where `Id` = {0}",entity.Id);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql,CommandType.Text);
        }
        public bool Exists(int id)
        {
            // Calling this always throws, so callers cannot use it to test for a label.
            throw new NotSupportedException();
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TradeLabel FindBy(int id)
        {
            DbParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@Id", MySql.Data.MySqlClient.MySqlDbType.Int64){Value=id}	};

            string sql = @" select * from `TradeLabel`  where  `Id`=@Id";
            TradeLabel model = null;
            DbDataReader dr = DBHelperFactory.DbHelper.ExcuteReader(sql,CommandType.Text,parameters);
            // Only the first row is read, and null is returned when no label has this Id.
            if (dr.Read())
            {
                model =new TradeLabel {
                    Id = MySqlDVHelper.GetInt(dr, "Id"), 
                    LabelName = MySqlDVHelper.GetString(dr, "LabelName"), 
                    LabelContent = MySqlDVHelper.GetString(dr, "LabelContent"),
                    LabelColor = MySqlDVHelper.GetString(dr, "LabelColor"), 
                    SellerRemark = MySqlDVHelper.GetString(dr, "SellerRemark"),
                    BuyerRemark = MySqlDVHelper.GetString(dr, "BuyerRemark"),
                    GoodsAttr = MySqlDVHelper.GetString(dr, "GoodsAttr"),GoodsSellCode = MySqlDVHelper.GetString(dr, "GoodsSellCode"),
                    IsBuyerSign = MySqlDVHelper.GetBoolean(dr,"IsBuyerSign",false),
                    IsMatchAll = MySqlDVHelper.GetBoolean(dr,"IsMatchAll",false)
                };
            }
            dr.Close();
            return model;
        }


        /// <summary>
        /// 获取全部实体集合
        /// </summary>
        public IEnumerable<TradeLabel> FindAll()
        {
            string sql = @" select * from `TradeLabel` ";
            // Because this is an iterator, the reader opens only when enumeration starts. It stays
            // open while the caller processes each yielded label.
            DbDataReader dr = DBHelperFactory.DbHelper.ExcuteReader(sql,CommandType.Text);
            
            // The finally block closes the reader when the loop ends or when a foreach exits early
            // and disposes the enumerator. An enumerator that is dropped without disposal leaves
            // the reader open.
            try
            {
            while (dr.Read())
            {
                TradeLabel model = new TradeLabel 
                {  
                    Id = MySqlDVHelper.GetInt(dr, "Id"), 
                    LabelName = MySqlDVHelper.GetString(dr, "LabelName"), 
                    LabelContent = MySqlDVHelper.GetString(dr, "LabelContent"),
                    LabelColor = MySqlDVHelper.GetString(dr, "LabelColor"), 
                    SellerRemark = MySqlDVHelper.GetString(dr, "SellerRemark"),
                    BuyerRemark = MySqlDVHelper.GetString(dr, "BuyerRemark"),
                    GoodsAttr = MySqlDVHelper.GetString(dr, "GoodsAttr"),GoodsSellCode = MySqlDVHelper.GetString(dr, "GoodsSellCode"),
                    IsBuyerSign = MySqlDVHelper.GetBoolean(dr,"IsBuyerSign",false),
                    IsMatchAll = MySqlDVHelper.GetBoolean(dr,"IsMatchAll",false)
                };
                yield return model;
            }
            }
            finally
            {
                dr.Close();
            }
        }

     
    }
}

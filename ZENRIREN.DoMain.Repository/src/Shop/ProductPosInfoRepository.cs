/*
 * Reads and rebuilds a MySQL table that maps goods codes (BN) to storage positions, with every
 * query going through the shared DBHelperFactory helper. GetModelByBn fetches matching rows into a
 * DataSet and maps the first one with DataRowToModel. FindAll streams every row lazily from a data
 * reader. Reset replaces the whole table inside one transaction. Save, Add, Remove, Exists and
 * FindBy from the repository contract throw NotSupportedException, so only lookup, listing and
 * full reset are usable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Shop;

namespace ZENRIREN.DoMain.Repository.Shop
{
    public class ProductPosInfoRepository : IProductPosInfoRepository
    {
        #region  拆单数据处理

        /// <summary>
        /// 根据货品的bn获取货品位置
        /// </summary>
        /// <param name="bn"></param>
        /// <returns></returns>
        public ProductPosInfo GetModelByBn(string bn)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * From `ProductPos` ");
            sb.Append(" where BN=@BN");
            // BN is bound as a parameter rather than joined into the SQL, so any text in bn is
            // matched as a plain value.
            MySqlParameter[] parameters = {
					new MySqlParameter("@BN", MySqlDbType.String)};
            parameters[0].Value = bn;

            DataSet ds = DBHelperFactory.DbHelper.ExcuteGetDateDataSet(sb.ToString(), CommandType.Text, parameters);
            // Only the first matching row is used, so if several rows share a BN the rest are
            // ignored; no match gives null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public ProductPosInfo DataRowToModel(DataRow row)
        {
            ProductPosInfo model = new ProductPosInfo();
            // A null row yields a model with default values, not null, unlike GetModelByBn, which
            // returns null when nothing matches; the PosId column fills Pos_ID.
            if (row != null)
            {
                model.Pos_ID = MySqlDVHelper.GetInt(row, "PosId");
                model.BN = MySqlDVHelper.GetString(row, "BN");
                model.Pos = MySqlDVHelper.GetString(row, "Pos");
            }
            return model;
        }

        /// <summary>
        /// 重置货品位置
        /// </summary>
        public bool Reset(List<ProductPosInfo> list)
        {
            // Opens its own connection instead of using the helper's one-shot calls, because the
            // delete and every insert must run on one connection and share one transaction.
            using (var connection = new MySqlConnection(DBHelperFactory.DbHelper.ConnectionString))
            {
                connection.Open();
                // Under ReadCommitted, other connections keep seeing the old rows until Commit, so
                // readers never observe the half-built table.
                using (var tran = connection.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        //先全部删除
                        var sql = "Delete From `ProductPos`";
                        // Clearing first means the table ends up holding exactly the entries in
                        // list; an empty list leaves the table empty.
                        DBHelperFactory.DbHelper.ExecuteNonQuery(tran, CommandType.Text, sql, new MySqlParameter[0]);
                        //循环插入新的货品位置
                        foreach (var productPosInfo in list)
                        {
                            sql = "Insert into `ProductPos`(BN,Pos) values (@BN,@Pos)";
                            // A null BN or Pos is stored as an empty string rather than NULL.
                            DBHelperFactory.DbHelper.ExecuteNonQuery(tran, CommandType.Text, sql, new MySqlParameter[] {
                                new MySqlParameter("@BN", (object)(productPosInfo.BN ?? "")),
                                new MySqlParameter("@Pos", (object)(productPosInfo.Pos ?? ""))});
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception)
                    {
                        // A failure in the delete or in any insert undoes the whole batch, so the
                        // old positions stay; the exception is swallowed and reported only as
                        // false.
                        tran.Rollback();
                        return false;
                    }
                }
            }
        }

        #endregion

        #region IRepository<ProductPosInfo,int> 成员
        public bool Save(ProductPosInfo entity)
        {
            throw new NotSupportedException();
        }

        public bool Add(ProductPosInfo entity)
        {
            throw new NotSupportedException();
        }

        public bool Remove(ProductPosInfo entity)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IReadOnlyRepository<ProductPosInfo,int> 成员


        public bool Exists(int id)
        {
            throw new NotSupportedException();
        }

        public ProductPosInfo FindBy(int id)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<ProductPosInfo> FindAll()
        {
            // The iterator is lazy: the query runs on the first MoveNext, and the reader stays
            // open until enumeration ends or the enumerator is disposed, which the using block
            // handles.
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader("select * From `ProductPos`", CommandType.Text))
            {
                while (reader.Read())
                {
                    var model = new ProductPosInfo();
                    model.Pos_ID = MySqlDVHelper.GetInt(reader, "PosId");
                    model.BN = MySqlDVHelper.GetString(reader, "BN");
                    model.Pos = MySqlDVHelper.GetString(reader, "Pos");
                    yield return model;
                }
                reader.Close();
            }
        }

        #endregion
    }
}

/*
 * Reads and writes rows of the DyRegion MySQL table for DyRegion entities through the shared
 * DBHelperFactory.DbHelper, passing every value as a named MySqlParameter. Writes copy the
 * entity's five fields into a fixed-order parameter array. Reads select the same five columns and
 * hand each row to CreateRegion. Each call stands alone with no shared state, and Remove and the
 * paged FindAll always throw.
 */
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Model.Shop;
using System.Linq;
using ZENRIREN.DoMain.Model;
using System;
using System.Collections.Generic;
using System.Text;
using ZENRIREN.Utility;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
namespace ZENRIREN.DoMain.Repository.Shop
{
  public   class DyRegionRepository:IDyRegionRepository
    {
      #region IDyRegionRepository Members   

      /// <summary>
      /// Updates the row whose RegionId and ParentId both equal the entity's. Because ParentId is
      /// also in the WHERE clause, the ParentId assignment writes back the value already stored,
      /// and an entity carrying a different parent matches no row. The bool comes straight from
      /// ExecuteNonQuery.
      /// </summary>
      public bool Save(Model.Shop.DyRegion entity)
      {
          DbParameter[] parms ={  
                   new MySqlParameter("@RegionId",MySqlDbType.Int64),	
			       new MySqlParameter("@Type",MySqlDbType.Int64),		
				   new MySqlParameter("@Name",MySqlDbType.String, 0),		
				   new MySqlParameter("@ParentId",MySqlDbType.Int64),	
				   new MySqlParameter("@ZipCode",MySqlDbType.String, 0),						  									
					};
          int i = 0;
          // Values are assigned by position with i++, so they must follow the array order
          // RegionId, Type, Name, ParentId, ZipCode. A null ZipCode is stored as an empty string.
          parms[i++].Value = entity.RegionId; parms[i++].Value = entity.Type; parms[i++].Value = entity.Name; ; parms[i++].Value = entity.ParentId; parms[i++].Value = entity.ZipCode == null ? "" : entity.ZipCode;
         return DBHelperFactory.DbHelper.ExecuteNonQuery(@"update `DyRegion` set `Type`=@Type,`Name`=@Name,ParentId=@ParentId,ZipCode=@ZipCode  where RegionId=@RegionId and ParentId=@ParentId", CommandType.Text, parms);
      }

      /// <summary>
      /// The RegionId is taken from the entity and written explicitly in the insert.
      /// </summary>
      public bool Add(DyRegion entity)
      {
          
          DbParameter[] parms ={  
                   new MySqlParameter("@RegionId",MySqlDbType.Int64),			       
				   new MySqlParameter("@Type",MySqlDbType.Int64),		
				   new MySqlParameter("@Name",MySqlDbType.String, 0),		
				   new MySqlParameter("@ParentId",MySqlDbType.Int64),	
				   new MySqlParameter("@ZipCode",MySqlDbType.String, 0),						  									
					};
          int i = 0;
            parms[i++].Value = entity.RegionId; parms[i++].Value = entity.Type; parms[i++].Value = entity.Name; ; parms[i++].Value = entity.ParentId; parms[i++].Value = entity.ZipCode == null ? "" : entity.ZipCode;

            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"insert into `DyRegion`(RegionId,`Type`,`Name`,ParentId,ZipCode) values(@RegionId,@Type,@Name,@ParentId,@ZipCode)", CommandType.Text, parms);
      }

      /// <summary>
      /// Deletion is not supported and always throws.
      /// </summary>
      public bool Remove(DyRegion entity)
      {
          throw new InvalidOperationException();
      }

      /// <summary>
      /// Counts rows with the given RegionId whatever their parent; any count above zero means
      /// true.
      /// </summary>
      public bool Exists(long id)
      {
          MySqlParameter paramter = new MySqlParameter("@RegionId", MySqlDbType.Int64) { Value = id };
          return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(@"select count(1) from `DyRegion` where RegionId=@RegionId", CommandType.Text, paramter)) > 0;
      }
      /// <summary>
      /// Like Exists(id), but the row must also have that ParentId: Exists(5, 1) is false when
      /// region 5 is stored under parent 2.
      /// </summary>
      public bool Exists(long id, long parentId)
      {
          MySqlParameter[] paramters ={
                                       new MySqlParameter("@RegionId",MySqlDbType.Int64){Value=id},
                                        new MySqlParameter("@ParentId",MySqlDbType.Int64){Value=parentId}};
          
          return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(@"select count(1) from `DyRegion` where RegionId=@RegionId and ParentId=@ParentId", CommandType.Text, paramters)) > 0;
      }



      /// <summary>
      /// Returns the first matching row mapped by CreateRegion, or null when no row has that id.
      /// </summary>
      public DyRegion FindBy(long id)
      {
          DyRegion result = null;
          MySqlParameter paramter = new MySqlParameter("@RegionId", MySqlDbType.Int64) { Value = id };
          using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(@"select RegionId,`Type`,`Name`,ParentId,ZipCode FROM `DyRegion` where RegionId=@RegionId", CommandType.Text, paramter))
          {
              if (reader.Read())
              {
                  result = CreateRegion(reader);
                 
              }
              reader.Close();
          }
         return result;
      }     
      /// <summary>
      /// Maps the current reader row by column name, so every select feeding it must return
      /// RegionId, Type, Name, ParentId and ZipCode.
      /// </summary>
      private DyRegion CreateRegion(DbDataReader reader)
      {
          DyRegion item = new DyRegion()
          {
              RegionId =MySqlDVHelper.GetInt64(reader, "RegionId"),
              Name = MySqlDVHelper.GetString(reader, "Name"),
              ZipCode = MySqlDVHelper.GetString(reader,"ZipCode"),
              Type = MySqlDVHelper.GetInt(reader,"Type"),
              ParentId = MySqlDVHelper.GetInt64(reader, "ParentId"),
          };

          return item;
      }     
      public IEnumerable<DyRegion> FindAll()
      {
          List<DyRegion> list = new List<DyRegion>();
          // Rows whose type is 4 are left out here, while FindByLevel(4) still returns them.
          using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(@"select RegionId,`Type`,`Name`,ParentId,ZipCode FROM `DyRegion` where type != 4"))
          {
              while (reader.Read())
              {
                  list.Add(CreateRegion(reader));
              }
              reader.Close();
          }
          return list;
      }

        /// <summary>
        /// Paging is not supported and always throws.
        /// </summary>
        public IEnumerable<DyRegion> FindAll(int index, int count)
        {
            throw new InvalidOperationException();
        }       

        /// <summary>
        /// The level is compared with the Type column, so FindByLevel(2) returns every row with
        /// type 2.
        /// </summary>
        public IEnumerable<DyRegion> FindByLevel(int level)
        {
            MySqlParameter parameter = new MySqlParameter("@Level", MySqlDbType.Int64) { Value = level };
            List<DyRegion> list = new List<DyRegion>();
            using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(@"select RegionId,`Type`,`Name`,ParentId,ZipCode FROM `DyRegion` where type=@Level", CommandType.Text, parameter))
            {
                while (reader.Read())
                {
                    list.Add(CreateRegion(reader));
                }
                reader.Close();
            }
            return list;
        }
      #endregion
    }
}

/*
 * Reads and writes rows of the PddRegion MySQL table through the shared DBHelperFactory.DbHelper,
 * with the same five-column layout and mapping as the DyRegion repository above. Writes fill a
 * fixed-order parameter array from the entity. Reads select the five columns and build each entity
 * in CreateRegion. Unlike the DyRegion version, the update matches on RegionId alone and FindAll
 * applies no type filter.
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
  public   class PddRegionRepository:IPddRegionRepository
    {
      #region IPddRegionRepository Members   

      /// <summary>
      /// Updates by RegionId only, so this update can move a region to a new ParentId. The bool
      /// comes straight from ExecuteNonQuery.
      /// </summary>
      public bool Save(Model.Shop.PddRegion entity)
      {
          DbParameter[] parms ={  
                   new MySqlParameter("@RegionId",MySqlDbType.Int64),	
			       new MySqlParameter("@Type",MySqlDbType.Int64),		
				   new MySqlParameter("@Name",MySqlDbType.String, 0),		
				   new MySqlParameter("@ParentId",MySqlDbType.Int64),	
				   new MySqlParameter("@ZipCode",MySqlDbType.String, 0),						  									
					};
          int i = 0;
          // The order of the i++ assignments must match the parameter array, and a null ZipCode
          // becomes an empty string.
          parms[i++].Value = entity.RegionId; parms[i++].Value = entity.Type; parms[i++].Value = entity.Name; ; parms[i++].Value = entity.ParentId; parms[i++].Value = entity.ZipCode == null ? "" : entity.ZipCode;
         return DBHelperFactory.DbHelper.ExecuteNonQuery(@"update `PddRegion` set `Type`=@Type,`Name`=@Name,ParentId=@ParentId,ZipCode=@ZipCode  where RegionId=@RegionId ", CommandType.Text, parms);
      }

      /// <summary>
      /// The RegionId is taken from the entity and written explicitly in the insert.
      /// </summary>
      public bool Add(PddRegion entity)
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

            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"insert into `PddRegion`(RegionId,`Type`,`Name`,ParentId,ZipCode) values(@RegionId,@Type,@Name,@ParentId,@ZipCode)", CommandType.Text, parms);
      }

      /// <summary>
      /// Deletion is not supported and always throws.
      /// </summary>
      public bool Remove(PddRegion entity)
      {
          throw new InvalidOperationException();
      }

      /// <summary>
      /// True when at least one row has this RegionId; this repository has no overload that also
      /// checks the parent.
      /// </summary>
      public bool Exists(long id)
      {
          MySqlParameter paramter = new MySqlParameter("@RegionId", MySqlDbType.Int64) { Value = id };
          return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(@"select count(1) from `PddRegion` where RegionId=@RegionId", CommandType.Text, paramter)) > 0;
      }



      /// <summary>
      /// Reads at most the first matching row and returns null when none exists.
      /// </summary>
      public PddRegion FindBy(long id)
      {
          PddRegion result = null;
          MySqlParameter paramter = new MySqlParameter("@RegionId", MySqlDbType.Int64) { Value = id };
          using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(@"select RegionId,`Type`,`Name`,ParentId,ZipCode FROM `PddRegion` where RegionId=@RegionId", CommandType.Text, paramter))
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
      /// The column names read here must appear in every select that feeds this method.
      /// </summary>
      private PddRegion CreateRegion(DbDataReader reader)
      {
          PddRegion item = new PddRegion()
          {
              RegionId =MySqlDVHelper.GetInt64(reader, "RegionId"),
              Name = MySqlDVHelper.GetString(reader, "Name"),
              ZipCode = MySqlDVHelper.GetString(reader,"ZipCode"),
              Type = MySqlDVHelper.GetInt(reader,"Type"),
              ParentId = MySqlDVHelper.GetInt64(reader, "ParentId"),
          };

          return item;
      }     
      public IEnumerable<PddRegion> FindAll()
      {
          List<PddRegion> list = new List<PddRegion>();
          // With no type filter, every row in the table is returned.
          using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(@"select RegionId,`Type`,`Name`,ParentId,ZipCode FROM `PddRegion`"))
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
        /// Always throws, because paging is not supported.
        /// </summary>
        public IEnumerable<PddRegion> FindAll(int index, int count)
        {
            throw new InvalidOperationException();
        }       

        /// <summary>
        /// Matches the level against the Type column, so level 3 returns all rows with type 3.
        /// </summary>
        public IEnumerable<PddRegion> FindByLevel(int level)
        {
            MySqlParameter parameter = new MySqlParameter("@Level", MySqlDbType.Int64) { Value = level };
            List<PddRegion> list = new List<PddRegion>();
            using (DbDataReader reader = DBHelperFactory.DbHelper.ExcuteReader(@"select RegionId,`Type`,`Name`,ParentId,ZipCode FROM `PddRegion` where type=@Level", CommandType.Text, parameter))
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

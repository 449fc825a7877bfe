/*
 * Reads and writes SMS templates in the MySQL `smstemplate` table, mapping each row to an
 * SMSTemplateInfo with the fields SMSTemplateId, Caption, Type, Content and IsDefault. Templates
 * are grouped by the integer Type. Save and Add both clear the existing default of a Type before
 * writing a row marked IsDefault, and GetDefaultTemplate later looks that default up. The finders
 * that read one row take only the first matching row and return null when none match. GetList
 * reads whole rows into a DataTable and maps them through ConvertDataRowToEntity.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Infrastructure.Domain;
namespace ZENRIREN.DoMain.Repository.Customers
{
	/// <summary>
	/// 数据访问类:SMSTemplate
	/// </summary>
	public class SMSTemplateInfoRepository:ISMSTemplateInfoRepository
	{


        public bool Save(SMSTemplateInfo entity)
        {
            string sql ="";
            // Clearing first means the update below leaves this row as the only default of its
            // Type; this also clears the row itself if it was already default, and the update sets
            // the flag back.
            if (entity.IsDefault)
            {
                // Type is an int, so formatting it straight into the SQL text yields a plain
                // number.
                sql = string.Format("Update `smstemplate` set IsDefault = 0 where Type = {0} AND IsDefault = 1", entity.Type);
                DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text);
            }
            sql = "Update `smstemplate` set Caption = @Caption , Type = @Type, Content = @Content, IsDefault = @IsDefault where SMSTemplateId = @SMSTemplateId";
            DbParameter[] parameters = {
                    new MySql.Data.MySqlClient.MySqlParameter("@Caption", entity.Caption ?? ""),
                    new MySql.Data.MySqlClient.MySqlParameter("@Type", entity.Type),
                    new MySql.Data.MySqlClient.MySqlParameter("@Content", entity.Content ?? ""),
                    new MySql.Data.MySqlClient.MySqlParameter("@IsDefault", entity.IsDefault ? 1 : 0),
                    new MySql.Data.MySqlClient.MySqlParameter("@SMSTemplateId", entity.SMSTemplateId)};

            // The row is matched by SMSTemplateId alone, so every other column is overwritten; a
            // null Caption or Content is stored as an empty string.
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text, parameters);
        }
        public bool Add(SMSTemplateInfo entity)
        {
            string sql = "";
            // Same default reset as in Save, run before the insert so the new row becomes its
            // Type's only default.
            if (entity.IsDefault)
            {
                sql = string.Format("Update `smstemplate` set IsDefault = 0 where Type = {0} AND IsDefault = 1", entity.Type);
                DBHelperFactory.DbHelper.ExecuteNonQuery(sql, CommandType.Text);
            }

            // The two statements run as one batch, so ExecuteScalar returns the auto-increment id
            // generated by this insert.
            sql = "Insert into  `smstemplate`(Caption,Type,Content,IsDefault) values (@Caption,@Type,@Content,@IsDefault); SELECT LAST_INSERT_ID() FROM `smstemplate` limit 1;";
            DbParameter[] parameters = {
                    new MySql.Data.MySqlClient.MySqlParameter("@Caption", entity.Caption ?? ""),
                    new MySql.Data.MySqlClient.MySqlParameter("@Type", entity.Type),
                    new MySql.Data.MySqlClient.MySqlParameter("@Content", entity.Content ?? ""),
                    new MySql.Data.MySqlClient.MySqlParameter("@IsDefault", entity.IsDefault ? 1 : 0)};
            // Convert.ToInt32 turns a null scalar into 0, and that 0 makes Add return false; on
            // success the new id is also written back into the entity.
            entity.SMSTemplateId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(sql, CommandType.Text, parameters));
            return (entity.SMSTemplateId > 0);
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string caption,int type)
		{
			// Counts the rows whose Caption and Type both match; any count above zero means the
			// pair already exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(*) from SMSTemplate");
			strSql.Append(" where Caption = @Caption And Type = @Type ");
			DbParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@Caption", MySql.Data.MySqlClient.MySqlDbType.String),
                    new MySql.Data.MySqlClient.MySqlParameter("@Type", MySql.Data.MySqlClient.MySqlDbType.Int64,4)};
		  
			parameters[0].Value = caption;parameters[1].Value = type;
			return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(strSql.ToString(),CommandType.Text,parameters)) > 0;
		}
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(*) from SMSTemplate");
			strSql.Append(" where SMSTemplateId=@SMSTemplateId ");
			DbParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@SMSTemplateId", MySql.Data.MySqlClient.MySqlDbType.Int64,4)			};
			parameters[0].Value = id;
			return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(strSql.ToString(),CommandType.Text,parameters)) > 0;
		}


		public bool Remove(SMSTemplateInfo entity)
		{
			// Deletes by the entity's SMSTemplateId only; the other fields of the entity are not
			// used.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SMSTemplate ");
			strSql.Append(" where SMSTemplateId=@SMSTemplateId");
			DbParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@SMSTemplateId", MySql.Data.MySqlClient.MySqlDbType.Int64,4)			};
			parameters[0].Value = entity.SMSTemplateId;

            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string smsTemplateIdlist )
		{
			// Rebuilds the id list from the parts that parse as integers, after trimming spaces
			// and single quotes. For example, "1, '2', x" becomes "1,2", and the part "x" is
			// dropped.
			StringBuilder idList = new StringBuilder();
			foreach (string part in (smsTemplateIdlist ?? "").Split(','))
			{
				int templateId;
				if (int.TryParse(part.Trim().Trim('\'').Trim(), out templateId))
				{
					if (idList.Length > 0)
					{
						idList.Append(",");
					}
					idList.Append(templateId);
				}
			}
			// No usable id means no DELETE is sent, so null, empty or all-invalid input returns
			// false.
			if (idList.Length == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SMSTemplate ");
			// Only digits and commas from the rebuilt list reach the IN clause.
			strSql.Append(" where SMSTemplateId in ("+idList.ToString() + ")  ");
            return DBHelperFactory.DbHelper.ExecuteNonQuery(strSql.ToString(), CommandType.Text);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SMSTemplateInfo FindBy(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select SMSTemplateId,Caption,Type,Content,IsDefault from SMSTemplate ");
			strSql.Append(" where SMSTemplateId=@SMSTemplateId");
			DbParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@SMSTemplateId", MySql.Data.MySqlClient.MySqlDbType.Int64,4)			};
			parameters[0].Value = id;

			SMSTemplateInfo model=null;
			DbDataReader reader =DBHelperFactory.DbHelper.ExcuteReader(strSql, CommandType.Text, parameters);
			// Only the first row is read, and model stays null when the id is not found.
			if(reader.Read())
			{
				model = new SMSTemplateInfo()
                {
					SMSTemplateId=MySqlDVHelper.GetInt(reader,"SMSTemplateId"),
					Caption=MySqlDVHelper.GetString(reader,"Caption"),
					Type=MySqlDVHelper.GetInt(reader,"Type"),
					Content=MySqlDVHelper.GetString(reader,"Content"),
                    IsDefault = MySqlDVHelper.GetBoolean(reader, "IsDefault", false)
				};
			}
            reader.Close();
			return model;
		}

        /// <summary>
        /// 根据模板名和业务类型查询模板
        /// </summary>
        public SMSTemplateInfo GetTemplateByNameAndType(string name, int type)
        {
            DbParameter[] parameters = {
                    new MySql.Data.MySqlClient.MySqlParameter("@Caption", name ?? ""),
                    new MySql.Data.MySqlClient.MySqlParameter("@Type", type)};
            // A null name is matched as an empty caption; if several rows share the caption and
            // type, only the first one returned is used.
            DbDataReader dr = DBHelperFactory.DbHelper.ExcuteReader("select * From `smstemplate`  where  Caption = @Caption and `type` = @Type", CommandType.Text, parameters);
            SMSTemplateInfo smstemplate =null;
            if (dr.Read())
            {
                smstemplate = new SMSTemplateInfo()
                {
                    SMSTemplateId = MySqlDVHelper.GetInt(dr, "SMSTemplateId"),
                    Caption = MySqlDVHelper.GetString(dr, "Caption"),
                    Type = MySqlDVHelper.GetInt(dr, "Type"),
                    Content = MySqlDVHelper.GetString(dr, "Content"),
                    IsDefault = MySqlDVHelper.GetBoolean(dr, "IsDefault", false)
                };
            }
            dr.Close();
            return smstemplate;
        
        }

        public SMSTemplateInfo GetDefaultTemplate(int type)
        {
            // Relies on Save and Add keeping one default per Type; if several rows are flagged,
            // only the first one read is returned.
            DbDataReader dr = DBHelperFactory.DbHelper.ExcuteReader(string.Format("select * From `SMSTemplate` where `Type` = {0} and `IsDefault` = 1", type), CommandType.Text);
            SMSTemplateInfo smstemplate = null;
            if (dr.Read())
            {
                smstemplate = new SMSTemplateInfo()
                {
                    SMSTemplateId = MySqlDVHelper.GetInt(dr, "SMSTemplateId"),
                    Caption = MySqlDVHelper.GetString(dr, "Caption"),
                    Type = MySqlDVHelper.GetInt(dr, "Type"),
                    Content = MySqlDVHelper.GetString(dr, "Content"),
                    IsDefault = MySqlDVHelper.GetBoolean(dr, "IsDefault", false)
                };
            }
            dr.Close();
            return smstemplate;
        }

	    /// <summary>
	    /// Same column mapping as the reader-based finders, but applied to DataTable rows for
	    /// GetList.
	    /// </summary>
	    private SMSTemplateInfo ConvertDataRowToEntity(DataRow row)
		{
			return new SMSTemplateInfo
			{
				SMSTemplateId = MySqlDVHelper.GetInt(row, "SMSTemplateId"),
				Caption = MySqlDVHelper.GetString(row, "Caption"),
				Type = MySqlDVHelper.GetInt(row, "Type"),
				Content = MySqlDVHelper.GetString(row, "Content"),
                IsDefault = MySqlDVHelper.GetBoolean(row, "IsDefault", false)
				
			};
		}


        /// <summary>
        /// 条件实体集合
        /// </summary>
        public IEnumerable<SMSTemplateInfo> GetList(string strWhere)
        {
            
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select SMSTemplateId,Caption,Type,Content,IsDefault ");
            strSql.Append(" FROM SMSTemplate ");
            // The filter text is appended as given after WHERE; a blank filter returns every row.
            // Because the method is an iterator, a null strWhere throws only when enumeration
            // starts, not at the call.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // The query runs on the first MoveNext, and the table is disposed when enumeration
            // ends or the enumerator is disposed.
            using (var dataTable = DBHelperFactory.DbHelper.ExcuteGetDateDataTable(strSql.ToString(), CommandType.Text))
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    SMSTemplateInfo model = this.ConvertDataRowToEntity(dataRow);
                    yield return model;
                }
            }
        }
        public IEnumerable<SMSTemplateInfo> FindAll()
        {
            throw new NotSupportedException();
        }
    }
}

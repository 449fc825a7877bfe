/*
 * Stores and loads shop printing data in MySQL through DBHelperFactory.DbHelper: invoice
 * templates, print templates, the printers attached to a template, and the delivery addresses
 * attached to a template. Every statement is sent as CommandType.Text. Insert methods append
 * SELECT LAST_INSERT_ID() so the new auto-increment key is written back onto the entity passed in.
 * Template methods reach into the child tables: Add inserts the template and then its printers and
 * delivery address, Save updates all three, Remove deletes the template and then its children, and
 * each template read attaches the printers and one delivery address. The list readers are
 * iterators, so no query runs until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.Utility;
using MySql.Data.MySqlClient;
using ZENRIREN.DoMain.Repository.Shop;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Assist;

namespace ZENRIREN.DoMain.Repository.Shop
{
    /// <summary>
    /// Implements ITemplateRepository with no fields of its own, so all state lives in the
    /// database. Each method sends its own command through DbHelper, and the only link between the
    /// tables is the TemplateId carried on printers and delivery addresses.
    /// </summary>
    public class TemplateRepository : ITemplateRepository
    {
        #region IInvoiceTemplateRepository 成员

        /// <summary>
        /// Inserts one InvoiceTemplate row and returns true when the database hands back a positive
        /// key. The entity is changed in place: its TemplateId is ignored for the insert and then
        /// overwritten with the generated key, so the caller sees the new id after the call.
        /// </summary>
        public bool AddInvoiceTemplate(InvoiceTemplate invoiceTemplate)
        {
            // MdType is sent as its int value because the column stores the enum's number, which
            // GetInvoiceTemplates and GetInvoiceTemplate cast back to Model.Enum.MdType.
            var mySqlParameters = new MySqlParameter[]{
                new MySqlParameter("@templateName",MySqlDbType.VarChar,100){Value=invoiceTemplate.TemplateName},
                 new MySqlParameter("@isDelete",MySqlDbType.Bit){Value=invoiceTemplate.IsDelete},
                    new MySqlParameter("@index",MySqlDbType.Int32){Value=invoiceTemplate.Index},
                    new MySqlParameter("@isNew",MySqlDbType.Bit){Value=invoiceTemplate.IsNew},
                   new MySqlParameter("@isEnable",MySqlDbType.Bit){Value=invoiceTemplate.IsEnable},
                    new MySqlParameter("@height",MySqlDbType.Float){Value=invoiceTemplate.Height},
                    new MySqlParameter("@width",MySqlDbType.Float){Value=invoiceTemplate.Width},
                    new MySqlParameter("@createTime",MySqlDbType.Datetime){Value=invoiceTemplate.CreateTime},
                        new MySqlParameter("@updateTime",MySqlDbType.Datetime){Value=invoiceTemplate.UpdateTime},
                        new MySqlParameter("@printer",MySqlDbType.VarChar,100){Value=invoiceTemplate.Printer},
                     new MySqlParameter("@mdType",MySqlDbType.Int32){Value=(int)invoiceTemplate.MdType},
                    new MySqlParameter("@top",MySqlDbType.Float){Value=invoiceTemplate.Top},
                    new MySqlParameter("@left",MySqlDbType.Float){Value=invoiceTemplate.Left}
        };

            // The second statement returns the auto-increment id produced by this insert on the
            // same connection. The table now holds at least the row just inserted, so the FROM ...
            // limit 1 form yields exactly one row, and ExecuteScalar takes its first column. A
            // null scalar converts to 0, which makes the method return false.
            invoiceTemplate.TemplateId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(@" insert  `InvoiceTemplate`(templateName,`isDelete`,`index`,isNew,`isEnable`,`height`,`width`,`createTime`,`updateTime`,printer,`mdType`,`top`,`left`)  values(@templateName,@isDelete,@index,@isNew,@isEnable,@height,@width,@createTime,@updateTime,@printer,@mdType,@top,@left);  SELECT LAST_INSERT_ID() FROM InvoiceTemplate limit 1;"
               , CommandType.Text, mySqlParameters));

            return invoiceTemplate.TemplateId > 0;
        }

        /// <summary>
        /// Writes only the `index` column of the row whose templateId matches, leaving every other
        /// stored column as it was. The result is the bool that ExecuteNonQuery reports for the
        /// update.
        /// </summary>
        public bool UpdateInvoiceIndex(InvoiceTemplate invoiceTemplate)
        {
            var mySqlParameters = new MySqlParameter[] { 
                 new MySqlParameter("@index",MySqlDbType.Int32){Value=invoiceTemplate.Index},
                new MySqlParameter("@templateId",MySqlDbType.Int32){Value=invoiceTemplate.TemplateId}
                                                       };
            // `index` is a MySQL reserved word, so it is quoted with backticks here and in every
            // other statement that touches it; `left` is quoted for the same reason.
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@" update  `InvoiceTemplate` set `index`=@index  where templateId=@templateId"
                , CommandType.Text, mySqlParameters);
        }

        /// <summary>
        /// Returns every InvoiceTemplate row, including rows with isDelete set, whereas
        /// GetInvoiceTemplate filters those out. Because this is an iterator, the query runs on the
        /// first MoveNext, and the reader stays open while the caller processes each item.
        /// </summary>
        public IEnumerable<InvoiceTemplate> GetInvoiceTemplates()
        {
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(@"select * from `InvoiceTemplate`"
                , CommandType.Text))
            {
                while (reader.Read())
                {
                    // Columns are read by name through the reader helper methods. CreateTime and
                    // UpdateTime pass DateTime.Now as their second argument, the three flags pass
                    // false, and MdType is cast back from the stored int.
                    yield return new InvoiceTemplate()
                    {
                        TemplateId = reader.GetInt("TemplateId"),
                        TemplateName = reader.GetString("TemplateName"),
                        CreateTime = reader.GetDateTime("CreateTime",DateTime.Now),
                        IsDelete = reader.GetBoolean("IsDelete", false),
                        Index = reader.GetInt("Index"),
                        IsNew = reader.GetBoolean("IsNew", false),
                        IsEnable = reader.GetBoolean("IsEnable", false),
                        Width = reader.GetFloat("Width"),
                        Height = reader.GetFloat("Height"),
                        Printer = reader.GetString("Printer"),
                        MdType = (Model.Enum.MdType)reader.GetInt("MdType"),
                        UpdateTime = reader.GetDateTime("UpdateTime",DateTime.Now),
                        Top = reader.GetFloat("Top"),
                        Left = reader.GetFloat("Left"),
                    };
                }
                // Close only runs when the loop reads past the last row. When the caller stops
                // early, disposing the enumerator still runs the using block, which disposes the
                // reader.
                reader.Close();
            }
        }

        /// <summary>
        /// Returns the first non-deleted invoice template whose name equals templateName, or null
        /// when none matches. There is no ORDER BY, so when several rows share the name, the
        /// database decides which one LIMIT 1 returns.
        /// </summary>
        public InvoiceTemplate GetInvoiceTemplate(string templateName)
        {
            InvoiceTemplate invoiceTemplate = null;
            var mySqlParameter = new MySqlParameter("@templateName", MySqlDbType.VarChar, 100) { Value = templateName };
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(@"select * from `InvoiceTemplate` where isDelete = 0 and templateName = @templateName LIMIT 1"
               , CommandType.Text, mySqlParameter))
            {
                // At most one row is read. When Read returns false, invoiceTemplate keeps its null
                // start value and null is returned.
                if (reader.Read())
                    invoiceTemplate = new InvoiceTemplate()
                    {
                        TemplateId = reader.GetInt("TemplateId"),
                        TemplateName = reader.GetString("TemplateName"),
                        CreateTime = reader.GetDateTime("CreateTime",DateTime.Now),
                        IsDelete = reader.GetBoolean("IsDelete", false),
                        Index = reader.GetInt("Index"),
                        IsNew = reader.GetBoolean("IsNew", false),
                        IsEnable = reader.GetBoolean("IsEnable", false),
                        Width = reader.GetFloat("Width"),
                        Height = reader.GetFloat("Height"),
                        Printer = reader.GetString("Printer"),
                        MdType = (Model.Enum.MdType)reader.GetInt("MdType"),
                        UpdateTime = reader.GetDateTime("UpdateTime",DateTime.Now),
                        Top = reader.GetFloat("Top"),
                        Left = reader.GetFloat("Left"),
                    };
                reader.Close();
                return invoiceTemplate;
            }
        }

        /// <summary>
        /// Overwrites every editable column of the invoice template identified by TemplateId with
        /// the entity's values. This includes IsDelete, so an entity saved with IsDelete set is no
        /// longer found by GetInvoiceTemplate. CreateTime is not in the SET list, so the stored
        /// creation time is kept.
        /// </summary>
        public bool UpdateInvoiceTemplate(InvoiceTemplate invoiceTemplate)
        {
            // Values bind by parameter name, so the order of this array does not have to follow
            // the order of the SET list below.
            var para = new[]{
                    new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value=invoiceTemplate.TemplateName},
                    new MySqlParameter("@IsDelete",MySqlDbType.Bit) { Value = invoiceTemplate.IsDelete },
                    new MySqlParameter("@Index",MySqlDbType.Int32) { Value = invoiceTemplate.Index },
                    new MySqlParameter("@IsNew",MySqlDbType.Bit) { Value = invoiceTemplate.IsNew },
                    new MySqlParameter("@IsEnable",MySqlDbType.Bit) { Value = invoiceTemplate.IsEnable },
                    new MySqlParameter("@Height",MySqlDbType.Float) { Value = invoiceTemplate.Height },
                    new MySqlParameter("@Width",MySqlDbType.Float) { Value = invoiceTemplate.Width },
                    new MySqlParameter("@UpdateTime",MySqlDbType.Datetime) {Value = invoiceTemplate.UpdateTime },
                    new MySqlParameter("@Printer",MySqlDbType.VarChar,100) { Value = invoiceTemplate.Printer },
                    new MySqlParameter("@MdType",MySqlDbType.Int32) { Value = (int)invoiceTemplate.MdType },
                    new MySqlParameter("@Top",MySqlDbType.Float) { Value = invoiceTemplate.Top },
                    new MySqlParameter("@Left",MySqlDbType.Float) { Value = invoiceTemplate.Left },
                    new MySqlParameter("@TemplateId",MySqlDbType.Int32) { Value = invoiceTemplate.TemplateId }

            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@"update  `InvoiceTemplate`  set TemplateName=@TemplateName,IsDelete=@IsDelete,`Index`=@Index,IsNew=@IsNew,IsEnable=@IsEnable,Width=@Width,Height=@Height,Printer=@Printer,UpdateTime=@UpdateTime,MdType=@MdType,`Top`=@Top,`Left`=@Left where TemplateId=@TemplateId"
                 , CommandType.Text, para);
        }

        /// <summary>
        /// Deletes the row outright instead of setting isDelete, so the template also disappears
        /// from GetInvoiceTemplates, which does not filter on isDelete.
        /// </summary>
        public bool RemoveInvoiceTemplate(int templateId)
        {
            var sql = string.Format(@" delete  from  `InvoiceTemplate` where `TemplateId` ={0}", templateId);
            return DBHelperFactory.DbHelper.ExecuteNonQuery(sql
               , CommandType.Text);
        }

        #endregion

        #region ITemplateRepository 成员

        /// <summary>
        /// Works like UpdateInvoiceIndex but against the `template` table: only `index` changes, on
        /// the row with the matching templateId.
        /// </summary>
        public bool UpdateIndex(ZENRIREN.DoMain.Model.Shop.Template template)
        {
            var mySqlParameters = new MySqlParameter[] { 
                 new MySqlParameter("@index",MySqlDbType.Int32){Value=template.Index},
                new MySqlParameter("@templateId",MySqlDbType.Int32){Value=template.TemplateId}
                                                       };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@" update  `template` set `index`=@index  where templateId=@templateId"
                , CommandType.Text, mySqlParameters);
        }

        /// <summary>
        /// Updates the template row keyed by TemplateId and then writes its children. If the
        /// template update reports false, the method returns false at once and leaves the printers
        /// and delivery address untouched. Child results are not checked: once the template row is
        /// written, the method returns true even if a printer or address statement reports false.
        /// </summary>
        public bool Save(Model.Shop.Template entity)
        {
            // Null DefaultPrinter, MatchText, TemplateUrl, ReplaceKey, BranchCode and Services are
            // sent as empty strings, while TemplateName and CpCode are sent as they are.
            // CreateTime and LastModifyDate go to Int64 columns through ToTimeStamp, and the read
            // methods turn them back with ToDateTime.
            var para = new[]{
                    new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value=entity.TemplateName},
                    new MySqlParameter("@IsDelete",MySqlDbType.Bit) { Value = entity.IsDelete },
                    new MySqlParameter("@Index",MySqlDbType.Int32) { Value = entity.Index },
                    new MySqlParameter("@MdType", MySqlDbType.Int32) { Value =(int) entity.MdType },
                    new MySqlParameter("@IsMultiplePrinter",MySqlDbType.Bit){ Value = entity.IsMultiplePrinter },
                    new MySqlParameter("@DefaultPrinter",MySqlDbType.VarChar,200) { Value = entity.DefaultPrinter??"" },
                    new MySqlParameter("@CreateTime",MySqlDbType.Int64){Value = entity.CreateTime.ToTimeStamp()},
                    new MySqlParameter("@LastModifyDate",MySqlDbType.Int64){ Value = entity.LastModifyDate.ToTimeStamp()},
                    new MySqlParameter("@CpCodeId",MySqlDbType.Int32) { Value = entity.CpCodeId },
                    new MySqlParameter("@SellerId",MySqlDbType.Int64) { Value = entity.SellerId },
                    new MySqlParameter("@ShopId",MySqlDbType.Int32) { Value = entity.ShopId },
                    
                    new MySqlParameter("@IsMacthSellerRemark",MySqlDbType.Bit) { Value = entity.IsMacthSellerRemark },
                    new MySqlParameter("@IsMacthBuyerRemark",MySqlDbType.Bit) { Value = entity.IsMacthBuyerRemark },
                    new MySqlParameter("@IsMacthCustomer",MySqlDbType.Bit) { Value = entity.IsMacthCustomer },
                    new MySqlParameter("@MatchText",MySqlDbType.VarChar,200) { Value = entity.MatchText ??"" },
                    new MySqlParameter("@CpCode",MySqlDbType.VarChar,50) { Value = entity.CpCode },
                    new MySqlParameter("@IsNew",MySqlDbType.Bit) { Value = entity.IsNew },
                    new MySqlParameter("@Width",MySqlDbType.Float) { Value = entity.Width },
                    new MySqlParameter("@Height",MySqlDbType.Float) { Value = entity.Height },
                    new MySqlParameter("@IsEnable",MySqlDbType.Bit) { Value = entity.IsEnable },
                    new MySqlParameter("@IsSystem",MySqlDbType.Bit) { Value = entity.IsSystem },
                    new MySqlParameter("@TemplateUrl",MySqlDbType.VarChar,200) { Value = entity.TemplateUrl ??"" },
                    new MySqlParameter("@IsAutoNewline",MySqlDbType.Bit) { Value = entity.IsAutoNewline },
                    new MySqlParameter("@ReplaceKey",MySqlDbType.VarChar,500) { Value =entity.ReplaceKey??"" },
                    new MySqlParameter("@IsBuyerRemark",MySqlDbType.Bit) { Value = entity.IsBuyerRemark },
                    new MySqlParameter("@IsDealCount",MySqlDbType.Bit) { Value = entity.IsDealCount },
                    new MySqlParameter("@IsStockAttr",MySqlDbType.Bit) { Value = entity.IsStockAttr },
                    new MySqlParameter("@IsSellCode",MySqlDbType.Bit) { Value = entity.IsSellCode },
                    new MySqlParameter("@IsName",MySqlDbType.Bit) { Value = entity.IsName },
                    new MySqlParameter("@Left",MySqlDbType.Float) { Value = entity.Left },
                    new MySqlParameter("@Top",MySqlDbType.Float) { Value = entity.Top },
                    new MySqlParameter("@IsShowTopLogo",MySqlDbType.Bit) { Value = entity.IsShowTopLogo },
                    new MySqlParameter("@IsShowBottomLogo",MySqlDbType.Bit) { Value = entity.IsShowBottomLogo },
                    new MySqlParameter("@IsAddRemark",MySqlDbType.Bit) { Value = entity.IsAddRemark },
                    new MySqlParameter("@BranchCode",MySqlDbType.VarChar,50) { Value = entity.BranchCode??""},
                    new MySqlParameter("@AddressId",MySqlDbType.Int64) { Value = entity.AddressId },
                    new MySqlParameter("@Services",MySqlDbType.VarChar,2000) { Value = entity.Services??"" },
                    new MySqlParameter("@IsTriplet",MySqlDbType.Bit) { Value = entity.IsTriplet },
                    new MySqlParameter("@IsDefaultPrintAddress",MySqlDbType.Bit) { Value = entity.IsDefaultPrintAddress },
                    new MySqlParameter("@TemplateType",MySqlDbType.Int32) { Value = (int)entity.TemplateType },
                    new MySqlParameter("@TemplateId",MySqlDbType.Int32) { Value = entity.TemplateId },

            };

            // CreateTime is in the SET list, so whatever CreateTime the entity holds replaces the
            // stored value. An entity loaded through FindBy or GeTemplateByName carries the stored
            // time back unchanged.
            if (!DBHelperFactory.DbHelper.ExecuteNonQuery(
                @"update  `template`  set TemplateName=@TemplateName,IsDelete=@IsDelete,`Index`=@Index,`MdType`=@MdType,IsMultiplePrinter=@IsMultiplePrinter,DefaultPrinter=@DefaultPrinter,CreateTime=@CreateTime,LastModifyDate=@LastModifyDate,CpCodeId=@CpCodeId,SellerId=@SellerId,ShopId=@ShopId,IsMacthSellerRemark=@IsMacthSellerRemark,IsMacthBuyerRemark=@IsMacthBuyerRemark,IsMacthCustomer=@IsMacthCustomer,MatchText=@MatchText,CpCode=@CpCode,IsNew=@IsNew,Width=@Width,Height=@Height,IsEnable=@IsEnable,IsSystem=@IsSystem,TemplateUrl=@TemplateUrl ,IsAutoNewline=@IsAutoNewline,ReplaceKey=@ReplaceKey,IsBuyerRemark=@IsBuyerRemark, IsDealCount=@IsDealCount, IsStockAttr=@IsStockAttr,IsSellCode=@IsSellCode,IsName=@IsName,`Left`=@Left,`Top`=@Top,`IsShowTopLogo`=@IsShowTopLogo,`IsShowBottomLogo`=@IsShowBottomLogo,`IsAddRemark`=@IsAddRemark,`BranchCode`=@BranchCode,`AddressId`=@AddressId,`Services`=@Services,`IsTriplet`=@IsTriplet,`IsDefaultPrintAddress`=@IsDefaultPrintAddress,`TemplateType`=@TemplateType  where TemplateId=@TemplateId"
                , CommandType.Text, para)) return false;
            // Printers with Id 0 are inserted and the rest are updated by Id, as UpdatePrinters
            // describes. A printer dropped from the collection keeps its row, because no delete is
            // issued here.
            UpdatePrinters(entity.Printers);
            // The address update is keyed by TemplateId, so every DeliveryAddress row of this
            // template receives the entity's address values. An update cannot create a row, so a
            // template that has no address row still has none after Save.
            UpdateDeliveryAddresses(entity.DeliveryAddress);
            return true;
        }



        /// <summary>
        /// Inserts a new template row and writes the generated key into entity.TemplateId. Only
        /// when that key is positive does it insert the template's printers and delivery address.
        /// The return value reflects only whether the template got a positive key; the child
        /// inserts do not change it.
        /// </summary>
        public bool Add(Model.Shop.Template entity)
        {
            // This array matches the one in Save minus @TemplateId, since the key comes from the
            // database. A new column has to be added to both arrays, to both SQL column lists, and
            // to both read initializers.
            var para = new[]{
                    new MySqlParameter("@TemplateName",MySqlDbType.VarChar,100){Value=entity.TemplateName},
                    new MySqlParameter("@IsDelete",MySqlDbType.Bit) { Value = entity.IsDelete },
                    new MySqlParameter("@Index",MySqlDbType.Int32) { Value = entity.Index },
                    new MySqlParameter("@MdType", MySqlDbType.Int32) { Value =(int) entity.MdType },
                    new MySqlParameter("@IsMultiplePrinter",MySqlDbType.Bit){ Value = entity.IsMultiplePrinter },
                    new MySqlParameter("@DefaultPrinter",MySqlDbType.VarChar,200) { Value = entity.DefaultPrinter??"" },
                    new MySqlParameter("@CreateTime",MySqlDbType.Int64){Value = entity.CreateTime.ToTimeStamp()},
                    new MySqlParameter("@LastModifyDate",MySqlDbType.Int64){ Value = entity.LastModifyDate.ToTimeStamp()},
                    new MySqlParameter("@CpCodeId",MySqlDbType.Int32) { Value = entity.CpCodeId },
                    new MySqlParameter("@SellerId",MySqlDbType.Int64) { Value = entity.SellerId },
                    new MySqlParameter("@ShopId",MySqlDbType.Int32) { Value = entity.ShopId },
                    new MySqlParameter("@IsMacthSellerRemark",MySqlDbType.Bit) { Value = entity.IsMacthSellerRemark },
                    new MySqlParameter("@IsMacthBuyerRemark",MySqlDbType.Bit) { Value = entity.IsMacthBuyerRemark },
                    new MySqlParameter("@IsMacthCustomer",MySqlDbType.Bit) { Value = entity.IsMacthCustomer },
                    new MySqlParameter("@MatchText",MySqlDbType.VarChar,200) { Value = entity.MatchText ??"" },
                    new MySqlParameter("@CpCode",MySqlDbType.VarChar,50) { Value = entity.CpCode },
                    new MySqlParameter("@IsNew",MySqlDbType.Bit) { Value = entity.IsNew },
                    new MySqlParameter("@Width",MySqlDbType.Float) { Value = entity.Width },
                    new MySqlParameter("@Height",MySqlDbType.Float) { Value = entity.Height },
                    new MySqlParameter("@IsEnable",MySqlDbType.Bit) { Value = entity.IsEnable },
                    new MySqlParameter("@IsSystem",MySqlDbType.Bit) { Value = entity.IsSystem },
                    new MySqlParameter("@TemplateUrl",MySqlDbType.VarChar,200) { Value = entity.TemplateUrl ??"" },
                    new MySqlParameter("@IsAutoNewline",MySqlDbType.Bit) { Value = entity.IsAutoNewline },
                    new MySqlParameter("@ReplaceKey",MySqlDbType.VarChar,500) { Value =entity.ReplaceKey??"" },
                    new MySqlParameter("@IsBuyerRemark",MySqlDbType.Bit) { Value = entity.IsBuyerRemark },
                    new MySqlParameter("@IsDealCount",MySqlDbType.Bit) { Value = entity.IsDealCount },
                    new MySqlParameter("@IsStockAttr",MySqlDbType.Bit) { Value = entity.IsStockAttr },
                    new MySqlParameter("@IsSellCode",MySqlDbType.Bit) { Value = entity.IsSellCode },
                    new MySqlParameter("@IsName",MySqlDbType.Bit) { Value = entity.IsName },
                    new MySqlParameter("@Left",MySqlDbType.Float) { Value = entity.Left },
                    new MySqlParameter("@Top",MySqlDbType.Float) { Value = entity.Top },
                    new MySqlParameter("@IsShowTopLogo",MySqlDbType.Bit) { Value = entity.IsShowTopLogo },
                    new MySqlParameter("@IsShowBottomLogo",MySqlDbType.Bit) { Value = entity.IsShowBottomLogo },
                    new MySqlParameter("@IsAddRemark",MySqlDbType.Bit) { Value = entity.IsAddRemark },
                    new MySqlParameter("@BranchCode",MySqlDbType.VarChar,50) { Value = entity.BranchCode??""},
                    new MySqlParameter("@AddressId",MySqlDbType.Int64) { Value = entity.AddressId },
                    new MySqlParameter("@Services",MySqlDbType.VarChar,2000) { Value = entity.Services??"" },
                    new MySqlParameter("@IsTriplet",MySqlDbType.Bit) { Value = entity.IsTriplet },
                    new MySqlParameter("@IsDefaultPrintAddress",MySqlDbType.Bit) { Value = entity.IsDefaultPrintAddress },
                    new MySqlParameter("@TemplateType",MySqlDbType.Int32) { Value = (int)entity.TemplateType }
            };
            // LAST_INSERT_ID returns the key generated by this insert on the same connection, read
            // back through ExecuteScalar. For example, if the table's next auto-increment value is
            // 42, entity.TemplateId becomes 42 and each child row below is written with TemplateId
            // 42.
            entity.TemplateId = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(
                @" insert  `template`(TemplateName,IsDelete,`Index`,MdType,IsMultiplePrinter,DefaultPrinter,CreateTime,LastModifyDate,CpCodeId,SellerId,ShopId,IsMacthSellerRemark,IsMacthBuyerRemark,IsMacthCustomer,MatchText,CpCode,IsNew,IsEnable,Width,Height,IsSystem,TemplateUrl,`IsAutoNewline`,`ReplaceKey`,`IsBuyerRemark`,`IsDealCount`,`IsStockAttr`,`IsSellCode`,`IsName`,`Left`,`Top`,`IsShowTopLogo`,`IsShowBottomLogo`,`IsAddRemark`,`BranchCode`,`AddressId`,`Services`,`IsTriplet`,`IsDefaultPrintAddress`,`TemplateType`)  values(@TemplateName,@IsDelete,@Index,@MdType,@IsMultiplePrinter,@DefaultPrinter,@CreateTime,@LastModifyDate,@CpCodeId,@SellerId,@ShopId,@IsMacthSellerRemark,@IsMacthBuyerRemark,@IsMacthCustomer,@MatchText,@CpCode,@IsNew,@IsEnable,@Width,@Height,@IsSystem,@TemplateUrl,@IsAutoNewline,@ReplaceKey,@IsBuyerRemark,@IsDealCount,@IsStockAttr,@IsSellCode,@IsName,@Left,@Top,@IsShowTopLogo,@IsShowBottomLogo,@IsAddRemark,@BranchCode,@AddressId,@Services,@IsTriplet,@IsDefaultPrintAddress,@TemplateType);  SELECT LAST_INSERT_ID() FROM template limit 1;"
               , CommandType.Text, para));
            if (entity.TemplateId > 0)
            {
                // The new id is copied onto each printer and onto the delivery address before they
                // are inserted, because AddPrinter and AddlDeliveryAddress take TemplateId from
                // those objects. AddPrinter also gives each printer a nonzero Id, so a later Save
                // updates those printers instead of inserting them again.
                entity.Printers.ToList().ForEach(r => r.TemplateId = entity.TemplateId);
                AddPrinters(entity.Printers);
                entity.DeliveryAddress.TemplateId = entity.TemplateId;
                // AddlDeliveryAddress returns false for a null address. When an address with the
                // same template and location already exists, it updates that address instead of
                // inserting a new one.
                AddlDeliveryAddress(entity.DeliveryAddress);
            }
            return entity.TemplateId > 0;
        }

        /// <summary>
        /// Returns the first non-deleted template with exactly this name, with its printers and one
        /// delivery address attached, or null when none matches. IsSystem is read with true as the
        /// second argument, while every other flag uses false.
        /// </summary>
        public Model.Shop.Template GeTemplateByName(string templateName)
        {

            // The name parameter is declared as VarChar(100), the same size Add and Save use for
            // TemplateName.
            var mySqlParameter = new MySqlParameter("@templateName", MySqlDbType.VarChar, 100) { Value = templateName };

            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(@" select  *  from  `template` where isDelete = 0 and templateName = @templateName LIMIT 1"
               , CommandType.Text, mySqlParameter))
            {
                Model.Shop.Template template = null;
                if (reader.Read())
                {
                    // While this outer reader is still open, GetPrinters and GetDeliveryAddress
                    // each run one more query for the same TemplateId. The ObservableCollection
                    // constructor enumerates GetPrinters at once, so that reader is opened and
                    // finished here. A template with no address row gets a new empty
                    // DeliveryAddress, so DeliveryAddress is never null on templates built here.
                    template = new Model.Shop.Template
                    {
                        TemplateId = reader.GetInt("TemplateId"),
                        TemplateName = reader.GetString("TemplateName"),
                        CpCodeId = reader.GetInt("CpCodeId"),
                        CreateTime = reader.GetInt64("CreateTime").ToDateTime(),
                        DefaultPrinter = reader.GetString("DefaultPrinter"),
                        IsDelete = reader.GetBoolean("IsDelete", false),
                        Index = reader.GetInt("Index"),
                        LastModifyDate = reader.GetInt64("LastModifyDate").ToDateTime(),
                        IsMultiplePrinter = reader.GetBoolean("IsMultiplePrinter", false),
                        MdType = (Model.Enum.MdType)reader.GetInt("MdType"),
                        SellerId = reader.GetInt64("SellerId"),
                        ShopId = reader.GetInt("ShopId"),
                        IsMacthSellerRemark = reader.GetBoolean("IsMacthSellerRemark", false),
                        IsMacthBuyerRemark = reader.GetBoolean("IsMacthBuyerRemark", false),
                        IsMacthCustomer = reader.GetBoolean("IsMacthCustomer", false),
                        MatchText = reader.GetString("MatchText"),
                        CpCode = reader.GetString("CpCode"),
                        IsNew = reader.GetBoolean("IsNew", false),
                        IsEnable = reader.GetBoolean("IsEnable", false),
                        Width = reader.GetFloat("Width"),
                        Height = reader.GetFloat("Height"),
                        IsSystem = reader.GetBoolean("IsSystem", true),
                        TemplateUrl = reader.GetString("TemplateUrl"),
                        IsAutoNewline = reader.GetBoolean("IsAutoNewline", false),
                        ReplaceKey = reader.GetString("ReplaceKey"),
                        IsBuyerRemark = reader.GetBoolean("IsBuyerRemark", false),
                        IsDealCount = reader.GetBoolean("IsDealCount", false),
                        IsStockAttr = reader.GetBoolean("IsStockAttr", false),
                        IsSellCode = reader.GetBoolean("IsSellCode", false),
                        IsName = reader.GetBoolean("IsName", false),
                        Top = reader.GetFloat("Top"),
                        Left = reader.GetFloat("Left"),
                        IsShowTopLogo = reader.GetBoolean("IsShowTopLogo", false),
                        IsShowBottomLogo = reader.GetBoolean("IsShowBottomLogo", false),
                        IsAddRemark = reader.GetBoolean("IsAddRemark", false),
                        BranchCode = reader.GetString("BranchCode"),
                        AddressId = reader.GetInt64("AddressId"),
                        Services = reader.GetString("Services"),
                        IsTriplet = reader.GetBoolean("IsTriplet", false),
                        IsDefaultPrintAddress = reader.GetBoolean("IsDefaultPrintAddress", false),
                        TemplateType = (Model.Enum.TemplateUnitedType)reader.GetInt("TemplateType"),
                        Printers = new System.Collections.ObjectModel.ObservableCollection<Model.Shop.Printer>(GetPrinters(reader.GetInt("TemplateId"))),
                        DeliveryAddress = GetDeliveryAddress(reader.GetInt("TemplateId")) ?? new DeliveryAddress()
                    };

                }
                // Reached only after the initializer completes. If the initializer throws, the
                // using block still disposes the reader.
                reader.Close();
                return template;
            }
        }

        /// <summary>
        /// Lazily yields every template whose isDelete is 0, built the same way as in
        /// GeTemplateByName. Each yielded template costs two extra queries, one for printers and
        /// one for the delivery address, so enumerating n templates issues 1 + 2n queries; 10
        /// templates take 21.
        /// </summary>
        public IEnumerable<Model.Shop.Template> FindAll()
        {
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(@" select  *  from  `template` where isDelete = 0"
               , CommandType.Text))
            {
                while (reader.Read())
                {
                    // This mapping repeats the one in GeTemplateByName, including the true second
                    // argument for IsSystem and the empty DeliveryAddress used when no address row
                    // exists.
                    yield return new Model.Shop.Template
                    {
                        TemplateId = reader.GetInt("TemplateId"),
                        TemplateName = reader.GetString("TemplateName"),
                        CpCodeId = reader.GetInt("CpCodeId"),
                        CreateTime = reader.GetInt64("CreateTime").ToDateTime(),
                        DefaultPrinter = reader.GetString("DefaultPrinter"),
                        IsDelete = reader.GetBoolean("IsDelete", false),
                        Index = reader.GetInt("Index"),
                        LastModifyDate = reader.GetInt64("LastModifyDate").ToDateTime(),
                        IsMultiplePrinter = reader.GetBoolean("IsMultiplePrinter", false),
                        MdType = (Model.Enum.MdType)reader.GetInt("MdType"),
                        SellerId = reader.GetInt64("SellerId"),
                        ShopId = reader.GetInt("ShopId"),
                        IsMacthSellerRemark = reader.GetBoolean("IsMacthSellerRemark", false),
                        IsMacthBuyerRemark = reader.GetBoolean("IsMacthBuyerRemark", false),
                        IsMacthCustomer = reader.GetBoolean("IsMacthCustomer", false),
                        MatchText = reader.GetString("MatchText"),
                        CpCode = reader.GetString("CpCode"),
                        IsNew = reader.GetBoolean("IsNew", false),
                        IsEnable = reader.GetBoolean("IsEnable", false),
                        Width = reader.GetFloat("Width"),
                        Height = reader.GetFloat("Height"),
                        IsSystem = reader.GetBoolean("IsSystem", true),
                        TemplateUrl = reader.GetString("TemplateUrl"),
                        IsAutoNewline = reader.GetBoolean("IsAutoNewline", false),
                        ReplaceKey = reader.GetString("ReplaceKey"),
                        IsBuyerRemark = reader.GetBoolean("IsBuyerRemark", false),
                        IsDealCount = reader.GetBoolean("IsDealCount", false),
                        IsStockAttr = reader.GetBoolean("IsStockAttr", false),
                        IsSellCode = reader.GetBoolean("IsSellCode", false),
                        IsName = reader.GetBoolean("IsName", false),
                        Top = reader.GetFloat("Top"),
                        Left = reader.GetFloat("Left"),
                        IsShowTopLogo = reader.GetBoolean("IsShowTopLogo", false),
                        IsShowBottomLogo = reader.GetBoolean("IsShowBottomLogo", false),
                        IsAddRemark = reader.GetBoolean("IsAddRemark", false),
                        BranchCode = reader.GetString("BranchCode"),
                        AddressId = reader.GetInt64("AddressId"),
                        Services = reader.GetString("Services"),
                        IsTriplet = reader.GetBoolean("IsTriplet", false),
                        IsDefaultPrintAddress = reader.GetBoolean("IsDefaultPrintAddress", false),
                        TemplateType = (Model.Enum.TemplateUnitedType)reader.GetInt("TemplateType"),
                        Printers = new System.Collections.ObjectModel.ObservableCollection<Model.Shop.Printer>(GetPrinters(reader.GetInt("TemplateId"))),
                        DeliveryAddress = GetDeliveryAddress(reader.GetInt("TemplateId")) ?? new DeliveryAddress()
                    };
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Deletes the template row by TemplateId and, only when that delete reports success,
        /// deletes its printers and delivery addresses. The parent goes first, so a failed parent
        /// delete leaves the children in place. The child delete results are not part of the return
        /// value.
        /// </summary>
        public bool Remove(Model.Shop.Template entity)
        {
            var mySqlParameter = new MySqlParameter("@TemplateId", MySqlDbType.Int32) { Value = entity.TemplateId };
            var suc = DBHelperFactory.DbHelper.ExecuteNonQuery(
                @" delete  from  `template` where `TemplateId` = @TemplateId"
                , CommandType.Text, mySqlParameter);
            if (suc)
            {
                DeletePrinter(entity.TemplateId);
                DeleteAllDeliveryAddresses(entity.TemplateId);
            }
            return suc;
        }

        /// <summary>
        /// Searches the lazy FindAll sequence. FirstOrDefault stops at the first match and disposes
        /// the enumerator, which disposes the reader, so templates after the match are never
        /// loaded. A soft-deleted template is never found: if template 7 has isDelete = 1,
        /// FindBy(7) returns null while Exists(7) returns true.
        /// </summary>
        public Model.Shop.Template FindBy(int id)
        {
            return FindAll().FirstOrDefault(r => r.TemplateId == id);
        }

        /// <summary>
        /// Counts rows with this TemplateId without looking at isDelete, so a soft-deleted template
        /// still counts as existing.
        /// </summary>
        public bool Exists(int id)
        {
            var mySqlParameter = new MySqlParameter("@TemplateId", MySqlDbType.Int32) { Value = id };
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(@" select count(0) from `template` where `TemplateId` = @TemplateId"
                , CommandType.Text, mySqlParameter)) > 0;
        }

        #endregion

        #region IPrinterRepository 成员

        /// <summary>
        /// Lazily yields every printer row of the template, with nothing read until the caller
        /// enumerates. An unknown template id yields no items instead of failing.
        /// </summary>
        public IEnumerable<Printer> GetPrinters(int templateid)
        {
            var mySqlParameter = new MySqlParameter("@TemplateId", MySqlDbType.Int32) { Value = templateid };
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(@" select  *  from  `Printer` where `TemplateId` = @TemplateId"
               , CommandType.Text, mySqlParameter))
            {
                while (reader.Read())
                {
                    yield return new Printer
                    {
                        TemplateId = reader.GetInt("TemplateId"),
                        PrinterName = reader.GetString("PrinterName"),
                        IsOffline = reader.GetBoolean("IsOffline", false),
                        Left = reader.GetDouble("Left"),
                        Top = reader.GetDouble("Top"),
                        Id = reader.GetInt("Id"),
                        IsNew = reader.GetBoolean("IsNew", false)
                    };
                }
                reader.Close();
            }
        }

        /// <summary>
        /// A null sequence is ignored. Otherwise each printer is inserted in order through
        /// AddPrinter and receives its new Id. The individual results are discarded, so the caller
        /// cannot tell whether every insert succeeded.
        /// </summary>
        public void AddPrinters(IEnumerable<Printer> printers)
        {
            if (printers == null) return;
            printers.ToList().ForEach(r => AddPrinter(r));

        }

        /// <summary>
        /// Looks for a printer row by name within one template. The same name under another
        /// template does not count.
        /// </summary>
        public bool ExistsPrinter(Printer printer)
        {
            var para = new MySqlParameter[]{
                new MySqlParameter("@TemplateId",MySqlDbType.Int32) { Value = printer.TemplateId },
                new MySqlParameter("@PrinterName",MySqlDbType.VarChar,200) { Value = printer.PrinterName }        
            };
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(
                @" select count(0) from `Printer` where PrinterName=@PrinterName and TemplateId=@TemplateId"
                , CommandType.Text, para)) > 0;
        }

        /// <summary>
        /// Inserts one printer with the TemplateId it already carries, writes the generated key
        /// into printer.Id, and returns true when that key is positive. The printer's existing Id
        /// is not sent, so calling this twice for the same object inserts two rows.
        /// </summary>
        public bool AddPrinter(Printer printer)
        {
            var para = new[]{
                    new MySqlParameter("@PrinterName",MySqlDbType.VarChar,200){Value=printer.PrinterName},
                   new MySqlParameter("@IsOffline",MySqlDbType.Bit){Value=printer.IsOffline},
                    new MySqlParameter("@Left",MySqlDbType.Float){Value=printer.Left},
                    new MySqlParameter("@Top",MySqlDbType.Float){Value=printer.Top},
                    new MySqlParameter("@TemplateId",MySqlDbType.Int32){Value=printer.TemplateId},
                    new MySqlParameter("@IsNew",MySqlDbType.Bit){Value=printer.IsNew}

            };
            printer.Id = Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(
                @" insert  `Printer`(printerName,isOffline,`left`,top,templateId,isNew)  values(@PrinterName,@IsOffline,@Left,@Top,@TemplateId,@IsNew); SELECT LAST_INSERT_ID() FROM `Printer` limit 1;"
                , CommandType.Text, para));
            return printer.Id > 0;
        }

        /// <summary>
        /// Uses Id to tell new printers from stored ones: Id 0 means the printer was never stored,
        /// so it is inserted and receives its key; any other Id is updated in place. Returns false
        /// only for a null sequence and true otherwise, whatever the individual statements report.
        /// </summary>
        public bool UpdatePrinters(IEnumerable<Printer> printers)
        {
            if (printers == null) return false;
            printers.ToList().ForEach(
                r =>
                {
                    if (r.Id == 0) AddPrinter(r);
                    else UpdatePrinter(r);
                });
            return true;
        }

        /// <summary>
        /// Updates the printer row by its own Id. TemplateId is not in the SET list, so this method
        /// cannot move a printer to another template.
        /// </summary>
        public bool UpdatePrinter(Printer printer)
        {
            var para = new[]{
                    new MySqlParameter("@PrinterName",MySqlDbType.VarChar,200) { Value = printer.PrinterName },
                    new MySqlParameter("@IsOffline",MySqlDbType.Bit) { Value = printer.IsOffline },
                    new MySqlParameter("@Left",MySqlDbType.Float) { Value = printer.Left },
                    new MySqlParameter("@Top",MySqlDbType.Float) { Value = printer.Top },
                    new MySqlParameter("@IsNew",MySqlDbType.Bit) { Value = printer.IsNew },
                    new MySqlParameter("@Id",MySqlDbType.UInt32) { Value = printer.Id }

            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(
                @" update  `Printer` set `PrinterName`=@PrinterName,`IsOffline`=@IsOffline,`Left`=@Left,Top=@Top,`IsNew`=@IsNew where `Id`=@Id"
                , CommandType.Text, para);
        }


        /// <summary>
        /// Takes a template id and deletes every printer attached to that template, not a single
        /// printer row.
        /// </summary>
        public bool DeletePrinter(int templateId)
        {
            var mySqlParameter = new MySqlParameter("@templateId", MySqlDbType.Int32) { Value = templateId };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@" delete from `Printer` where `templateId` = @templateId"
                , CommandType.Text, mySqlParameter);
        }

        #endregion

        #region IDeliveryAddressRepository 成员

        /// <summary>
        /// Lazily yields every address row of the template. GetDeliveryAddress and the template
        /// readers each use only one of these rows.
        /// </summary>
        public IEnumerable<DeliveryAddress> GetDeliveryAddresses(int templateid)
        {
            var mySqlParameter = new MySqlParameter("@TemplateId", MySqlDbType.Int32) { Value = templateid };
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(@" select  *  from  `DeliveryAddress` where `TemplateId` = @TemplateId"
               , CommandType.Text, mySqlParameter))
            {
                while (reader.Read())
                {
                    yield return new DeliveryAddress
                    {
                        TemplateId = reader.GetInt("TemplateId"),
                        Id = reader.GetInt("Id"),
                        IsDefault = reader.GetBoolean("IsDefault", false),
                        TotalCount = reader.GetInt("TotalCount"),
                        UserDlyCount = reader.GetInt("UserDlyCount"),
                        PointCode = reader.GetString("PointCode"),
                        Code = reader.GetString("Code"),
                        City = reader.GetString("City"),
                        State = reader.GetString("State"),
                        District = reader.GetString("District"),
                        AddressDetail = reader.GetString("AddressDetail"),
                        Name = reader.GetString("Name"),
                        Mobile = reader.GetString("Mobile"),
                        Phone = reader.GetString("Phone")
                    };
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Returns the first address row of the template, or null when it has none. There is no
        /// ORDER BY, so the database decides which row comes first when there are several.
        /// </summary>
        public DeliveryAddress GetDeliveryAddress(int templateid)
        {
            var mySqlParameter = new MySqlParameter("@TemplateId", MySqlDbType.Int32) { Value = templateid };
            using (var reader = DBHelperFactory.DbHelper.ExcuteReader(@" select  *  from  `DeliveryAddress` where `TemplateId` = @TemplateId LIMIT 1"
               , CommandType.Text, mySqlParameter))
            {
                // Returning from inside the using block disposes the reader, so the Close call
                // below is skipped on this path without leaving the reader open.
                if (reader.Read())
                    return new DeliveryAddress
                    {
                        TemplateId = reader.GetInt("TemplateId"),
                        Id = reader.GetInt("Id"),
                        IsDefault = reader.GetBoolean("IsDefault", false),
                        TotalCount = reader.GetInt("TotalCount"),
                        UserDlyCount = reader.GetInt("UserDlyCount"),
                        PointCode = reader.GetString("PointCode"),
                        Code = reader.GetString("Code"),
                        City = reader.GetString("City"),
                        State = reader.GetString("State"),
                        District = reader.GetString("District"),
                        AddressDetail = reader.GetString("AddressDetail"),
                        Name = reader.GetString("Name"),
                        Mobile = reader.GetString("Mobile"),
                        Phone = reader.GetString("Phone")
                    };
                reader.Close();
            }
            return null;
        }

        /// <summary>
        /// Overwrites the address columns of every row with the given TemplateId. The address's own
        /// Id is not used, and no row is created when none exists.
        /// </summary>
        public bool UpdateDeliveryAddresses(DeliveryAddress deliveryAddress)
        {
            var para = new[]{
                    new MySqlParameter("@IsDefault", MySqlDbType.Bit)        
                    { Value = deliveryAddress.IsDefault },
                    new MySqlParameter("@TotalCount", MySqlDbType.Int32)        
                    { Value = deliveryAddress.TotalCount },
                     new MySqlParameter("@UserDlyCount", MySqlDbType.Int32)        
                    { Value = deliveryAddress.UserDlyCount },
                      new MySqlParameter("@PointCode", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.PointCode },

                       new MySqlParameter("@Code", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.Code },
                        new MySqlParameter("@City", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.City },
                       new MySqlParameter("@State", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.State },
                      new MySqlParameter("@District", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.District },
                       new MySqlParameter("@AddressDetail", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.AddressDetail },
                       new MySqlParameter("@Phone", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.Phone },
                      new MySqlParameter("@Mobile", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.Mobile },

                         new MySqlParameter("@Name", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.Name },

                    new MySqlParameter("@TemplateId", MySqlDbType.Int32)        
                    { Value = deliveryAddress.TemplateId }
            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(
                @" update  `DeliveryAddress`  set IsDefault=@IsDefault,TotalCount=@TotalCount,UserDlyCount=@UserDlyCount,PointCode=@PointCode,Code=@Code,City=@City,State=@State,District=@District,AddressDetail=@AddressDetail,Phone=@Phone,Mobile=@Mobile,Name=@Name  where TemplateId=@TemplateId"
               , CommandType.Text, para);
        }

        /// <summary>
        /// Removes every address row of the template. Remove calls this after the template row
        /// itself has been deleted.
        /// </summary>
        public bool DeleteAllDeliveryAddresses(int templateid)
        {
            var mySqlParameter = new MySqlParameter("@templateId", MySqlDbType.Int32) { Value = templateid };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(@" delete from `deliveryaddress` where `templateId` = @templateId"
                , CommandType.Text, mySqlParameter);
        }

        /// <summary>
        /// Passes its argument straight to DeleteAllDeliveryAddresses, so id is treated as a
        /// template id and all of that template's addresses are removed.
        /// </summary>
        public bool DeleteDeliveryAddresses(int id)
        {
            return DeleteAllDeliveryAddresses(id);
        }

        /// <summary>
        /// Inserts or updates one address: it returns false for null, updates when
        /// ExistsDeliveryAddress finds a row with the same template, city, state, district and
        /// detail, and otherwise inserts. The update branch is keyed by TemplateId alone, so it
        /// rewrites every address of that template. The inserted row's key is not read back, so
        /// deliveryAddress.Id keeps its old value.
        /// </summary>
        public bool AddlDeliveryAddress(DeliveryAddress deliveryAddress)
        {
            if (deliveryAddress == null) return false;
            if (ExistsDeliveryAddress(deliveryAddress)) return UpdateDeliveryAddresses(deliveryAddress);
            // Name, Phone and Mobile appear here in a different order than in the SQL column list,
            // which does not matter because values bind by parameter name.
            var para = new[]{
                     new MySqlParameter("@TemplateId", MySqlDbType.Int32)        
                    { Value = deliveryAddress.TemplateId },
                    new MySqlParameter("@IsDefault", MySqlDbType.Bit)        
                    { Value = deliveryAddress.IsDefault },
                    new MySqlParameter("@TotalCount", MySqlDbType.Int32)        
                    { Value = deliveryAddress.TotalCount },
                     new MySqlParameter("@UserDlyCount", MySqlDbType.Int32)        
                    { Value = deliveryAddress.UserDlyCount },
                      new MySqlParameter("@PointCode", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.PointCode },

                       new MySqlParameter("@Code", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.Code },
                        new MySqlParameter("@City", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.City },
                       new MySqlParameter("@State", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.State },
                      new MySqlParameter("@District", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.District },
                       new MySqlParameter("@AddressDetail", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.AddressDetail },

                         new MySqlParameter("@Name", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.Name },
                         new MySqlParameter("@Phone", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.Phone },
                      new MySqlParameter("@Mobile", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.Mobile },

            };
            return DBHelperFactory.DbHelper.ExecuteNonQuery(
                @" insert  `DeliveryAddress`(TemplateId,IsDefault,TotalCount,UserDlyCount,PointCode,`Code`,City,State,District,AddressDetail,name,phone,mobile)  values(@TemplateId,@IsDefault,@TotalCount,@UserDlyCount,@PointCode,@Code,@City,@State,@District,@AddressDetail,@Name,@Phone,@Mobile)"
               , CommandType.Text, para);
        }


        /// <summary>
        /// Adds or updates each address in turn through AddlDeliveryAddress and discards the
        /// results.
        /// </summary>
        public void AddlDeliveryAddresses(IEnumerable<DeliveryAddress> deliveryAddresses)
        {
            foreach (var item in deliveryAddresses)
                AddlDeliveryAddress(item);
        }

        /// <summary>
        /// Counts rows that match on the template and on all four location fields. Changing any one
        /// of City, State, District or AddressDetail makes AddlDeliveryAddress insert a new row
        /// instead of updating. Name, Phone, Mobile and the counters are not compared.
        /// </summary>
        public bool ExistsDeliveryAddress(DeliveryAddress deliveryAddress)
        {
            var para = new[]{
                     new MySqlParameter("@TemplateId", MySqlDbType.Int32)        
                    { Value = deliveryAddress.TemplateId },
                     new MySqlParameter("@city", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.City },
                       new MySqlParameter("@state", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.State },
                      new MySqlParameter("@district", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.District },
                       new MySqlParameter("@addressDetail", MySqlDbType.VarChar,50)        
                    { Value = deliveryAddress.AddressDetail }                           
            };
            return Convert.ToInt32(DBHelperFactory.DbHelper.ExecuteScalar(
                @" select count(0) from `deliveryaddress` where `city`=@city and `state`=@state and `district`=@district and addressDetail=@addressDetail  and TemplateId=@TemplateId"
               , CommandType.Text, para)) > 0;
        }

        #endregion
    }
}

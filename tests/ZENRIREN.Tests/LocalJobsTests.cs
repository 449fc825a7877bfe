/*
 * Runs the shop, print template, invoice template and app config services against the shared
 * database, each resolved fresh through ObjectFactory after the constructor has run BootStrapper
 * and Db.EnsureUpToDate. Every name, ident and key a test writes carries _tag, so its lookups
 * don't hit rows left by other tests or earlier runs; missing rows are reached through
 * int.MaxValue ids and keys starting with "none". The tests cover round trips (add, read, edit,
 * list, remove) and the replies for deleted or missing rows, where some calls report failure
 * through IsSuccess and others through Data.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using MySql.Data.MySqlClient;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Assist;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The local jobs J01 (shops), J03 (print and invoice templates) and J04 (app config values), through
    /// their services as the program joins them (BootStrapper, then ObjectFactory), on the up-to-date ppserver.
    /// </summary>
    [Collection("ppserver")]
    public class LocalJobsTests
    {
        /// <summary>
        /// First ten of the 32 hex digits of a new GUID, so each test instance gets its own suffix.
        /// </summary>
        readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 10);

        public LocalJobsTests()
        {
            BootStrapper.ConfigureDependencies();
            Db.EnsureUpToDate();
        }

        /// <summary>
        /// Resolves a new service from the registered dependencies on each call.
        /// </summary>
        static T Service<T>() => ObjectFactory.GetInstance<T>();

        /// <summary>
        /// Seller id defaults to 0; the date fields are today at midnight, and the add test
        /// compares OverdueDate read back with the one set here.
        /// </summary>
        BaseShop NewShop(ShopType type = ShopType.TB, long sellerId = 0) => new BaseShop
        {
            ShopType = type, ShopIdent = "nick" + _tag, ShopName = "shop" + _tag, SellerId = sellerId,
            IsEnable = true, CreateDate = DateTime.Now.Date, LastModifyDate = DateTime.Now.Date,
            OverdueDate = DateTime.Now.Date.AddDays(30), LastDownTradeDate = DateTime.Now.Date,
            DeliveryState = "浙江省", DeliveryCity = "杭州市", DeliveryDistrict = "西湖区", DeliveryAddress = "文三路1号"
        };

        /// <summary>
        /// One printer with a fractional Left and a tagged delivery address, both read back by the
        /// round-trip test.
        /// </summary>
        Template NewTemplate(string name) => new Template
        {
            TemplateName = name, MdType = MdType.电子面单, CpCode = "YTO", Width = 100, Height = 180,
            CreateTime = DateTime.Now.Date, LastModifyDate = DateTime.Now.Date, IsEnable = true,
            Printers = new ObservableCollection<Printer> { new Printer { PrinterName = "P1" + _tag, Left = 1.5, Top = 2 } },
            DeliveryAddress = new DeliveryAddress { Name = "张三", Mobile = "13800000000", State = "浙江省", City = "杭州市", District = "西湖区", AddressDetail = "文三路" + _tag }
        };

        // ---- J01 shops ----

        [Fact]
        public void Shop_AddEditEnableDeleteList()
        {
            var shops = Service<ShopService>();
            var shop = NewShop();

            // AddShop writes the new id into shop.ShopId, which the rest of the test uses.
            var added = shops.AddShop(shop);
            Assert.True(added.IsSuccess && added.Data, added.Message);
            Assert.True(shop.ShopId > 0);
            Assert.Contains(shops.GetShops().Data, s => s.ShopId == shop.ShopId);

            var stored = shops.GetShop(shop.ShopId).Data;
            Assert.Equal("杭州市", stored.DeliveryCity);
            Assert.Equal(shop.OverdueDate, stored.OverdueDate);
            // Each field goes through its own call: UpdateShop saves name and remarks, EnableShop
            // IsEnable, EnableSmart IsSmart and UpdateShopIndex Index; all four are then read back
            // by type and ident.
            stored.ShopName = "renamed" + _tag;
            stored.PrintRemarks = "易碎";
            Assert.True(shops.UpdateShop(stored).Data);
            stored.IsEnable = false;
            Assert.True(shops.EnableShop(stored).IsSuccess);
            stored.IsSmart = true;
            Assert.True(shops.EnableSmart(stored).IsSuccess);
            stored.Index = 4;
            Assert.True(shops.UpdateShopIndex(stored).IsSuccess);

            var edited = shops.GetShop(ShopType.TB, shop.ShopIdent).Data;
            Assert.Equal("renamed" + _tag, edited.ShopName);
            Assert.Equal("易碎", edited.PrintRemarks);
            Assert.False(edited.IsEnable);
            Assert.True(edited.IsSmart);
            Assert.Equal(4, edited.Index);

            // Deleting is soft: the shop drops out of GetShops, yet GetShop by id still returns it
            // with IsDelete set.
            Assert.True(shops.DeleteShop(edited).IsSuccess);
            Assert.DoesNotContain(shops.GetShops().Data, s => s.ShopId == shop.ShopId);
            Assert.True(shops.GetShop(shop.ShopId).Data.IsDelete);
        }

        [Fact]
        public void Shop_ExistsChecksMatchOnTypeAndIdentOrSeller_AndCountDeletedShops()
        {
            var shops = Service<ShopService>();
            // Clock ticks give a seller id no other shop is likely to have.
            var sellerId = DateTime.Now.Ticks;
            var shop = NewShop(ShopType.JD, sellerId);
            shops.AddShop(shop);
            // The shop is deleted before the checks, so the exists lookups below also count
            // deleted shops.
            shops.DeleteShop(shop);

            // The ident alone matches a shop of any type; with a type given, the type must match
            // too, and the same holds for seller id.
            Assert.True(shops.ExisteShop(shop.ShopIdent).Data);
            Assert.True(shops.ExisteShop(shop.ShopIdent, ShopType.JD).Data);
            Assert.False(shops.ExisteShop(shop.ShopIdent, ShopType.TB).Data);
            Assert.True(shops.ExisteShop(sellerId, ShopType.JD).Data);
            Assert.False(shops.ExisteShop(sellerId + 1, ShopType.JD).Data);
            Assert.Equal(shop.ShopId, shops.GetShop(ShopType.JD, sellerId).Data.ShopId);
            // A third argument that matches nothing gives null Data.
            Assert.Null(shops.GetShop(ShopType.JD, shop.ShopIdent, "other").Data);
        }

        [Fact]
        public void Shop_MissingRow_GivesNoShop_AndEditOfItReportsFalse()
        {
            var shops = Service<ShopService>();
            var missing = NewShop();
            // int.MaxValue is used as an id no stored shop has.
            missing.ShopId = int.MaxValue;

            var got = shops.GetShop(int.MaxValue);
            // A missing row is a successful reply with null Data, not a failure.
            Assert.True(got.IsSuccess);
            Assert.Null(got.Data);
            var saved = shops.UpdateShop(missing);
            Assert.True(saved.IsSuccess);
            // UpdateShop of a missing row still succeeds but reports false in Data, while
            // EnableShop reports it through IsSuccess.
            Assert.False(saved.Data);
            Assert.False(shops.EnableShop(missing).IsSuccess);
        }

        // ---- J03 print templates, their printers and delivery addresses ----

        [Fact]
        public void Template_AddEditListRemove_WithPrintersAndDeliveryAddress()
        {
            var templates = Service<TemplateService>();
            var template = NewTemplate("tpl" + _tag);

            // AddTemplate writes the new id into template.TemplateId, compared with the stored one
            // below.
            Assert.True(templates.AddTemplate(template).Data);
            var stored = templates.GeTemplateByName("tpl" + _tag).Data;
            Assert.Equal(template.TemplateId, stored.TemplateId);
            Assert.Equal("P1" + _tag, stored.Printers.Single().PrinterName);
            Assert.Equal(1.5, stored.Printers.Single().Left);
            Assert.Equal("文三路" + _tag, stored.DeliveryAddress.AddressDetail);

            stored.TemplateName = "tpl2" + _tag;
            // The added printer carries the stored TemplateId; after the update both printers are
            // listed, sorted by name because list order isn't checked.
            stored.Printers.Add(new Printer { PrinterName = "P2" + _tag, TemplateId = stored.TemplateId });
            stored.DeliveryAddress.Name = "李四";
            stored.Index = 7;
            Assert.True(templates.UpdateTemplate(stored).Data);
            var edited = templates.GetTemplates().Data.Single(t => t.TemplateId == template.TemplateId);
            Assert.Equal("tpl2" + _tag, edited.TemplateName);
            Assert.Equal(new[] { "P1" + _tag, "P2" + _tag }, edited.Printers.Select(p => p.PrinterName).OrderBy(n => n));
            Assert.Equal("李四", edited.DeliveryAddress.Name);
            Assert.Equal(7, edited.Index);

            edited.Index = 3;
            Assert.True(templates.UpdateTemplateIndex(edited).Data);
            Assert.Equal(3, templates.GeTemplateByName("tpl2" + _tag).Data.Index);

            // Removing a template also removes its printer and deliveryaddress rows; count(0)
            // comes back as a long, hence 0L.
            Assert.True(templates.RemoveTemplate(edited).Data);
            Assert.DoesNotContain(templates.GetTemplates().Data, t => t.TemplateId == template.TemplateId);
            Assert.Equal(0L, Db.Scalar("select count(0) from printer where TemplateId=@t", new MySqlParameter("@t", template.TemplateId)));
            Assert.Equal(0L, Db.Scalar("select count(0) from deliveryaddress where TemplateId=@t", new MySqlParameter("@t", template.TemplateId)));
        }

        [Fact]
        public void Template_ShipAddressAndSFSetting_AreAppConfigValuesUnderTheTemplateId()
        {
            var template = NewTemplate("ship" + _tag);
            Service<TemplateService>().AddTemplate(template);
            // Right after the add, neither value has been saved yet.
            Assert.Null(template.ShipAddress);
            Assert.Null(template.SFSetting);

            template.ShipAddress = new ShipAddress { Province = "浙江省", Detail = "一号" };
            // ShipAddress is saved to app config under Template_{TemplateId}_shipAddress and the
            // second set replaces the first; SFSetting is read as JSON from
            // {TemplateId}_SFSETTING, so for id 42 the keys are "Template_42_shipAddress" and
            // "42_SFSETTING".
            template.ShipAddress = new ShipAddress { Province = "江苏省", Detail = "二号" };
            Service<AppConfigService>().AddAppConfig(new AppConfig { Key = $"{template.TemplateId}_SFSETTING", Value = "{\"CustId\":\"c" + _tag + "\"}", ShopIdnet = "" });

            Assert.Equal("二号", template.ShipAddress.Detail);
            Assert.Contains("江苏省", Service<AppConfigService>().GetByKey($"Template_{template.TemplateId}_shipAddress").Data.Value);
            Assert.Equal("c" + _tag, template.SFSetting.CustId);
        }

        [Fact]
        public void Template_DeletedOrMissing_IsNotFound_AndRemovingItFails()
        {
            var templates = Service<TemplateService>();
            var deleted = NewTemplate("gone" + _tag);
            // Stored with IsDelete already set, so it is hidden from the name lookup (a failed
            // reply) and from the list.
            deleted.IsDelete = true;
            templates.AddTemplate(deleted);

            Assert.False(templates.GeTemplateByName("gone" + _tag).IsSuccess);
            Assert.DoesNotContain(templates.GetTemplates().Data, t => t.TemplateId == deleted.TemplateId);
            var removed = templates.RemoveTemplate(new Template { TemplateId = int.MaxValue });
            Assert.False(removed.IsSuccess);
            // Removing an id with no row fails with "删除失败" (delete failed).
            Assert.Equal("删除失败", removed.Message);
        }

        // ---- J03 invoice templates and their files ----

        [Fact]
        public void InvoiceTemplate_AddEditListRemove_AndRemoveDeletesItsFiles()
        {
            var templates = Service<TemplateService>();
            var invoice = new InvoiceTemplate
            {
                TemplateName = "inv" + _tag, Printer = "P" + _tag, MdType = MdType.发货单, Width = 210, Height = 297,
                CreateTime = DateTime.Now.Date, UpdateTime = DateTime.Now.Date, IsEnable = true, Top = 1.5f, Left = 2.5f
            };

            Assert.True(templates.AddInvoiceTemplate(invoice).IsSuccess);
            var stored = templates.GetInvoiceTemplate("inv" + _tag).Data;
            Assert.Equal(invoice.TemplateId, stored.TemplateId);
            Assert.Equal(210, stored.Width);
            Assert.Equal(1.5f, stored.Top);
            Assert.Equal(2.5f, stored.Left);

            stored.Printer = "Q" + _tag;
            stored.Index = 5;
            stored.Left = 3.5f;
            // UpdateInvoiceTemplate saves Printer, Left and Index 5; UpdateInvoiceIndex then
            // changes only the index, so the list shows 6.
            Assert.True(templates.UpdateInvoiceTemplate(stored).IsSuccess);
            stored.Index = 6;
            Assert.True(templates.UpdateInvoiceIndex(stored).IsSuccess);
            var edited = templates.GetInvoiceTemplates().Data.Single(t => t.TemplateId == invoice.TemplateId);
            Assert.Equal("Q" + _tag, edited.Printer);
            Assert.Equal(6, edited.Index);
            Assert.Equal(3.5f, edited.Left);

            // Files are named by template id, e.g. id 15 gives 15.xml under InvoiceTemplatesPath
            // and 15.txt under InvoiceTemplatesSettingsPath; they are written here so the removal
            // can be seen deleting both.
            var file = Path.Combine(SystemPathHelper.InvoiceTemplatesPath, $"{invoice.TemplateId}.xml");
            var setting = Path.Combine(SystemPathHelper.InvoiceTemplatesSettingsPath, $"{invoice.TemplateId}.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Directory.CreateDirectory(Path.GetDirectoryName(setting));
            File.WriteAllText(file, "<xml/>");
            File.WriteAllText(setting, "{}");

            Assert.True(templates.RemoveInvoiceTemplate(invoice.TemplateId).IsSuccess);
            Assert.False(templates.GetInvoiceTemplate("inv" + _tag).IsSuccess);
            Assert.False(File.Exists(file));
            Assert.False(File.Exists(setting));
        }

        [Fact]
        public void InvoiceTemplate_RemoveOfMissingRow_FailsAndKeepsTheFiles()
        {
            var file = Path.Combine(SystemPathHelper.InvoiceTemplatesPath, $"{int.MaxValue}.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<xml/>");

            // A failed removal leaves a file of the same id untouched, so the test deletes it
            // itself afterwards.
            Assert.False(Service<TemplateService>().RemoveInvoiceTemplate(int.MaxValue).IsSuccess);
            Assert.True(File.Exists(file));
            File.Delete(file);
        }

        // ---- J04 app config values ----

        [Fact]
        public void AppConfig_AddReadUpdateDelete()
        {
            var config = Service<AppConfigService>();
            var key = "key" + _tag;

            Assert.True(config.AddAppConfig(new AppConfig { Key = key, Value = "1", ShopIdnet = "" }).IsSuccess);
            // ExistsByKey answers through IsSuccess, not Data.
            Assert.True(config.ExistsByKey(key).IsSuccess);
            Assert.Equal("1", config.GetByKey(key).Data.Value);

            // The update finds the row by key and also changes its shop ident, so the lookup with
            // that ident then returns the new value.
            Assert.True(config.UpdateAppConfig(new AppConfig { Key = key, Value = "2", ShopIdnet = "shop" + _tag }).IsSuccess);
            Assert.Equal("2", config.GetByKey(key, "shop" + _tag).Data.Value);

            Assert.True(config.DeleteByKey(key).IsSuccess);
            Assert.False(config.ExistsByKey(key).IsSuccess);
        }

        [Fact]
        public void AppConfig_DuplicateKeyFails_MissingKeyAndOtherShopGiveNothing()
        {
            var config = Service<AppConfigService>();
            var key = "dup" + _tag;
            // Stored with a shop ident of its own.
            config.AddAppConfig(new AppConfig { Key = key, Value = "1", ShopIdnet = "a" + _tag });

            // A second add of the same key fails even with a different shop ident, and the first
            // value stays.
            Assert.False(config.AddAppConfig(new AppConfig { Key = key, Value = "2", ShopIdnet = "" }).IsSuccess);
            // Without a shop ident the key alone finds the row; with a different shop ident the
            // lookup fails.
            Assert.Equal("1", config.GetByKey(key).Data.Value);
            Assert.False(config.GetByKey(key, "b" + _tag).IsSuccess);
            Assert.False(config.GetByKey("none" + _tag).IsSuccess);
            // Update and delete of a key that was never added both fail.
            Assert.False(config.UpdateAppConfig(new AppConfig { Key = "none" + _tag, Value = "3", ShopIdnet = "" }).IsSuccess);
            Assert.False(config.DeleteByKey("none" + _tag).IsSuccess);
        }
    }
}

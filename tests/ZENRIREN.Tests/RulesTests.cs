/*
 * Stores, changes and removes rules, trade rules and trade labels in the local database. Rules go
 * through RulesService, while trade rules and labels are driven through repository interfaces
 * resolved from the container. Each test reads back what it wrote, then checks that a second
 * update or remove of a deleted row fails.
 */
using System;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Rules (J09) through RulesService; trade rules and trade labels, which no service covers, through
    /// their repository interfaces taken from the container BootStrapper fills.
    /// </summary>
    [Collection("ppserver")]
    public class RulesTests
    {
        /// <summary>
        /// The schema is made current before each test, because every test writes straight to the
        /// database.
        /// </summary>
        public RulesTests()
        {
            BootStrapper.ConfigureDependencies();
            Db.EnsureUpToDate();
        }

        [Fact]
        public void Rule_IsStoredListedUpdatedAndRemoved()
        {
            var service = ObjectFactory.GetInstance<RulesService>();
            // Every stored field is set, so the read-back compares all eight; Id is assigned by
            // AddRules.
            var rule = new Rules { ProvinceName = "广东省", CityName = "深圳市", AreaName = "南山区", TemplateName = "顺丰", Priority = 3, NoSendAdd = "某村", TmpData = "{}", IsCustomer = true };

            Assert.True(service.AddRules(rule).IsSuccess);
            Assert.True(rule.Id > 0);
            var stored = service.GetRules().Data.Single(r => r.Id == rule.Id);
            Assert.Equal(new object[] { "广东省", "深圳市", "南山区", "顺丰", 3, "某村", "{}", true },
                new object[] { stored.ProvinceName, stored.CityName, stored.AreaName, stored.TemplateName, stored.Priority, stored.NoSendAdd, stored.TmpData, stored.IsCustomer });

            rule.TemplateName = "圆通";
            rule.IsCustomer = false;
            Assert.True(service.UpdateRules(rule).IsSuccess);
            stored = service.GetRules().Data.Single(r => r.Id == rule.Id);
            Assert.Equal("圆通", stored.TemplateName);
            Assert.False(stored.IsCustomer);

            Assert.True(service.RemoveRules(rule).IsSuccess);
            Assert.DoesNotContain(service.GetRules().Data, r => r.Id == rule.Id);
            // Once removed, the rule can be neither updated nor removed again.
            Assert.False(service.UpdateRules(rule).IsSuccess);
            Assert.False(service.RemoveRules(rule).IsSuccess);
        }

        [Fact]
        public void TradeRule_IsStoredFoundByNameUpdatedAndRemoved()
        {
            // Trade rules are looked up by name through Exists, and Add assigns RuleId.
            var rules = ObjectFactory.GetInstance<ITradeRuleRepository>();
            var rule = new TradeRule { RuleName = "导入规则甲", ShopType = ShopType.TB, ShopId = 4, Index = 1, IsEnable = true, Remark = "r", RuleContent = "<rule/>", FileType = FileType.Csv, CreateDate = new DateTime(2019, 1, 1), ModifyDate = new DateTime(2019, 1, 2) };

            Assert.False(rules.Exists("导入规则甲"));
            Assert.True(rules.Add(rule));
            Assert.True(rule.RuleId > 0);
            Assert.True(rules.Exists("导入规则甲"));

            rule.RuleName = "导入规则乙";
            rule.FileType = FileType.Xls;
            Assert.True(rules.Save(rule));
            // Save renames the row in place, so the old name no longer exists.
            Assert.False(rules.Exists("导入规则甲"));
            // Raw SQL finds the row by its new name together with the unchanged content and
            // enabled flag, and expects the FileType column to read 0.
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select FileType from traderule where RuleName='导入规则乙' and RuleContent='<rule/>' and IsEnable=1")));

            Assert.True(rules.Remove(rule));
            Assert.False(rules.Exists("导入规则乙"));
            Assert.False(rules.Remove(rule));
        }

        [Fact]
        public void TradeLabel_IsStoredFoundListedUpdatedAndRemoved()
        {
            // Add assigns Id; FindBy returns the row by that id and returns null once it is
            // removed.
            var labels = ObjectFactory.GetInstance<ITradeLabelRepository>();
            var label = new TradeLabel { LabelName = "加急", LabelContent = "急", LabelColor = "#FF0000", SellerRemark = "快", BuyerRemark = "速", GoodsAttr = "红", GoodsSellCode = "SC1", IsBuyerSign = true, IsMatchAll = true };

            Assert.True(labels.Add(label));
            Assert.True(label.Id > 0);
            var stored = labels.FindBy(label.Id);
            Assert.Equal(new object[] { "加急", "急", "#FF0000", "快", "速", "红", "SC1", true, true },
                new object[] { stored.LabelName, stored.LabelContent, stored.LabelColor, stored.SellerRemark, stored.BuyerRemark, stored.GoodsAttr, stored.GoodsSellCode, stored.IsBuyerSign, stored.IsMatchAll });

            label.LabelColor = "#00FF00";
            label.IsMatchAll = false;
            Assert.True(labels.Save(label));
            stored = labels.FindAll().Single(l => l.Id == label.Id);
            Assert.Equal("#00FF00", stored.LabelColor);
            Assert.False(stored.IsMatchAll);

            Assert.True(labels.Remove(label));
            Assert.Null(labels.FindBy(label.Id));
            // Removing the same label a second time returns false.
            Assert.False(labels.Remove(label));
        }
    }
}

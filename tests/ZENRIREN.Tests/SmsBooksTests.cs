/*
 * Exercises the database-backed SMS books: sent messages and their package and trade links,
 * signatures, black words and templates. The Sent helper stores a message and returns it with its
 * new SendId. The link services then tie that id to a package or trade. The listing calls join
 * those links to give each message a ShopIdent. The other tests add, find, change and delete
 * records, checking which repeated or empty inputs are refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The local SMS books (J15 and the SMS templates): sent log with its package and trade links,
    /// signatures, black words, templates; through the services BootStrapper joins.
    /// </summary>
    [Collection("ppserver")]
    public class SmsBooksTests
    {
        public SmsBooksTests()
        {
            BootStrapper.ConfigureDependencies();
            Db.EnsureUpToDate();
        }

        /// <summary>
        /// GroupLogId defaults to -1 for messages that have no promotion log. The promotion test
        /// passes a real log id.
        /// </summary>
        static SMSentInfo Sent(int type, long groupLogId = -1)
        {
            // SMSTemplateId is fixed at 1 for all messages stored here.
            var sent = new SMSentInfo { Type = type, RecName = "张三", RecMobile = "13800000000", Content = "您的包裹已发出", SMSTemplateId = 1, SendTime = DateTime.Now, GroupLogId = groupLogId };
            Assert.True(ObjectFactory.GetInstance<SMSentService>().Add(sent).IsSuccess);
            Assert.True(sent.SendId > 0);
            return sent;
        }

        [Fact]
        public void SentMessage_LinkedToAPackage_IsListedByPackageType()
        {
            var sent = Sent(801);
            Sent(801); // no package link: left out of the list
            var packages = ObjectFactory.GetInstance<SMSentPackageService>();

            // The link ties this SendId to shop 7 and a package.
            Assert.True(packages.Add(new SMSentPackageInfo { SendId = sent.SendId, ShopID = 7, PackageId = 9000000001L }).IsSuccess);

            Assert.Equal(9000000001L, packages.GetBy(sent.SendId).Data.Single().PackageId);
            // Single shows that only the linked message is listed, even though two of type 801
            // were sent.
            var listed = ObjectFactory.GetInstance<SMSentService>().GetByPackageType(801).Data.Single();
            Assert.Equal(sent.SendId, listed.SendId);
            // ShopIdent is the link's numeric ShopID as a string, here 7 becomes "7".
            Assert.Equal("7", listed.ShopIdent);
            Assert.Equal("您的包裹已发出", listed.Content);
        }

        [Fact]
        public void SentMessage_LinkedToATrade_IsListedByType_AndAPromotionSendByItsGroupShop()
        {
            var sent = Sent(802);
            var trades = ObjectFactory.GetInstance<SMSentTradeService>();

            // The trade link ties this SendId to shop 8.
            Assert.True(trades.Add(new SMSentTradeInfo { SendId = sent.SendId, ShopID = 8, TradeNo = "SMS-T-1" }).IsSuccess);

            Assert.Equal("SMS-T-1", trades.GetBy(sent.SendId).Data.Single().TradeNo);
            var service = ObjectFactory.GetInstance<SMSentService>();
            Assert.Equal("8", service.GetByType(802).Data.Single(s => s.SendId == sent.SendId).ShopIdent);

            // Type 5 (promotion) finds its shop through the promotion log's buyer group.
            var groupId = Convert.ToInt32(Db.Scalar("insert into buyergroup(ShopID) values('promo-shop'); select LAST_INSERT_ID();"));
            // The promotion log points at the new buyer group. The message's GroupLogId then
            // points at the log, which is the path GetByType follows to the group's ShopID.
            var logId = Convert.ToInt32(Db.Scalar("insert into promotionlogs(GroupId) values(@g); select LAST_INSERT_ID();", new MySqlParameter("@g", groupId)));
            var promo = Sent(5, logId);
            Assert.Equal("promo-shop", service.GetByType(5).Data.Single(s => s.SendId == promo.SendId).ShopIdent);
        }

        [Fact]
        public void Signature_IsStoredUpdatedAndListed_AndItsContentIsUnique()
        {
            var service = ObjectFactory.GetInstance<SmsSignatureService>();
            // ExtendNo is changed later to show that Update writes it.
            var signature = new SmsSignatureInfo { Content = "【签名测试】", Review = true, ExtendNo = "01" };

            Assert.False(service.Exists("【签名测试】").IsSuccess);
            Assert.True(service.Add(signature).IsSuccess);
            Assert.True(signature.SignatureId > 0);
            Assert.True(service.Exists("【签名测试】").IsSuccess);
            // The same content with a different ExtendNo is still refused, so uniqueness is on
            // Content alone.
            Assert.False(service.Add(new SmsSignatureInfo { Content = "【签名测试】", Review = true, ExtendNo = "02" }).IsSuccess);

            signature.Review = false;
            signature.ExtendNo = "03";
            Assert.True(service.Update(signature).IsSuccess);
            // GetList takes a SQL condition as a string.
            var stored = service.GetList("Content='【签名测试】'").Data.Single();
            Assert.Equal(signature.SignatureId, stored.SignatureId);
            Assert.False(stored.Review);
            Assert.Equal("03", stored.ExtendNo);
        }

        [Fact]
        public void BlackWords_AddUpdateDelete_AndResetReplacesTheWholeList()
        {
            var service = ObjectFactory.GetInstance<BlackWordsService>();
            // Add gives back no id, so the word is fetched again by its text to learn its ID.
            Assert.True(service.Add(new BlackWordsInfo { BlackWord = "敏感词一" }).IsSuccess);
            var word = service.GetList("BlackWord='敏感词一'").Data.Single();
            Assert.True(service.Exists(word.ID).IsSuccess);

            word.BlackWord = "敏感词二";
            Assert.True(service.Update(word).IsSuccess);
            Assert.Equal("敏感词二", service.GetAll().Data.Single(w => w.ID == word.ID).BlackWord);
            Assert.True(service.Delete(word).IsSuccess);
            Assert.False(service.Exists(word.ID).IsSuccess);
            // Deleting a word that is already gone fails.
            Assert.False(service.Delete(word).IsSuccess);

            Assert.True(service.ResetBlackWords(new List<string> { "甲", "乙" }).IsSuccess);
            // An empty list is refused and leaves the list from the previous reset in place, as
            // the next line shows.
            Assert.False(service.ResetBlackWords(new List<string>()).IsSuccess);
            Assert.Equal(new[] { "甲", "乙" }, service.GetAll().Data.OrderBy(w => w.ID).Select(w => w.BlackWord).ToArray());
        }

        [Fact]
        public void SmsTemplates_ANewDefaultReplacesTheOldOneOfItsType_AndAreFoundByNameTypeAndList()
        {
            // The repository is used directly, and its calls return plain bools and objects rather
            // than result wrappers.
            var templates = ObjectFactory.GetInstance<ISMSTemplateInfoRepository>();
            var first = new SMSTemplateInfo { Caption = "模板甲", Type = 31, Content = "{收货人}您好", IsDefault = true };
            var second = new SMSTemplateInfo { Caption = "模板乙", Type = 31, Content = "{收货人}再见", IsDefault = true };

            Assert.True(templates.Add(first));
            Assert.True(templates.Add(second));

            // Adding the second default of type 31 takes the default from the first, as the next
            // line shows.
            Assert.Equal(second.SMSTemplateId, templates.GetDefaultTemplate(31).SMSTemplateId);
            Assert.False(templates.FindBy(first.SMSTemplateId).IsDefault);
            Assert.True(templates.Exists("模板甲", 31));
            Assert.False(templates.Exists("模板甲", 32));
            Assert.Equal("{收货人}您好", templates.GetTemplateByNameAndType("模板甲", 31).Content);

            first.Content = "{收货人}改过";
            first.IsDefault = true;
            // Saving with IsDefault true moves the default back to the first template. Both
            // contents remain stored.
            Assert.True(templates.Save(first));
            Assert.Equal(first.SMSTemplateId, templates.GetDefaultTemplate(31).SMSTemplateId);
            Assert.Equal(new[] { "{收货人}改过", "{收货人}再见" }, templates.GetList("Type=31").OrderBy(t => t.SMSTemplateId).Select(t => t.Content).ToArray());

            // DeleteList takes the ids joined by commas.
            Assert.True(templates.DeleteList(first.SMSTemplateId + "," + second.SMSTemplateId));
            Assert.False(templates.Exists(first.SMSTemplateId));
            Assert.Null(templates.FindBy(second.SMSTemplateId));
            // With both templates deleted, type 31 has no default and null is returned.
            Assert.Null(templates.GetDefaultTemplate(31));
        }
    }
}

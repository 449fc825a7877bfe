// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Globalization;
using System.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the vendor's JOS template store ("/vendor-188/cloud/put_jos_template",
    /// ApiClientHttp.PostStringFor188): a form of vendorId, templateId and content, answered with
    /// the vendor's envelope (Vendor). The template is kept for the JD vendor (it then
    /// comes among the vendor's own templates of jingdong.printing.template.getTemplateList); a
    /// second put of the same template replaces the first.
    /// </summary>
    public class JdCloudTemplateHandler : Handler
    {
        public override string Prefix
        {
            get { return "/vendor-188/cloud/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path != "put_jos_template")
            {
                Vendor.Fail(call, 404, "未知接口:cloud/" + path, 404);
                return;
            }
            long vendorId;
            int templateId;
            if (!long.TryParse(call["vendorId"], NumberStyles.Integer, CultureInfo.InvariantCulture, out vendorId)
                || !int.TryParse(call["templateId"], NumberStyles.Integer, CultureInfo.InvariantCulture, out templateId)
                || string.IsNullOrWhiteSpace(call["content"]))
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "vendorId、templateId、content不正确");
                return;
            }
            var jd = store.Jd;
            if (jd.Shops.All(s => s.VenderId != vendorId))
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "京东商家不存在:" + vendorId);
                return;
            }
            jd.JosTemplates.RemoveAll(t => t.VendorId == vendorId && t.TemplateId == templateId);
            jd.JosTemplates.Add(new JdJosTemplate { VendorId = vendorId, TemplateId = templateId, Content = call["content"], Time = DateTime.Now });
            Vendor.Reply(call, true, 0, "模板已保存", null);
        }
    }
}

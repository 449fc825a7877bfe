/*
 * Builds the paged product-list query for product.listV2. GetParamJson turns page, size and the
 * optional status and product-type filters into a JSON object with sorted keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouyinProductListRequest : IDouYinRequest
    {
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "product.listV2";
        public string AccessToken { get; set; }
        public string ApiName
        {
            get
            {
                return "product/listV2";
            }
        }
        /// <summary>
        /// 商品状态，draft：草稿，reject：未通过，auditing：审核中，violation_offline：违规下架，user_offline：用户自主下架， not_online，未上架，online_selling，可售，sold_out，售罄，illegal，封禁。支持查询多个状态，通过逗号分隔。如draft,auditing
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 枚举值：normal：普通商品,hotel：酒旅商品,life:生活服务商品,ktv:景区商品。如果不传，默认返回所有类型。
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 偏移
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// 返回条数，取值范围：[1, 500]
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// Page and size are always sent; Status and ProductType only when they are set.
        /// </summary>
        public string GetParamJson()
        {
            // Page and Size are written even when zero. Leaving them unset therefore sends page 0
            // and size 0, and the size falls below the stated range of 1 to 500.
            var jsonData = new SortedDictionary<string, object>
            {
                {"page",this.Page},
                {"size",this.Size }
            };
            // IsNullOrWhiteSpace also drops values made only of spaces. Keys are sorted, so Page
            // 1, Size 50 and ProductType "normal" give
            // {"page":1,"product_type":"normal","size":50}.
            if (!string.IsNullOrWhiteSpace(Status)) jsonData["status"] = Status;
            if (!string.IsNullOrWhiteSpace(ProductType)) jsonData["product_type"] = ProductType;
            return JsonConvert.SerializeObject(jsonData);
        }

    }
}

// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.fulfillment.order.assemble: Merges orders into one fulfilment group.
    /// </summary>
    public class FulfillmentOrderAssembleRequest : BaseTopRequest<FulfillmentOrderAssembleResponse>
    {
        public string Type { get; set; }

        public List<AssembleOrderDomain> AssembleOrders_ { get; set; }

        public override string GetApiName()
        {
            return "taobao.fulfillment.order.assemble";
        }

        /// <summary>
        /// One merged group.
        /// </summary>
        public class AssembleOrderDomain
        {
            public string GroupId { get; set; }

            public List<OrderGroupDomain> OrderList { get; set; }
        }

        /// <summary>
        /// One sub-order in the group.
        /// </summary>
        public class OrderGroupDomain
        {
            public string OrderId { get; set; }

            public string TaobaoParentOrderId { get; set; }

            public string TaobaoSubOrderId { get; set; }

            public int? OrderType { get; set; }

            public int? ItemType { get; set; }
        }
    }
}

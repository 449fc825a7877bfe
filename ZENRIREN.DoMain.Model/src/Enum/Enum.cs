using System;

namespace ZENRIREN.DoMain.Model.Enum
{
    /// <summary>
    /// Values are fixed explicitly, so MAIN is 0 and JD is 1 whatever order the members are written
    /// in.
    /// </summary>
    public enum QiMenPlatform
    {
        /// <summary>
        /// 0 is also the default value of this enum.
        /// </summary>
        MAIN = 0,
        JD = 1,
    }
    /// <summary>
    /// 奇门API标识
    /// </summary>
    public enum QiMenStatus
    {
        /// <summary>
        /// ERP创建入库单
        /// </summary>
        QIMEN_ERP_TRANSFER = 0,
        /// <summary>
        /// ERP审核入库单
        /// </summary>
        QIMEN_ERP_CHECK = 1,
        /// <summary>
        /// CP创建出库单
        /// </summary>
        QIMEN_CP_NOTIFY = 2,
        /// <summary>
        /// CP审核出库单通知
        /// </summary>
        QIMEN_CP_OUT = 3,
        /// <summary>
        /// ERP分配出库单
        /// </summary>
        QIMEN_ERP_SPLIT = 4,
        /// <summary>
        /// ERP合并出库单
        /// </summary>
        QIMEN_ERP_MERGE = 5,
    }
    /// <summary>
    /// 1售后退货,0销售出库
    /// </summary>
    public enum RefundType
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 售后
        /// </summary>
        Refund = 1,
    }
    /// <summary>
    /// The numbers are explicit, so members can be reordered without changing stored or compared
    /// values, but an existing number must never be reused for another kind of message.
    /// </summary>
    public enum SMSType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 发货短信
        /// </summary>
        Shipping = 1,
        /// <summary>
        /// 延迟发货短信
        /// </summary>
        DelayTime = 2,
        /// <summary>
        /// 等待付款短信
        /// </summary>
        WaitPay = 3,
        /// <summary>
        /// 普通短信
        /// </summary>
        Normal = 4,
        /// <summary>
        /// 营销短信
        /// </summary>
        Marketing = 5,
        /// <summary>
        /// 会员短信
        /// </summary>
        Member = 6
    }
    /// <summary>
    /// There are no explicit values, so members take 0, 1, 2 in written order. Inserting or
    /// reordering one changes the number of every later member.
    /// </summary>
    public enum SearchType
    {
        买家账号,
        订单,
        面单号,
    }
    /// <summary>
    /// Members are numbered implicitly from 0 in written order, so CancelAll is 7 and SameMD is 8.
    /// New members must go at the end, or any stored or compared number will shift.
    /// </summary>
    public enum SelSameType
    {
        /// <summary>
        /// 没有相同
        /// </summary>
        SameNone,
        /// <summary>
        /// 相同旗帜
        /// </summary>
        SameFlag,
        /// <summary>
        /// 相同物流公司
        /// </summary>
        SameCarrier,
        /// <summary>
        /// 相同配送方式
        /// </summary>
        SameDelivery,
        /// <summary>
        /// 相同物流单状态
        /// </summary>
        SameDlyBillStatus,
        /// <summary>
        /// 相同发货状态
        /// </summary>
        SameDeliveryStatus,
        /// <summary>
        /// 相同订单状态加物流状态
        /// </summary>
        SameDeliveryBillStatus,
        /// <summary>
        /// 取消所有选中
        /// </summary>
        CancelAll,
        /// <summary>
        /// 相同的item(商品);
        /// </summary>
        SameMD
    }
    /// <summary>
    /// Implicit values: FanOut is 0 and Notice is 1.
    /// </summary>
    public enum SendType
    {
        FanOut,
        Notice
    }
    /// <summary>
    /// Implicit values follow written order, from 发货出错 = 0 to 未知 = 4. Because 未知 is last, it is not
    /// the default value of this enum. default(ShipStatusEnum) is 发货出错.
    /// </summary>
    public enum ShipStatusEnum
    {
        发货出错,
        已发货,
        未发货,
        不发货,
        未知
    }
    /// <summary>
    /// 店铺类型
    /// </summary>
    public enum ShopType
    {
        /// <summary>
        /// 淘宝店铺
        /// </summary>
        TB,
        /// <summary>
        /// 京东店铺
        /// </summary>
        JD,
        /// <summary>
        /// 蘑菇街店铺
        /// </summary>
        MGJ,
        /// <summary>
        /// 当当店铺
        /// </summary>
        DD,
        /// <summary>
        /// 有鑫店铺
        /// </summary>
        YX,
        /// <summary>
        /// 亚马逊
        /// </summary>
        AMAZON,
        /// <summary>
        /// Ebay
        /// </summary>
        EBAY,
        /// <summary>
        /// VANCL凡客
        /// </summary>
        VANCL,
        /// <summary>
        /// 苏宁店铺
        /// </summary>
        SN,
        /// <summary>
        /// 其它店铺
        /// </summary>
        OTHERS,
        /// <summary>
        /// 自定义警告订单
        /// </summary>
        CUSTOMER,
        /// <summary>
        /// 拼多多
        /// </summary>
        PDD,
        /// <summary>
        /// 折800
        /// </summary>
        Z800,
        /// <summary>
        /// 有赞
        /// </summary>
        YZ,
        /// <summary>
        /// 1688采购
        /// </summary>
        A1688,
        /// <summary>
        /// 菜鸟
        /// </summary>
        CaiNiao,
        /// <summary>
        /// 微分销
        /// </summary>
        TBFX,
        /// <summary>
        /// 云起
        /// </summary>
        YUNQI,
        /// <summary>
        /// 云礼
        /// </summary>
        YL,
        /// <summary>
        /// 1688代发
        /// </summary>
        A1688C2M,
        /// <summary>
        /// 微商城
        /// </summary>
        ECSHOP,
        /// <summary>
        /// 微小店
        /// </summary>
        FXW,
        /// <summary>
        /// 抖音
        /// </summary>
        DY,
        /// <summary>
        /// 云猫
        /// </summary>
        YUNMALL,
        /// <summary>
        /// TEMU
        /// </summary>
        TEMU,
        /// <summary>
        /// 快手
        /// </summary>
        KS

    }
    /// <summary>
    /// Members are numbered from 0 in written order, so 未知 is 0 and is also the default value. Add
    /// new members only at the end to keep existing numbers stable.
    /// </summary>
    public enum StatisticEnums
    {
        未知,
        添加店铺,
        下载订单,
        打印快递单,
        预览快递单,
        打印发货单,
        预览发货单,
        导出发货单,
        汇总表,
        配货单,
        套打,
        物流检测,
        标记发货,
        改运单号,

        /// <summary>
        /// The blank line above does not affect numbering: 修改高亮 follows 改运单号 directly, as 14.
        /// </summary>
        修改高亮,
        将旗标和备注保存到淘宝,
        加快递单号到订单备注,
        刷新,
        高级查询,
        预览拣货单,
        打印拣货单,
        加买家留言到卖家备注
    }
    /// <summary>
    /// 未知 is 0 and the default value. Every later member depends on its position, so reordering
    /// renumbers them all.
    /// </summary>
    public enum StatisticStayEnum
    {
        未知,
        设置,
        店铺信息,
        发货单设置,
        自定义发货单,
        快递单设置,
        我的模板管理,
        快递单模板编辑器,
        初始化向导,
        商品简称,
        高级查询,
        智能发货,
        其它,
        标记发货,
        打印快递单,
        打印发货单,
        添加店铺,
        下载订单,
        自由打印,
        预览快递单,
        预览发货单,
        删除订单,
        彻底删除,
        隔离订单,
        颜色打标,
        撤回快递单,
        模板设置,
        店铺设置,
        修改面单号,
        联想单号,
        行政区筛选,
        打印记录查询,
        商品管理,
        次数筛选,
        清空模板,
        物流查询,
        明细下载,
        在线视频,
        在线支持,
        皮肤,
        界面,
        图标大小,
        导入规则,
        导入订单,
        运营报表
    }
    /// <summary>
    /// Implicit numbering makes 打印错误 0, and so it is the default value, not 未知, which is 3. An
    /// uninitialised field therefore reads as a print error.
    /// </summary>
    public enum StatusEnum
    {
        /// <summary>
        /// 打印错误
        /// </summary>
        打印错误,
        /// <summary>
        /// 已打印
        /// </summary>
        已打印,
        /// <summary>
        /// 未打印
        /// </summary>
        未打印,
        /// <summary>
        /// 未知
        /// </summary>
        未知,
        /// <summary>
        /// 不打印
        /// </summary>
        不打印,
    }
    /// <summary>
    /// Implicit values: Pc is 0 and is the default, Mobile is 1.
    /// </summary>
    public enum SignInType
    {
        Pc,
        Mobile
    }
    /// <summary>
    /// Members are numbered 0 to 4 in written order. Append new kinds at the end to keep these
    /// numbers.
    /// </summary>
    public enum SmartSetType
    {
        CpSet,
        BuyerRemark,
        SpecialLine,
        WareHouse,
        WareHouseSearch
    }
    /// <summary>
    /// The values are explicit, so 一联 is 2 even though it is written after 三联 (1).
    /// </summary>
    public enum TemplateUnitedType
    {
        /// <summary>
        /// 标准
        /// </summary>
        标准 = 0,
        /// <summary>
        /// 三联
        /// </summary>
        三联 = 1,
        /// <summary>
        /// 一联
        /// </summary>
        一联 = 2,
    }
    /// <summary>
    /// 订单状态
    /// </summary>
    public enum TradeStatus
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 等待买家付款
        /// </summary>
        WaitBuyerPay = 1,
        /// <summary>
        /// 等待卖家发货
        /// </summary>
        WaitSellerSendGoods = 2,
        /// <summary>
        /// 等待买家确认收货
        /// </summary>
        WaitBuyerConfirmGoods = 3,
        /// <summary>
        /// 交易关闭
        /// </summary>
        TradeClosed = 4,
        /// <summary>
        /// 交易完成
        /// </summary>
        TradeFinished = 5,
        /// <summary>
        /// 卖家部分发货
        /// </summary>
        SellerConsignedPart = 6,
        /// <summary>
        /// 货到付款
        /// </summary>
        Cod = 7,

        /// <summary>
        /// 门店
        /// </summary>
        StoreOrder = 99,

        /// <summary>
        /// 货到付款(等待发货,即:货到付款简单物流订单的供卖家查询的这个状态,买家确认签收后转成9(因为:只有物流宝发货后才需要区分这两个状态))
        /// </summary>
        CodWaitShip = 101,

        /// <summary>
        /// 货到付款(物流商收件,即:货到付款简单物流订单的供卖家查询的这个状态)
        /// </summary>
        CodShiped = 102,

        /// <summary>
        /// 货到付款(已揽收,已取消[当买家拒收订单的时候订单会被物流关闭掉 当用户已支付 走原路退款返回 当用户货到付款走线下退款返回])
        /// </summary>
        CodRefuse = 103,

        /// <summary>
        /// 货到付款(已签收,(买家)签收成功,即:货到付款简单物流订单中,物流流转到已签收的状态,并且订单的状态也转成成功(9))
        /// </summary>
        CodBuyerSigned = 104,

        /// <summary>
        /// 货到付款(交易成功)
        /// </summary>
        CodFinished = 105,

        /// <summary>
        /// 货到付款(退款)
        /// </summary>
        CodClosed = 106,

        /// <summary>
        /// 拼团
        /// </summary>
        Collage = 107,

        /// <summary>
        /// 天猫
        /// </summary>
        Tmall = 108,

        /// <summary>
        /// 分阶段付款(订货)
        /// </summary>
        StepPayNo = 109,

        /// <summary>
        /// 分阶段付款(完成)
        /// </summary>
        StepPayAll = 110,

        /// <summary>
        /// 分阶段付款(预售)
        /// </summary>
        StepPayPart = 111,

    }
}

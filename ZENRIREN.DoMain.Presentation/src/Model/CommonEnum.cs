/*
 * Enumerations shared by the presentation layer as command arguments and state markers. Every enum
 * here except JdWareStatusEnum takes implicit values numbered from 0 in declaration order, so
 * inserting or reordering members shifts the number of every member after them. Some members carry
 * System.ComponentModel Description attributes that code using reflection can read, and members
 * without one expose no description.
 */
using System.ComponentModel;

namespace ZENRIREN.DoMain.Presentation.Model
{
    /// <summary>
    /// Argument of FreePrintBasePresenter.DateCheckCommand: OneDay through NinetyDay are 0 to 6,
    /// and Normal is 7.
    /// </summary>
    public enum DateEunm
    {
        OneDay,
        ThreeDay,
        SevenDay,
        FifteenDay,
        ThirtyDay,
        FortyFiveDay,
        NinetyDay,
        Normal
    }

    /// <summary>
    /// Argument of the free-print row operation command; each Description repeats its member's own
    /// name.
    /// </summary>
    public enum OperatorEnum
    {
        [Description("添加")]
        添加,

        [Description("删除")]
        删除
    }

    /// <summary>
    /// Implicit numbering gives, for example, 未付款订单 0 and 交易关闭 19; 所有订单 (16) and 全部订单 (21) are
    /// distinct values, so a comparison against one never matches the other.
    /// </summary>
    public enum TradeStateEnum
    {
        /// <summary>
        /// 未付款
        /// </summary>
        未付款订单,

        /// <summary>
        /// 货到付款订单
        /// </summary>
        货到付款订单,

        /// <summary>
        /// 未打印
        /// </summary>
        未打印,

        /// <summary>
        /// 已打印快递单
        /// </summary>
        已打印快递单,

        /// <summary>
        /// 已打印发货联
        /// </summary>
        已打印发货单,

        /// <summary>
        /// 都已打印
        /// </summary>
        都已打印,

        /// <summary>
        /// 已发货订单
        /// </summary>
        已发货,

        /// <summary>
        /// 未发货订单
        /// </summary>
        未发货,

        /// <summary>
        /// 退款订单
        /// </summary>
        退款订单,

        /// <summary>
        /// 操作失败
        /// </summary>
        操作失败,

        /// <summary>
        /// 未输入面单号
        /// </summary>
        未输入面单号,

        /// <summary>
        /// 已输入面单号
        /// </summary>
        已输入面单号,

        /// <summary>
        /// 待打印订单,只有今天的平台,且付款时间不为空
        /// </summary>
        待打印订单,

        /// <summary>
        /// 交易成功.已发货+已收货+已评价
        /// </summary>
        交易完成,

        /// <summary>
        /// 已删除订单
        /// </summary>
        已删除订单,

        /// <summary>
        /// 历史订单
        /// </summary>
        历史订单,
        /// <summary>
        /// 所有订单
        /// </summary>
        所有订单,
        /// <summary>
        /// 已隔离订单
        /// </summary>
        已隔离订单,

        /// <summary>
        /// 京仓订单
        /// </summary>
        京仓订单,

        /// <summary>
        /// 交易关闭
        /// </summary>
        交易关闭,

        /// <summary>
        /// The only member of this enum with a Description attribute; reading one by reflection
        /// from any other member finds none.
        /// </summary>
        [Description("未知状态")]
        未知状态,

        /// <summary>
        /// 所有订单
        /// </summary>
        全部订单,

        /// <summary>
        /// 自定义的订单可以自定义检索条件,用于custom的对象
        /// </summary>
        自定义,

        /// <summary>
        /// 拼单订单/拼团订单
        /// </summary>
        拼单,

        /// <summary>
        /// 天猫直送
        /// </summary>
        天猫直送,

        /// <summary>
        /// 定金订单
        /// </summary>
        定金订单,

        /// <summary>
        /// 定金订单 定金已付尾款未付
        /// </summary>
        定金已付尾款未付,
        /// <summary>
        /// 定金订单 定金和尾款都付
        /// </summary>
        定金和尾款都付,
        /// <summary>
        /// 定金订单 定金和尾款都未付
        /// </summary>
        定金和尾款都未付


    }

    /// <summary>
    /// Every member carries a Description equal to its own name; values run from 0 for 所有商品 to 6
    /// for 未知.
    /// </summary>
    public enum GoodsStateEnum
    {
        [Description("所有商品")]
        所有商品,
        [Description("上架状态")]
        上架状态,
        [Description("下架状态")]
        下架状态,
        [Description("审核中")]
        审核中,
        [Description("审核未通过")]
        审核未通过,
        [Description("删除状态")]
        删除状态,
        [Description("未知")]
        未知
    }

    /// <summary>
    /// 京东商品状态枚举
    /// </summary>
    public enum JdWareStatusEnum
    {
        /// <summary>
        /// Values are explicit. The first four are powers of two, and each 待审 member is its base
        /// value with 0x200 set, for example 0x208 = 0x200 | 8 = 520, while 0x0404 sets 0x400 on 4
        /// to give 1028. No member is 0, so default(JdWareStatusEnum) has no name, and without a
        /// Flags attribute ToString on an unlisted value returns just the number.
        /// </summary>
        从未上架 = 1,
        自主下架 = 2,
        系统下架 = 4,
        上架 = 8,
        从未上架待审=0x201,
        自主下架待审=0x202,
        系统下架待审=0x204,
        上架待审核=0x208,
        系统下架审核失败=0x0404
    }

    /// <summary>
    /// Argument of FreePrintBasePresenter.DateFilterCommand: DateFilter is 0 and CloseDateFilter is
    /// 1.
    /// </summary>
    public enum CommonEnum
    {
        DateFilter,
        CloseDateFilter
    }

    /// <summary>
    /// Only 刷新错误 (6) carries a Description; 打印状态 is 0.
    /// </summary>
    public enum StateEnum
    {
        打印状态,
        刷新状态,
        空闲,
        完成,
        同步,
        同步最新淘宝地址库,
        [Description("刷新错误")]
        刷新错误
    }

    public enum OperEnum
    {
        导入单号,
        打开文件,
        关闭,

        高级更多,
        导行条,
        清空单号,
        物流轨迹,
        指定明细,
        空打印记录,
        智选物流,
        导入订单号,
        订单拆单,
        发货宝,
        路线查询,
        其他短信,
        物流短信,
        未付款订单催付,
        延长收货时间关怀,
        收货完成关怀,
        其他短信关怀,
        短信日志,
        短信充值,
        查询余额,
        备货单,
        批量解密
    }

    public enum GridStyleEnum
    {
        Order
    }

    public enum LineStyleEnum
    {
        Thickness,
        Horizontal,
        Vertical,
        Style
    }

    /// <summary>
    /// Has the same member names as InvoiceTemplateManagerEnum, but the two are separate types, so
    /// moving a value between them needs an explicit cast.
    /// </summary>
    public enum TemplateManagerEnum
    {
        添加模板,
        编辑模板,
        模板管理
    }

    public enum InvoiceTemplateManagerEnum
    {
        添加模板,
        编辑模板,
        模板管理
    }

    public enum FontStyleEnum
    {
        Bold,
        Italy,
        Left,
        Center,
        Right,
        FontFamily,
        FontSize,
        FontColor
    }

    public enum RuleItemType
    {
        Trade,
        Goods,
        Logistic,
        Othor
    }

    public enum ViewCheckEnum
    {
        订单界面,
        模板界面
    }

    public enum HelperEnum
    {
        帮助,
        安装包,
        菜鸟,
        更新,
        菜鸟组件,
        客服,
        续费,
        添加店铺,
        编辑模板,
        添加模板,
        京东,
        物流轨迹,
        视频,
        导入订单号,
        用户管理,
        日志,
        充值查询,
        淘打活动,
        拼多多组件,
        京东组件,
        抖音组件,
        淘宝,
        JD,
        抖音,
        拼多多,
        阿里巴巴,
        活动,
        QQ,
        复制,
        新手引导,
        QQ群,
        公众号,
        试用福利
    }

    public enum ReportType
    {
        订单订购数据
    }
}

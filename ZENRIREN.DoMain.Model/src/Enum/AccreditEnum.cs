/*
 * Declares independent enumerations used as fixed choice sets across the domain model. None of
 * them depends on another or shares state. Where members have no explicit value they number from 0
 * in declaration order, so inserting or reordering members changes the integer values that get
 * stored or compared.
 */
namespace ZENRIREN.DoMain.Model.Enum
{
    /// <summary>
    /// Members are implicitly 0 through 10 in order. Appending a member keeps existing values, but
    /// inserting one shifts every later value.
    /// </summary>
    public enum MdType
    {
        普通面单,
        电子面单,
        发货单,
        自定义模板,
        京东无界电子面单,
        拼多多电子面单,
        顺丰,
        所有面单,
        菜鸟裹裹,
        抖音电子面单,
        快手电子面单,
    }

    public enum AccessRight
    {
        Public = 0,    //公有
        OnlyFriend = 1, //仅好友可见
        Secret = 2,  //私有
    }

    public enum ActionType
    {
        None,
        Add,
        Edit,
        Delete,
        Initialize,
        View
    }

    public enum FriendType
    {
        Employee = 0,  //员工
        Friend = 1   //好友
    }

    public enum Gender
    {
        Female = 0,
        Male = 1
    }

    public enum OnlineStatus
    {
        OnLine = 0,//在线
        OffLine = 1,//离线
        Leave = 2,//离开
        Hidden = 3,//隐身
        Busy = 4,//忙碌
        UnFree = 5,//免打扰
    }

    public enum AreaType
    {
        江浙沪,
        华东,
        华北,
        华中,
        华南,
        东北,
        西北,
        西南,
        港澳台
    }


    public enum FiliterTypeEnum
    {
        商品关键字, 订单关键字, 高级搜索
    }

    public enum Constellation
    {
        白羊座, 金牛座, 双子座, 巨蟹座, 狮子座, 处女座, 天枰座, 天蝎座, 射手座, 魔蝎座, 水瓶座, 双鱼座
    }

    public enum OperateType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 申请
        /// </summary>
        Apply = 1,
        /// <summary>
        /// 撤销
        /// </summary>
        Revoke = 2
    }
    public enum OperateStatus
    {
        Unknown = 0,
        Enable = 1,
        UnEnable = 2,

    }
    public enum BloodType
    {
        A, B, O, AB
    }

    public enum Animal
    {
        鼠, 牛, 虎, 兔, 龙, 蛇, 马, 羊, 猴, 鸡, 狗, 猪
    }

    /// <summary>
    /// Numbering starts at 1, so default(CouponsEnum), which is 0, matches no named member.
    /// </summary>
    public enum CouponsEnum
    {
        未使用 = 1,
        使用中 = 2,
        已使用 = 3,
        已过期 = 4,

    }

    public enum AssociationType
    {
        顺序联想, 倒序联想,顺丰速运
    }

    public enum LOGOType
    {
        /// <summary>
        /// 顺丰logo
        /// </summary>
        SFLOGO,

        /// <summary>
        /// 圆通logo
        /// </summary>
        YTOLOGO,

        /// <summary>
        /// ZJSLOGO has no summary and takes value 2, after the two commented members.
        /// </summary>
        ZJSLOGO
    }

    public enum FileType
    {
        /// <summary>
        /// Xls is 0 and Csv is 1.
        /// </summary>
        Xls,Csv
    }

    public enum HQSMSType
    {
        /// <summary>
        /// Implicit values run from 0 to 3 in declaration order.
        /// </summary>
        WeiZhi,WenTi,QianShou,LanShou
    }
}

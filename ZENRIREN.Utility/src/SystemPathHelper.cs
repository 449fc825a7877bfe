/*
 * Builds every application file and folder path from RootPath, the folder holding this assembly,
 * so the whole layout moves with the installation. Each property is expression-bodied and
 * recomputes its string on every read. That is why properties can refer to ones declared further
 * down without any initialisation-order concern. Nothing here creates, checks or opens the files
 * or folders; callers receive plain strings and must handle missing ones themselves. Paths nest as
 * RootPath, then data (DataPath) and system (SystemPath). CustomerSetting, ad, media and db sit
 * under data, and templates, invoicetemplates, templatesSettings and invoiceTemplatesSettings sit
 * under data\template.
 */
using System.IO;
using System.Reflection;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// Two styles of path coexist. Some paths are combined from a parent property such as DataPath,
    /// SystemPath or TemplatePath; others join RootPath with a literal containing backslashes, such
    /// as data\images or data\template\temImage. Both styles resolve under the same data folder
    /// today, but changing the folder name in DataPath or TemplatePath would not move the literal
    /// ones, so both places need changing together. Assembly.GetExecutingAssembly returns the
    /// assembly containing this class, so every path follows this library's folder, not necessarily
    /// the executable's.
    /// </summary>
    public static class SystemPathHelper
    {
        #region 系统目录

        /// <summary>
        /// 根目录
        /// </summary>
        public static string RootPath => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// 用户配置目录
        /// </summary>
        public static string FXConfigFile => Path.Combine(RootPath, "user.cfg");

        /// <summary>
        /// 广告媒体目录
        /// </summary>
        public static string AdPath => Path.Combine(DataPath, "ad");

        /// <summary>
        /// 媒体目录
        /// </summary>
        public static string MediaPath => Path.Combine(DataPath, "media");

        /// <summary>
        /// 系统目录
        /// </summary>
        public static string SystemPath => Path.Combine(RootPath, "system");

        /// <summary>
        /// 自动更新程序目录
        /// </summary>
        public static string UpdateVersionApp => Path.Combine(RootPath, "update\\UpdateVersion.exe");

        /// <summary>
        /// 启动程序目录
        /// </summary>
        public static string ReStart => Path.Combine(RootPath, "PP.exe");

        /// <summary>
        /// 恢复数据库程序目录
        /// </summary>
        public static string RestoreDataApp => Path.Combine(RootPath, "RestoreData.exe");

        /// <summary>
        /// 初始化数据库程序目录
        /// </summary>
        public static string InitDbApp => Path.Combine(RootPath, "PP.InitDB.exe");

        /// <summary>
        /// 用户配置文件
        /// </summary>
        public static string ConfigFile => Path.Combine(RootPath, "user.cfg");

        /// <summary>
        /// 下载更新目录
        /// </summary>
        public static string UpdatePath => Path.Combine(RootPath, "update\\download");

        /// <summary>
        /// 商品列设置文件
        /// </summary>
        public static string GoodsColumnSetting => Path.Combine(CustomerSetting, "GoodsColumnSetting.txt");

        /// <summary>
        /// 列设置文件
        /// </summary>
        public static string ColumnSetting => Path.Combine(CustomerSetting, "ColumnSetting.txt");

        /// <summary>
        /// 订单列设置文件
        /// </summary>
        public static string OrdersColumnSetting => Path.Combine(CustomerSetting, "OrdersColumnSetting.txt");

        /// <summary>
        /// 商品手工单列规则目录
        /// </summary>
        public static string GoodsLayOutSystemSetting
            => Path.Combine(SystemPath, "GoodsLayOutSystemSetting.xml");

        /// <summary>
        /// 订单手工单列规则目录
        /// </summary>
        public static string LayOutSystemSetting => Path.Combine(SystemPath, "LayOutSystemSetting.xml");

        /// <summary>
        /// 系统规则序号目录
        /// </summary>
        public static string RuleSystemPath => Path.Combine(SystemPath, "system.rule");

        /// <summary>
        /// 系统规则记录目录
        /// </summary>
        public static string RuleModelExcelSystemPath => Path.Combine(SystemPath, "system.xls");

        /// <summary>
        /// 系统完整规则模型
        /// </summary>
        public static string CompleteSystemModel => Path.Combine(SystemPath, "完整.xml");

        /// <summary>
        /// 系统标准规则模型
        /// </summary>
        public static string StandardSystemModel => Path.Combine(SystemPath, "标准.xml");

        /// <summary>
        /// 系统专业规则模型
        /// </summary>
        public static string ProfessionSystemModel => Path.Combine(SystemPath, "专业.xml");

        /// <summary>
        /// 系统导航图片记录目录
        /// </summary>
        public static string NavigationImagePath => Path.Combine(SystemPath, "淘打操作提示.png");

        /// <summary>
        /// 默认打印项目模板
        /// </summary>
        public static string DefaultJdPrintItemTxt => Path.Combine(SystemPath, "DefaultJdPrintItem.txt");

        /// <summary>
        /// 默认打印项目模板
        /// </summary>
        public static string DefaultPrintItem => Path.Combine(SystemPath, "DefaultPrintItem.xml");

        /// <summary>
        /// 默认打印项目模板
        /// </summary>
        public static string DefaultPddPrintItem => Path.Combine(SystemPath, "DefaultPddPrintItem.xml");

        /// <summary>
        /// 默认打印项目模板
        /// </summary>
        public static string DefaultPrintItemTxt => Path.Combine(SystemPath, "DefaultPrintItem.txt");

        /// <summary>
        /// 手工单列规则目录
        /// </summary>
        public static string LayOutSetting => Path.Combine(CustomerSetting, "LayOutSetting.xml");

        /// <summary>
        /// 手工单列规则目录
        /// </summary>
        public static string GoodsLayOutSetting => Path.Combine(CustomerSetting, "GoodsLayOutSetting.xml");

        /// <summary>
        /// 用户配置目录
        /// </summary>
        public static string CustomerSetting => Path.Combine(DataPath, "CustomerSetting");


        /// <summary>
        /// Settings.ini sits directly in RootPath, beside user.cfg, which FXConfigFile and
        /// ConfigFile both resolve to, rather than under the data or system folders.
        /// </summary>
        public static string Settings => Path.Combine(RootPath, "Settings.ini");

        /// <summary>
        /// 数据目录
        /// </summary>
        public static string DataPath => Path.Combine(RootPath, "data");

        /// <summary>
        /// 数据库目录
        /// </summary>
        public static string MySqlDb => Path.Combine(DataPath, "db");

        /// <summary>
        /// 插件目录
        /// </summary>
        public static string MefPath => Path.Combine(RootPath, "MEF");

        /// <summary>
        /// 图片目录
        /// </summary>
        public static string ImagesPath => Path.Combine(RootPath, "data\\images");

        /// <summary>
        /// 规则模板
        /// </summary>
        public static string RulesTemplatePath => Path.Combine(RootPath, "data\\rulesTemplate");

        /// <summary>
        /// 规则 目录
        /// </summary>
        public static string TradeRulesPath => Path.Combine(RootPath, "data\\rules");

        /// <summary>
        /// 模板目录
        /// </summary>
        public static string TemplatePath => Path.Combine(RootPath, "data\\template");

        /// <summary>
        /// 模板配置文件目录
        /// </summary>
        public static string TemplatesPath => Path.Combine(TemplatePath, "templates");

        /// <summary>
        /// 模板配置文件目录
        /// </summary>
        public static string InvoiceTemplatesPath => Path.Combine(TemplatePath, "invoicetemplates");

        /// <summary>
        /// 模板配置文件目录
        /// </summary>
        public static string TemplatesSettingsSystemPath => Path.Combine(TemplatesSettingsPath, "system.txt");

        /// <summary>
        /// Resolves to system100x180.txt in invoiceTemplatesSettings. The file name lists the two
        /// sizes in the opposite order to the property name, so look for the file by that spelling.
        /// </summary>
        public static string InvoiceTemplatesSettingsSystem180x100Path
            => Path.Combine(InvoiceTemplatesSettingsPath, "system100x180.txt");

        /// <summary>
        /// Resolves to system235x93.txt in the same invoiceTemplatesSettings folder, where the
        /// sizes follow the property name's order; InvoiceTemplatesSettingsSystemPath points to
        /// system.txt in that folder.
        /// </summary>
        public static string InvoiceTemplatesSettingsSystem235x93Path
            => Path.Combine(InvoiceTemplatesSettingsPath, "system235x93.txt");

        /// <summary>
        ///     模板配置文件目录
        /// </summary>
        public static string TemplatesSettingsPath => Path.Combine(TemplatePath, "templatesSettings");

        /// <summary>
        /// 模板配置文件目录
        /// </summary>
        public static string InvoiceTemplatesSettingsSystemPath => Path.Combine(InvoiceTemplatesSettingsPath, "system.txt");

        /// <summary>
        /// 模板配置文件目录
        /// </summary>
        public static string InvoiceTemplatesSettingsPath => Path.Combine(TemplatePath, "invoiceTemplatesSettings");

        /// <summary>
        /// 模板图片目录
        /// </summary>
        public static string TemplateImagePath => Path.Combine(RootPath, "data\\template\\temImage");


     

        /// <summary>
        /// 报表目录
        /// </summary>
        public static string ReportPath => Path.Combine(RootPath, "data\\Report");

        /// <summary>
        /// 商标目录
        /// </summary>
        public static string TemplateLogoPath => Path.Combine(RootPath, "data\\template\\temlogo");

        #endregion
    }
}

/*
 * Builds the program's dependency container in one call: ConfigureDependencies hands
 * ObjectFactory.Initialize a lambda that maps each repository interface to one implementing class
 * and registers each service class as itself. Initialize swaps in a freshly built container, so
 * these mappings exist in ObjectFactory only after this has run, and anything registered there
 * before is dropped.
 */
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Model.Systems;
using ZENRIREN.DoMain.Repository.Customers;
using ZENRIREN.DoMain.Repository.Shop;
using ZENRIREN.DoMain.Repository.Systems;

namespace ZENRIREN.Utility.Config
{
    /// <summary>
    /// 依赖注入配置：the composition root. Joins every repository interface of the model to its
    /// class here, and the services to them, in the container that ObjectFactory holds. Must run
    /// before any service or Template is taken from ObjectFactory.
    /// </summary>
    public static class BootStrapper
    {
        /// <summary>
        /// A second call builds a new container from the same list and replaces the previous one,
        /// rather than adding to it.
        /// </summary>
        public static void ConfigureDependencies()
        {
            // StructureMap runs this lambda while constructing the new Container, before
            // Initialize assigns it, so a registration that throws leaves the previous container
            // in place.
            ObjectFactory.Initialize(x =>
            {
                #region 仓储
                // Each line names the class GetInstance returns for that interface. If an
                // interface were listed twice, StructureMap would make the later Use the default,
                // so order matters only for duplicates; an interface left out cannot be resolved.
                x.For<IAppConfigRepository>().Use<AppConfigRepository>();
                x.For<IAreaFilterHistoryRepository>().Use<AreaFilterHistoryRepository>();
                x.For<IBlackWordsRepository>().Use<BlackWordsRepository>();
                x.For<IRulesRepository>().Use<RulesRepository>();
                x.For<ISMSTemplateInfoRepository>().Use<SMSTemplateInfoRepository>();
                x.For<ISMSentPackageRepository>().Use<SMSentPackageRepository>();
                x.For<ISMSentRepository>().Use<SMSentRepository>();
                x.For<ISMSentTradeRepository>().Use<SMSentTradeRepository>();
                x.For<ISmsSignatureRepository>().Use<SmsSignatureRepository>();
                x.For<ITradeLabelRepository>().Use<TradeLabelRepository>();
                x.For<ITradeRuleRepository>().Use<TradeRuleRepository>();
                x.For<IAddressLibraryRepository>().Use<AddressLibraryRepository>();
                x.For<IDeliveryRecordRepository>().Use<DeliveryRecordRepository>();
                x.For<IDyRegionRepository>().Use<DyRegionRepository>();
                x.For<IFiliterHistoryRepository>().Use<FiliterHistoryRepository>();
                x.For<IGoodsRepository>().Use<GoodsRepository>();
                x.For<IHistoryTradeRepository>().Use<HistoryTradeRepository>();
                x.For<IJdAreasRepository>().Use<JdAreasRepository>();
                x.For<ILogisticsRepository>().Use<LogisticsRepository>();
                x.For<IOrderRepository>().Use<OrderRepository>();
                x.For<IPddRegionRepository>().Use<PddRegionRepository>();
                x.For<IPrintRecordRepository>().Use<PrintRecordRepository>();
                x.For<IProductPosInfoRepository>().Use<ProductPosInfoRepository>();
                x.For<IRegionRepository>().Use<RegionRepository>();
                x.For<IRevokeRecordRepository>().Use<RevokeRecordRepository>();
                x.For<IShopRepository>().Use<ShopRepository>();
                x.For<ITemplateRepository>().Use<TemplateRepository>();
                x.For<ITradeRepository>().Use<TradeRepository>();
                x.For<INoticeMessageRepository>().Use<NoticeMessageRepository>();
                // Only INotificationRepository itself is mapped, not the IRepository and
                // IReadOnlyRepository bases it extends, so callers must ask for this interface to
                // get NotificationRepository.
                x.For<INotificationRepository>().Use<NotificationRepository>();
                #endregion

                #region 服务
                // Services map to their own concrete types with no lifecycle set, so
                // StructureMap's default transient lifecycle applies: each GetInstance call, such
                // as every read of TdlApiServices.Shops, builds a new instance, and any
                // constructor dependencies come from the mappings above.
                x.For<AccountService>().Use<AccountService>();
                x.For<AppConfigService>().Use<AppConfigService>();
                x.For<BlackWordsService>().Use<BlackWordsService>();
                x.For<RulesService>().Use<RulesService>();
                x.For<SMSentService>().Use<SMSentService>();
                x.For<SMSentPackageService>().Use<SMSentPackageService>();
                x.For<SMSentTradeService>().Use<SMSentTradeService>();
                x.For<SmsSignatureService>().Use<SmsSignatureService>();
                x.For<ShopService>().Use<ShopService>();
                x.For<TradeService>().Use<TradeService>();
                x.For<GoodsService>().Use<GoodsService>();
                x.For<TemplateService>().Use<TemplateService>();
                x.For<FiliterHistoryService>().Use<FiliterHistoryService>();
                x.For<RevokeRecordService>().Use<RevokeRecordService>();
                x.For<DeliveryRecordService>().Use<DeliveryRecordService>();
                x.For<PrintRecordService>().Use<PrintRecordService>();
                x.For<RegionService>().Use<RegionService>();
                x.For<PddRegionService>().Use<PddRegionService>();
                x.For<DyRegionService>().Use<DyRegionService>();
                x.For<LogisticsService>().Use<LogisticsService>();
                x.For<JdAreasService>().Use<JdAreasService>();
                x.For<NoticeMessageService>().Use<NoticeMessageService>();
                x.For<NotificationService>().Use<NotificationService>();
                x.For<SystemService>().Use<SystemService>();
                #endregion
            });
        }
    }
}

-- Base schema of ppserver: the 13 tables that the program reads and that no step of UpdateDB
-- creates. They hold the columns the repositories (001) and models (007) read and write, less those
-- that UpdateHelper adds itself; start UpdateDB afterwards to bring the database up to date.
-- Safe to load again (CREATE TABLE IF NOT EXISTS).

-- trade: the layout of HistoryTrade (UpdateHelper.Up501901210) before the columns and indexes that
-- the steps add.
CREATE TABLE IF NOT EXISTS `trade` (
  `TradeId` bigint(20) NOT NULL,
  `ShopId` int(11) NOT NULL,
  `TradeNo` varchar(150) NOT NULL,
  `PayTime` datetime DEFAULT NULL,
  `ComplateTime` datetime DEFAULT NULL,
  `CreatedTime` datetime DEFAULT NULL,
  `BuyerIdent` varchar(50) DEFAULT NULL,
  `BuyerName` varchar(50) DEFAULT NULL,
  `BuyerRemark` varchar(1000) DEFAULT NULL,
  `ReceiverAddress` varchar(500) DEFAULT NULL,
  `ReceiverMobile` varchar(80) DEFAULT NULL,
  `ReceiverName` varchar(50) DEFAULT NULL,
  `ReceiverPhone` varchar(50) DEFAULT NULL,
  `ReceiverZip` varchar(50) DEFAULT NULL,
  `Title` varchar(255) DEFAULT NULL,
  `PayFeeTotal` float DEFAULT NULL,
  `DiscountFee` float DEFAULT NULL,
  `GoodsMoney` float DEFAULT NULL,
  `GoodsAmount` int(11) DEFAULT NULL,
  `ConsignTime` datetime DEFAULT NULL,
  `LastUpdateTime` datetime DEFAULT NULL,
  `State` varchar(100) DEFAULT NULL,
  `TradeType` varchar(50) DEFAULT NULL,
  `OrderNumbers` int(11) DEFAULT NULL,
  `TradeMemo` varchar(255) DEFAULT NULL,
  `DlyBillNo` varchar(255) DEFAULT NULL,
  `TotalPostFee` float DEFAULT NULL,
  `PostFee` float DEFAULT NULL,
  `TransportType` varchar(100) DEFAULT NULL,
  `Logistics` varchar(100) DEFAULT NULL,
  `Memo1` varchar(255) DEFAULT NULL,
  `Memo2` varchar(255) DEFAULT NULL,
  `SellerRemark` varchar(1000) DEFAULT NULL,
  `BuyerRecvRefund` float DEFAULT NULL,
  `SellerRecvRefund` float DEFAULT NULL,
  `TotalCash` float DEFAULT NULL,
  `PayFeePoint` float DEFAULT NULL,
  `ReceiverCity` varchar(50) DEFAULT NULL,
  `ReceiverDistrict` varchar(50) DEFAULT NULL,
  `ReceiverState` varchar(50) DEFAULT NULL,
  `PrintNo` varchar(50) DEFAULT NULL,
  `RefundStatus` int(11) NOT NULL DEFAULT '0',
  `DlyBillStatus` int(11) NOT NULL DEFAULT '0',
  `ShipBillStatus` int(11) NOT NULL DEFAULT '0',
  `IsError` bit(1) NOT NULL DEFAULT b'0',
  `ErrorMessage` varchar(200) NOT NULL DEFAULT '',
  `StateDesc` varchar(200) NOT NULL DEFAULT '',
  `ShipStatus` int(11) NOT NULL DEFAULT '2',
  `TradeTypeDesc` varchar(100) NOT NULL DEFAULT '',
  `GoodsAttr` varchar(300) NOT NULL,
  `GoodsSellCode` varchar(200) NOT NULL DEFAULT '',
  `ShopType` int(11) NOT NULL,
  `IsDelete` bit(1) NOT NULL DEFAULT b'0',
  `TradeStatus` int(11) NOT NULL DEFAULT '0',
  `CpCode` varchar(50) NOT NULL,
  `RouteCode` varchar(50) NOT NULL,
  `ShippingBranchName` varchar(50) NOT NULL,
  `MailnoPosition` varchar(50) NOT NULL,
  `PackageCenterCode` varchar(50) NOT NULL,
  `PackageCenterName` varchar(50) NOT NULL,
  `CodeValue` varchar(50) NOT NULL,
  `CodeTitle` varchar(50) NOT NULL,
  `SVC_COD` varchar(50) NOT NULL,
  `TemplateName` varchar(100) NOT NULL,
  `WuliuId` varchar(50) NOT NULL,
  `BaseState` int(11) NOT NULL,
  `SVCPROMISEDELIVERY` varchar(100) NOT NULL,
  PRIMARY KEY (`TradeId`),
  UNIQUE KEY `tradeNo_shopid_index` (`ShopId`,`TradeNo`) USING BTREE,
  KEY `index_tradeNo_dlyBillNo_buyerIdent` (`TradeNo`,`BuyerIdent`,`DlyBillNo`),
  KEY `tradeno_index` (`TradeNo`) USING BTREE,
  KEY `TradeStatus_index` (`TradeStatus`,`TradeNo`) USING BTREE,
  KEY `TradeStatus_Shop_index` (`ShopId`,`TradeStatus`,`IsDelete`,`ReceiverState`) USING BTREE
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- order: the goods lines of a trade, found by (TradeId, OrderNo).
CREATE TABLE IF NOT EXISTS `order` (
  `OrderId` int(11) NOT NULL AUTO_INCREMENT,
  `TradeId` bigint(20) NOT NULL,
  `OrderNo` varchar(100) NOT NULL,
  `ItemCode` varchar(50) DEFAULT NULL,
  `SellCode` varchar(100) DEFAULT NULL,
  `StockCode` varchar(100) DEFAULT NULL,
  `StockAttr` varchar(255) DEFAULT NULL,
  `ItemName` varchar(255) DEFAULT NULL,
  `GoodsPicUrl` varchar(255) DEFAULT NULL,
  `DealPrice` float DEFAULT NULL,
  `AdjustPrice` float DEFAULT NULL,
  `DiscountFee` float DEFAULT NULL,
  `DealCount` int(11) DEFAULT NULL,
  `RefundState` varchar(50) DEFAULT NULL,
  `RefundStateDesc` varchar(100) DEFAULT NULL,
  `OriginalName` varchar(255) DEFAULT NULL,
  `ItemMeal` varchar(255) DEFAULT NULL,
  `Status` varchar(50) DEFAULT NULL,
  PRIMARY KEY (`OrderId`),
  KEY `tradeId_orderNo_index` (`TradeId`,`OrderNo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- shop: times are Unix seconds (bigint).
CREATE TABLE IF NOT EXISTS `shop` (
  `ShopId` int(11) NOT NULL AUTO_INCREMENT,
  `ShopType` int(11) NOT NULL,
  `ShopIdent` varchar(50) DEFAULT NULL,
  `ShopUrl` varchar(200) DEFAULT NULL,
  `ShopName` varchar(150) DEFAULT NULL,
  `ShopCategory` varchar(100) DEFAULT NULL,
  `IsEnable` bit(1) NOT NULL,
  `OverdueDate` bigint(20) NOT NULL,
  `IsOverdue` bit(1) NOT NULL,
  `ShopIcon` varchar(100) NOT NULL,
  `CreateDate` bigint(20) NOT NULL,
  `LastModifyDate` bigint(20) NOT NULL,
  `LastDownloadTrade` bigint(20) NOT NULL,
  `DeliveryPhone` varchar(50) DEFAULT NULL,
  `DeliveryMobile` varchar(50) DEFAULT NULL,
  `DeliveryState` varchar(50) DEFAULT NULL,
  `DeliveryCity` varchar(50) DEFAULT NULL,
  `DeliveryDistrict` varchar(50) DEFAULT NULL,
  `DeliveryAddress` varchar(300) DEFAULT NULL,
  `ApiLicense` varchar(1000) DEFAULT NULL,
  `SellerId` bigint(20) NOT NULL,
  `SessionId` varchar(50) NOT NULL,
  `DeliveryName` varchar(50) DEFAULT NULL,
  `PrintRemarks` varchar(200) DEFAULT NULL,
  `SessionKey` varchar(300) DEFAULT NULL,
  `Index` int(11) NOT NULL DEFAULT '0',
  PRIMARY KEY (`ShopId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- template: the courier-bill templates; times are Unix seconds (bigint).
CREATE TABLE IF NOT EXISTS `template` (
  `TemplateId` int(11) NOT NULL AUTO_INCREMENT,
  `TemplateName` varchar(100) NOT NULL,
  `IsDelete` bit(1) NOT NULL,
  `Index` int(11) NOT NULL,
  `MdType` int(11) NOT NULL,
  `IsMultiplePrinter` bit(1) NOT NULL,
  `DefaultPrinter` varchar(200) DEFAULT NULL,
  `CreateTime` bigint(20) NOT NULL,
  `LastModifyDate` bigint(20) NOT NULL,
  `CpCodeId` int(11) NOT NULL,
  `SellerId` bigint(20) NOT NULL,
  `ShopId` int(11) NOT NULL,
  `IsMacthSellerRemark` bit(1) NOT NULL,
  `IsMacthBuyerRemark` bit(1) NOT NULL,
  `IsMacthCustomer` bit(1) NOT NULL,
  `MatchText` varchar(200) DEFAULT NULL,
  `CpCode` varchar(50) DEFAULT NULL,
  `IsNew` bit(1) NOT NULL,
  `Width` float NOT NULL,
  `Height` float NOT NULL,
  `IsEnable` bit(1) NOT NULL,
  `IsSystem` bit(1) NOT NULL,
  `TemplateUrl` varchar(200) DEFAULT NULL,
  `IsAutoNewline` bit(1) NOT NULL,
  `ReplaceKey` varchar(500) DEFAULT NULL,
  `IsBuyerRemark` bit(1) NOT NULL,
  `IsDealCount` bit(1) NOT NULL,
  `IsStockAttr` bit(1) NOT NULL,
  `IsSellCode` bit(1) NOT NULL,
  `IsName` bit(1) NOT NULL,
  PRIMARY KEY (`TemplateId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- printrecord: Id is given by the caller; PrintTime is Unix seconds.
CREATE TABLE IF NOT EXISTS `printrecord` (
  `Id` bigint(20) NOT NULL,
  `CpCode` varchar(50) NOT NULL,
  `Corp` varchar(50) NOT NULL,
  `DlyBillNo` varchar(200) NOT NULL,
  `ReceiverAddress` varchar(255) NOT NULL,
  `PrintType` varchar(50) NOT NULL,
  `PrintNo` varchar(255) NOT NULL,
  `TradeNo` varchar(255) NOT NULL,
  `PrintTime` bigint(20) NOT NULL,
  `Printer` varchar(50) NOT NULL,
  `TemplateName` varchar(100) NOT NULL,
  PRIMARY KEY (`Id`),
  KEY `tradeNo_index` (`TradeNo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- traderule: ShopType and FileType are read as int enums.
CREATE TABLE IF NOT EXISTS `traderule` (
  `RuleId` int(11) NOT NULL AUTO_INCREMENT,
  `RuleName` varchar(100) NOT NULL,
  `ShopType` int(11) NOT NULL,
  `Index` int(11) NOT NULL,
  `IsEnable` bit(1) NOT NULL,
  `Remark` varchar(200) DEFAULT NULL,
  `ModifyDate` bigint(20) NOT NULL,
  `CreateDate` bigint(20) NOT NULL,
  `RuleContent` text,
  `ShopId` int(11) NOT NULL,
  `FileType` int(11) NOT NULL,
  PRIMARY KEY (`RuleId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- logistics: couriers, looked up by Code.
CREATE TABLE IF NOT EXISTS `logistics` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `Name` varchar(100) NOT NULL,
  `Code` varchar(50) NOT NULL,
  `RegDlyNo` varchar(500) DEFAULT NULL,
  `IsEnable` bit(1) NOT NULL,
  `IsDzEnable` bit(1) NOT NULL,
  `IsPtEnable` bit(1) NOT NULL,
  PRIMARY KEY (`Id`),
  KEY `code_index` (`Code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- region: the same layout as pddregion and dyregion.
CREATE TABLE IF NOT EXISTS `region` (
  `RegionId` bigint(20) NOT NULL,
  `Type` int(11) DEFAULT NULL,
  `Name` varchar(200) DEFAULT NULL,
  `ParentId` bigint(20) DEFAULT NULL,
  `ZipCode` varchar(30) DEFAULT NULL,
  PRIMARY KEY (`RegionId`),
  KEY `Idx_Region_ParentId` (`ParentId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- printer: the printers of a template.
CREATE TABLE IF NOT EXISTS `printer` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `PrinterName` varchar(200) NOT NULL,
  `IsOffline` bit(1) NOT NULL,
  `Left` double NOT NULL,
  `Top` double NOT NULL,
  `TemplateId` int(11) NOT NULL,
  `IsNew` bit(1) NOT NULL,
  PRIMARY KEY (`Id`),
  KEY `templateId_index` (`TemplateId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- deliveryaddress: the sender address of a template.
CREATE TABLE IF NOT EXISTS `deliveryaddress` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `TemplateId` int(11) NOT NULL,
  `IsDefault` bit(1) NOT NULL,
  `TotalCount` int(11) NOT NULL,
  `UserDlyCount` int(11) NOT NULL,
  `PointCode` varchar(50) DEFAULT NULL,
  `Code` varchar(50) DEFAULT NULL,
  `City` varchar(50) DEFAULT NULL,
  `State` varchar(50) DEFAULT NULL,
  `District` varchar(50) DEFAULT NULL,
  `AddressDetail` varchar(300) DEFAULT NULL,
  `Name` varchar(50) DEFAULT NULL,
  `Phone` varchar(50) DEFAULT NULL,
  `Mobile` varchar(50) DEFAULT NULL,
  PRIMARY KEY (`Id`),
  KEY `templateId_index` (`TemplateId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- areafilterhistory: saved area filters.
CREATE TABLE IF NOT EXISTS `areafilterhistory` (
  `Id` bigint(20) NOT NULL AUTO_INCREMENT,
  `Name` varchar(50) NOT NULL,
  `Filter` varchar(300) NOT NULL,
  `CreateTime` datetime NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- promotionlogs and buyergroup: joined by SMSentRepository.GetByType(5) to find the shop of a
-- promotion SMS (smsent.GroupLogId = promotionlogs.LogId).
CREATE TABLE IF NOT EXISTS `promotionlogs` (
  `LogId` int(11) NOT NULL AUTO_INCREMENT,
  `GroupId` int(11) NOT NULL,
  PRIMARY KEY (`LogId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS `buyergroup` (
  `GroupId` int(11) NOT NULL AUTO_INCREMENT,
  `ShopID` varchar(50) NOT NULL,
  PRIMARY KEY (`GroupId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DORSANEX Assets: the project's own tables (SQL that SQL Server and SQLite both accept).
-- Ids are uniqueidentifier made in C#; Guid.Empty stands for "none"; no foreign keys.

-- == asset master data ==
CREATE TABLE AssetsType (GAssetsTypeID UNIQUEIDENTIFIER PRIMARY KEY, AssetsTypeName NVARCHAR(200), GAssetsMoinID UNIQUEIDENTIFIER, GDepreciationCostMoinID UNIQUEIDENTIFIER, GDepreciationFullMoinID UNIQUEIDENTIFIER);
CREATE TABLE ChattelsAct (GChattelsActID UNIQUEIDENTIFIER PRIMARY KEY, ChattelsActName NVARCHAR(200));
CREATE TABLE ChattelsCreatType (GCreatTypeID UNIQUEIDENTIFIER PRIMARY KEY, CreatTypeName NVARCHAR(200));
CREATE TABLE ChattelsDivision (GDivisionID UNIQUEIDENTIFIER PRIMARY KEY, DivisionName NVARCHAR(200));
CREATE TABLE ChattelsKind (GChattelsKindID UNIQUEIDENTIFIER PRIMARY KEY, ChattelsKindName NVARCHAR(200), GSubDetailId UNIQUEIDENTIFIER);
CREATE TABLE Document (GDocumentID UNIQUEIDENTIFIER PRIMARY KEY, DocumentName NVARCHAR(200));
CREATE TABLE ExitOfOrganization (GExitOfOrganizationID UNIQUEIDENTIFIER PRIMARY KEY, ExitOfOrganizationName NVARCHAR(200));
CREATE TABLE AssetsDivision (GAssetsDivisionID UNIQUEIDENTIFIER PRIMARY KEY, AssetsDivisionName NVARCHAR(200), GSubDetailId UNIQUEIDENTIFIER);
CREATE TABLE AssetsDivisionToKala (GAssetsDivisionToKalaID UNIQUEIDENTIFIER PRIMARY KEY, GKalaID UNIQUEIDENTIFIER, GAssetsDivisionID UNIQUEIDENTIFIER);
CREATE TABLE AssetsBasicRepair (GAssetsBasicRepairID UNIQUEIDENTIFIER PRIMARY KEY, AssetsBasicRepairNo NVARCHAR(50), AssetsBasicRepairLetterNo NVARCHAR(50), DateRegister DATETIME, DateLetter DATETIME,
    GcbID UNIQUEIDENTIFIER, GstID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER, Description NVARCHAR(500), Cost DECIMAL(18,2));
CREATE TABLE ChattelsInfo (GChattelsID UNIQUEIDENTIFIER PRIMARY KEY, ChattelsNo NVARCHAR(20), ChattelsName NVARCHAR(200), PlaqueNo NVARCHAR(20), GReceiptAssetsID UNIQUEIDENTIFIER,
    DemolTypeCode INT, GDivisionID UNIQUEIDENTIFIER, TransferableCode INT, GCreatTypeID UNIQUEIDENTIFIER, Bime DECIMAL(18,2), Description NVARCHAR(500), GarantyDate NVARCHAR(10),
    BarCode NVARCHAR(50), DemolTypeYear INT, BuyPrice DECIMAL(18,2), FixDemolPrice DECIMAL(18,2), MaxPrice DECIMAL(18,2), GKalaID UNIQUEIDENTIFIER, KalaName NVARCHAR(200),
    BuyDate NVARCHAR(10), FixDemolYear NVARCHAR(10), PayPrice DECIMAL(18,2), ChattelsBuyDate NVARCHAR(10), ChattelsSaleDate NVARCHAR(10), ProjectName NVARCHAR(200),
    GProjectId UNIQUEIDENTIFIER, GcbID UNIQUEIDENTIFIER, GstID UNIQUEIDENTIFIER, AssetsStatusCode INT, GChattelsKindID UNIQUEIDENTIFIER, GBranchID UNIQUEIDENTIFIER);
-- read-only lookups, filled by the company's setup
CREATE TABLE ChangePayType (ChangePayTypeCode INT PRIMARY KEY, ChangePayTypeName NVARCHAR(200));
CREATE TABLE ChattelsTransferable (TransferableCode INT PRIMARY KEY, TransferableName NVARCHAR(200));
CREATE TABLE DemolType (DemolTypeCode INT PRIMARY KEY, DemolTypeName NVARCHAR(200));
CREATE TABLE Structures (GstID UNIQUEIDENTIFIER PRIMARY KEY, StructuresName NVARCHAR(200));
CREATE TABLE AssetsOperationType (AssetsOperationTypeCode INT PRIMARY KEY, AssetsOperationTypeName NVARCHAR(200));

-- == asset documents ==
CREATE TABLE AssetsSelling (GAssetsSellingID UNIQUEIDENTIFIER PRIMARY KEY, AssetsSellingNo NVARCHAR(50), AssetsSellingLetterNo NVARCHAR(50), DateRegister DATETIME, DateLetter DATETIME, GcbID UNIQUEIDENTIFIER, GstID UNIQUEIDENTIFIER);
CREATE TABLE AssetsSellingDetail (GAssetsSellingDetailID UNIQUEIDENTIFIER PRIMARY KEY, GAssetsSellingID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER);
CREATE TABLE AssetsSurPlus (GAssetsSurPlusID UNIQUEIDENTIFIER PRIMARY KEY, AssetsSurPlusNo NVARCHAR(50), AssetsSurPlusLetterNo NVARCHAR(50), DateRegister DATETIME, DateLetter DATETIME, GcbID UNIQUEIDENTIFIER, GstID UNIQUEIDENTIFIER);
CREATE TABLE AssetsSurPlusDetail (GAssetsSurPlusDetailID UNIQUEIDENTIFIER PRIMARY KEY, GAssetsSurPlusID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER);
CREATE TABLE AssetsTransfer (GAssetsTransferID UNIQUEIDENTIFIER PRIMARY KEY, AssetsTransferNo NVARCHAR(50), AssetsTransferLetterNo NVARCHAR(50), Date DATETIME, DateLetter DATETIME,
    GcbID UNIQUEIDENTIFIER, GTocbID UNIQUEIDENTIFIER, GstID UNIQUEIDENTIFIER, GTostID UNIQUEIDENTIFIER, TransferStatusCode INT, GSubDetailID5 UNIQUEIDENTIFIER, GSubDetailID6 UNIQUEIDENTIFIER);
CREATE TABLE AssetsTransferDetail (GAssetsTransferDetailID UNIQUEIDENTIFIER PRIMARY KEY, GAssetsTransferID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER, PlaqueNo NVARCHAR(20));
CREATE TABLE AssetsRevaluation (GAssetsRevaluationID UNIQUEIDENTIFIER PRIMARY KEY, AssetsRevaluationNo NVARCHAR(50), AssetsRevaluationLetterNo NVARCHAR(50), DateRegister DATETIME, DateLetter DATETIME, GcbID UNIQUEIDENTIFIER, GstID UNIQUEIDENTIFIER);
CREATE TABLE AssetsRevaluationDetail (GAssetsRevaluationDetailID UNIQUEIDENTIFIER PRIMARY KEY, GAssetsRevaluationID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER, BuyPrice DECIMAL(18,2));
CREATE TABLE AssetsUseSurPlus (GAssetsUseSurPlusID UNIQUEIDENTIFIER PRIMARY KEY, GcbID UNIQUEIDENTIFIER, GBranchId UNIQUEIDENTIFIER);
CREATE TABLE AssetsUseSurPlusDetail (GAssetsUseSurPlusDetailID UNIQUEIDENTIFIER PRIMARY KEY, GAssetsUseSurPlusID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER);
CREATE TABLE ChangePay (GChangePayID UNIQUEIDENTIFIER PRIMARY KEY, ChangePayName NVARCHAR(200), GChattelsID UNIQUEIDENTIFIER, ChangePayTypeCode INT, ChangePayDate NVARCHAR(10),
    ChangePayPrice DECIMAL(18,2), FixDemolYear NVARCHAR(10), FixDemolPrice DECIMAL(18,2), OkNo NVARCHAR(50), OkDate NVARCHAR(10), GOkPers UNIQUEIDENTIFIER, Description NVARCHAR(500));
CREATE TABLE Relation_orderStockItem_ChattelsInfo (GRelation_orderStockItem_ChattelsInfoID UNIQUEIDENTIFIER PRIMARY KEY, GOrderStockItemsID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER);

-- == accounting postings ==

-- == maintenance ==
-- company configuration
CREATE TABLE MaintenanceSetting (GMaintenanceSettingID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER UNIQUE, GRemovedPartInvID UNIQUEIDENTIFIER, GWorkshopInvID UNIQUEIDENTIFIER,
    GRepairedPartInvID UNIQUEIDENTIFIER, GScrapInvID UNIQUEIDENTIFIER, RemovedPartReciveKindCode INT, InstallOrderKindCode INT, RepairConsumeOrderKindCode INT, ScrapOrderKindCode INT, RepairOrderPrefix NVARCHAR(10));
CREATE TABLE MaintenanceStatus (GMaintenanceStatusID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, StatusTypeCode TINYINT, StatusCode INT, StatusTitle NVARCHAR(200), DisplayOrder INT);
CREATE TABLE MaintenanceStatusTransition (GMaintenanceStatusTransitionID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, StatusTypeCode TINYINT, FromStatusCode INT, ToStatusCode INT, OperationCode INT);
CREATE TABLE MaintenanceWorkshop (GMaintenanceWorkshopID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, WorkshopCode NVARCHAR(50), WorkshopName NVARCHAR(200), WorkshopTypeCode TINYINT,
    GSubDetailID UNIQUEIDENTIFIER, DefaultRepairDays INT, DefaultWarrantyDays INT, IsActive BIT);
CREATE TABLE MaintenanceFailureType (GMaintenanceFailureTypeID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, FailureTypeCode NVARCHAR(50), FailureTypeTitle NVARCHAR(200), DisplayOrder INT, IsActive BIT);
CREATE TABLE MaintenanceRepairType (GMaintenanceRepairTypeID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, RepairTypeCode NVARCHAR(50), RepairTypeTitle NVARCHAR(200), RepairCategoryCode TINYINT, DisplayOrder INT, IsActive BIT);
CREATE TABLE MaintenanceKalaSetting (GMaintenanceKalaSettingID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GKalaID UNIQUEIDENTIFIER, MaxRepairCount INT, MaxRepairCost DECIMAL(18,2),
    DefaultWarrantyDays INT, IsActive BIT, UNIQUE (GCompanyID, GKalaID));
CREATE TABLE MaintenanceAssetMachineLink (GMaintenanceAssetMachineLinkID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER, GMachineID UNIQUEIDENTIFIER, IsActive BIT);
-- repair orders and their items (one item = one repair case)
CREATE TABLE MaintenanceRepairOrder (GMaintenanceRepairOrderID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, RepairOrderNo NVARCHAR(20), RepairOrderDate NVARCHAR(10), FinancialYear INT, StatusCode INT,
    GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10), GLastUpdatedBy UNIQUEIDENTIFIER, LastUpdatedDate NVARCHAR(10), UNIQUE (GCompanyID, FinancialYear, RepairOrderNo));
CREATE TABLE MaintenanceRepairOrderItem (GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderID UNIQUEIDENTIFIER, MaintenanceSubjectTypeCode TINYINT,
    GKalaID UNIQUEIDENTIFIER, GKalaSerialID UNIQUEIDENTIFIER, SerialNo NVARCHAR(100), GChattelsID UNIQUEIDENTIFIER, GSourceChattelsID UNIQUEIDENTIFIER, Quantity DECIMAL(18,3), CurrentStatusCode INT, DecisionCode INT,
    GMaintenanceRepairTypeID UNIQUEIDENTIFIER, EstimatedCost DECIMAL(18,2), ActualCost DECIMAL(18,2), WarrantyUntil NVARCHAR(10), FinalDescription NVARCHAR(1000),
    GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10), GLastUpdatedBy UNIQUEIDENTIFIER, LastUpdatedDate NVARCHAR(10), GOkBy UNIQUEIDENTIFIER, OkDate NVARCHAR(10));
-- records of a repair order item
CREATE TABLE MaintenanceRepairAttempt (GMaintenanceRepairAttemptID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER, GMaintenanceWorkshopID UNIQUEIDENTIFIER,
    AttemptNo INT, StatusCode INT, RepairLocationTypeCode TINYINT, SendDate NVARCHAR(10), ExpectedReturnDate NVARCHAR(10), ReturnDate NVARCHAR(10), RepairRequest NVARCHAR(1000), RepairDescription NVARCHAR(1000),
    WorkshopResult NVARCHAR(1000), WarrantyDays INT, WarrantyUntil NVARCHAR(10), EstimatedCost DECIMAL(18,2), ActualCost DECIMAL(18,2),
    GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10), GLastUpdatedBy UNIQUEIDENTIFIER, LastUpdatedDate NVARCHAR(10), GOkBy UNIQUEIDENTIFIER, OkDate NVARCHAR(10));
CREATE TABLE MaintenanceInspection (GMaintenanceInspectionID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER, GMaintenanceRepairAttemptID UNIQUEIDENTIFIER,
    InspectionTypeCode TINYINT, InspectionDate NVARCHAR(10), InspectionResultCode INT, GInspectorUserID UNIQUEIDENTIFIER, Description NVARCHAR(1000), AssetCounter DECIMAL(18,2),
    GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10), GOkBy UNIQUEIDENTIFIER, OkDate NVARCHAR(10));
CREATE TABLE MaintenanceRepairCost (GMaintenanceRepairCostID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER, GMaintenanceRepairAttemptID UNIQUEIDENTIFIER,
    CostDate NVARCHAR(10), CostTypeCode TINYINT, Amount DECIMAL(18,2), InvoiceNo NVARCHAR(50), GSubDetailID UNIQUEIDENTIFIER, IsCapitalExpenditure BIT, Description NVARCHAR(1000),
    GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10));
CREATE TABLE MaintenanceRepairUsedPart (GMaintenanceRepairUsedPartID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER, GMaintenanceRepairAttemptID UNIQUEIDENTIFIER,
    GKalaID UNIQUEIDENTIFIER, GKalaSerialID UNIQUEIDENTIFIER, SerialNo NVARCHAR(100), Quantity DECIMAL(18,3), UnitPrice DECIMAL(18,2), SourceTypeCode TINYINT, GOrderStockID UNIQUEIDENTIFIER,
    GOrderStockItemID UNIQUEIDENTIFIER, Description NVARCHAR(1000), GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10));
CREATE TABLE MaintenanceStockLink (GMaintenanceStockLinkID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderID UNIQUEIDENTIFIER, GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER,
    GMaintenanceRepairAttemptID UNIQUEIDENTIFIER, StockOperationTypeCode TINYINT, GReceiptStockID UNIQUEIDENTIFIER, GReceiptStockItemID UNIQUEIDENTIFIER, GTransferID UNIQUEIDENTIFIER,
    GOrderStockID UNIQUEIDENTIFIER, GOrderStockItemID UNIQUEIDENTIFIER, Description NVARCHAR(1000), GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10), GOkBy UNIQUEIDENTIFIER, OkDate NVARCHAR(10));
CREATE TABLE MaintenanceAssetOperationLink (GMaintenanceAssetOperationLinkID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderID UNIQUEIDENTIFIER,
    GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER, GMaintenanceRepairAttemptID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER, AssetOperationTypeCode TINYINT, GAssetOperationID UNIQUEIDENTIFIER,
    Description NVARCHAR(1000), GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10), GOkBy UNIQUEIDENTIFIER, OkDate NVARCHAR(10));
CREATE TABLE MaintenanceStatusHistory (GMaintenanceStatusHistoryID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderID UNIQUEIDENTIFIER, GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER,
    GMaintenanceRepairAttemptID UNIQUEIDENTIFIER, StatusTypeCode TINYINT, OldStatusCode INT, NewStatusCode INT, OperationCode INT, OperationDateTime DATETIME, GUserID UNIQUEIDENTIFIER,
    Description NVARCHAR(1000), GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10));
CREATE TABLE MaintenanceAttachment (GMaintenanceAttachmentID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GMaintenanceRepairOrderID UNIQUEIDENTIFIER, GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER,
    GMaintenanceRepairAttemptID UNIQUEIDENTIFIER, FileName NVARCHAR(260), FilePath NVARCHAR(1000));
CREATE TABLE MaintenanceAssetPartInstallation (GMaintenanceAssetPartInstallationID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GChattelsID UNIQUEIDENTIFIER, GKalaID UNIQUEIDENTIFIER,
    GKalaSerialID UNIQUEIDENTIFIER, SerialNo NVARCHAR(100), InstallDate NVARCHAR(10), InstallAssetCounter DECIMAL(18,2), GInstallOrderStockID UNIQUEIDENTIFIER, GInstallOrderStockItemID UNIQUEIDENTIFIER,
    RemoveDate NVARCHAR(10), RemoveAssetCounter DECIMAL(18,2), GRemoveReceiptStockID UNIQUEIDENTIFIER, GRemoveReceiptStockItemID UNIQUEIDENTIFIER, GMaintenanceRepairOrderItemID UNIQUEIDENTIFIER, IsCurrent BIT,
    Description NVARCHAR(1000), GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10), GLastUpdatedBy UNIQUEIDENTIFIER, LastUpdatedDate NVARCHAR(10), GOkBy UNIQUEIDENTIFIER, OkDate NVARCHAR(10));

-- == maintenance workflow ==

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

-- == accounting postings ==

-- == maintenance ==

-- == maintenance workflow ==

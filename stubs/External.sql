-- Stand-in tables of the outside systems the project reads and writes (accounting, buy-and-sale, inventory).

-- == accounting and buy-and-sale ==
-- accounting: vouchers (sanad), their rows, cost centres and projects with their detail accounts
CREATE TABLE Sanad (GSanadID UNIQUEIDENTIFIER PRIMARY KEY, FinancialYear INT, SanadNo NVARCHAR(20), SanadMosalsal INT, SanadDate NVARCHAR(10), SanadTime NVARCHAR(5),
    SanadDesc NVARCHAR(500), SanadNote1 NVARCHAR(200), SanadNote2 NVARCHAR(200), SanadNote3 NVARCHAR(200), GOperID UNIQUEIDENTIFIER, OperKind INT, OperKindName NVARCHAR(100),
    Status NVARCHAR(10), Count INT, CreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10), LastUpdatedBy UNIQUEIDENTIFIER, LastUpdatedDate NVARCHAR(10),
    OkBy UNIQUEIDENTIFIER, OkDate NVARCHAR(10));
CREATE TABLE Sanadrad (GSanadradID UNIQUEIDENTIFIER PRIMARY KEY, GSanadID UNIQUEIDENTIFIER, RowNo INT, GAccID UNIQUEIDENTIFIER, AccCode NVARCHAR(50), AccKind INT,
    GSubDetailID UNIQUEIDENTIFIER, GSubDetailID5 UNIQUEIDENTIFIER, GSubDetailID6 UNIQUEIDENTIFIER, Debit DECIMAL(18,2), Credit DECIMAL(18,2), Description NVARCHAR(500));
CREATE TABLE CenterProject (GID UNIQUEIDENTIFIER PRIMARY KEY, CenterProjectName NVARCHAR(200), GSubDetailID UNIQUEIDENTIFIER);
-- buy-and-sale: branches with their detail accounts
CREATE TABLE Branches (GBranchId UNIQUEIDENTIFIER PRIMARY KEY, BranchName NVARCHAR(200), GSubDetailID UNIQUEIDENTIFIER);

-- == inventory ==
-- the inventory system's masters the maintenance lookups read
CREATE TABLE Inventory (GInvID UNIQUEIDENTIFIER PRIMARY KEY, InvCode NVARCHAR(20), InvName NVARCHAR(200));
CREATE TABLE Kala (GKalaID UNIQUEIDENTIFIER PRIMARY KEY, KalaCode NVARCHAR(50), KalaName NVARCHAR(200), SerialForce BIT);
CREATE TABLE KalaSerial (GKalaSerialID UNIQUEIDENTIFIER PRIMARY KEY, GKalaID UNIQUEIDENTIFIER, SerialNo NVARCHAR(100));
CREATE TABLE ReciveKind (ReciveKindCode INT PRIMARY KEY, ReciveKindName NVARCHAR(200));
CREATE TABLE OrderKind (OrderKindCode INT PRIMARY KEY, OrderKindName NVARCHAR(200));
CREATE TABLE Machine (GMachineID UNIQUEIDENTIFIER PRIMARY KEY, MachineCode NVARCHAR(50), MachineName NVARCHAR(200));

-- == inventory documents (receipts, transfers, order-stock issues) ==
CREATE TABLE ReceiptStock (GReceiptStockID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, GInvID UNIQUEIDENTIFIER, ReciveKindCode INT, ReceiptStockNo NVARCHAR(10),
    ReceiptStockDate NVARCHAR(10), FinancialYear INT, Description NVARCHAR(500), GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10));
CREATE TABLE ReceiptStockItems (GReceiptStockItemsID UNIQUEIDENTIFIER PRIMARY KEY, GReceiptStockID UNIQUEIDENTIFIER, GKalaID UNIQUEIDENTIFIER, GKalaSerialID UNIQUEIDENTIFIER,
    Quantity DECIMAL(18,3), UnitPrice DECIMAL(18,2));
CREATE TABLE TransferStock (GTransferID UNIQUEIDENTIFIER PRIMARY KEY, GCompanyID UNIQUEIDENTIFIER, TransferNo NVARCHAR(10), TransferDate NVARCHAR(10), FinancialYear INT,
    GFromInvID UNIQUEIDENTIFIER, GToInvID UNIQUEIDENTIFIER, Description NVARCHAR(500), GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10));
CREATE TABLE TransferStockItems (GTransferStockItemsID UNIQUEIDENTIFIER PRIMARY KEY, GTransferID UNIQUEIDENTIFIER, GKalaID UNIQUEIDENTIFIER, GKalaSerialID UNIQUEIDENTIFIER,
    Quantity DECIMAL(18,3));
CREATE TABLE OrderStock (GOrderStockID UNIQUEIDENTIFIER PRIMARY KEY, GInvID UNIQUEIDENTIFIER, OrderKindCode INT, OrderStockNo NVARCHAR(10), OrderStockDate NVARCHAR(10),
    FinancialYear INT, Description NVARCHAR(500), GCreatedBy UNIQUEIDENTIFIER, CreatedDate NVARCHAR(10));
CREATE TABLE OrderStockItems (GOrderStockItemsID UNIQUEIDENTIFIER PRIMARY KEY, GOrderStockID UNIQUEIDENTIFIER, GKalaID UNIQUEIDENTIFIER, GKalaSerialID UNIQUEIDENTIFIER,
    Quantity DECIMAL(18,3), UnitPrice DECIMAL(18,2));
-- the users' rights on inventories (the issue lookups of the maintenance operations read them)
CREATE TABLE UserInventory (GUserID UNIQUEIDENTIFIER, GInvID UNIQUEIDENTIFIER, PRIMARY KEY (GUserID, GInvID));

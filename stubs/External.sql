-- Stand-in tables of the outside systems the project reads and writes (accounting, buy-and-sale, inventory).

-- == accounting and buy-and-sale ==

-- == inventory ==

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

-- Stand-in tables of the outside systems the project reads and writes (accounting, buy-and-sale, inventory).

-- == accounting and buy-and-sale ==

-- == inventory ==
-- the inventory system's masters the maintenance lookups read
CREATE TABLE Inventory (GInvID UNIQUEIDENTIFIER PRIMARY KEY, InvCode NVARCHAR(20), InvName NVARCHAR(200));
CREATE TABLE Kala (GKalaID UNIQUEIDENTIFIER PRIMARY KEY, KalaCode NVARCHAR(50), KalaName NVARCHAR(200), SerialForce BIT);
CREATE TABLE KalaSerial (GKalaSerialID UNIQUEIDENTIFIER PRIMARY KEY, GKalaID UNIQUEIDENTIFIER, SerialNo NVARCHAR(100));
CREATE TABLE ReciveKind (ReciveKindCode INT PRIMARY KEY, ReciveKindName NVARCHAR(200));
CREATE TABLE OrderKind (OrderKindCode INT PRIMARY KEY, OrderKindName NVARCHAR(200));
CREATE TABLE Machine (GMachineID UNIQUEIDENTIFIER PRIMARY KEY, MachineCode NVARCHAR(50), MachineName NVARCHAR(200));

-- == inventory documents (receipts, transfers, order-stock issues) ==

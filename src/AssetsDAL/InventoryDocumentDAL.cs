/*
 * Writes one-line inventory documents: a TransferStock header with one TransferStockItems row, or
 * an OrderStock header with one OrderStockItems row. It also works out stock balances and next
 * document numbers. Balance wraps the Movements query, which turns every receipt, transfer and
 * issue line into a signed quantity against one inventory, so a caller's filter can sum them.
 * NextNo and Exists support the OrderStock numbering, and the document writers take the caller's
 * connection and transaction so a header and its line are written together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DORSANEX.CommonLibrary;

namespace DORSANEX.AssetsDAL
{
    /// <summary>
    /// The inventory system's transfer and order-stock (issue) documents the maintenance operations write,
    /// their numbering, and the stock balances read from all receipt, transfer and issue rows.
    /// </summary>
    internal static class InventoryDocumentDAL
    {
        /// <summary>Every stock movement: receipts and transfers in count plus, transfers out and issues minus.</summary>
        internal const string Movements =
            "SELECT h.GInvID, d.GKalaID, d.GKalaSerialID, d.Quantity, h.FinancialYear FROM ReceiptStock h JOIN ReceiptStockItems d ON d.GReceiptStockID = h.GReceiptStockID"
            + " UNION ALL SELECT h.GToInvID, d.GKalaID, d.GKalaSerialID, d.Quantity, h.FinancialYear FROM TransferStock h JOIN TransferStockItems d ON d.GTransferID = h.GTransferID"
            + " UNION ALL SELECT h.GFromInvID, d.GKalaID, d.GKalaSerialID, -d.Quantity, h.FinancialYear FROM TransferStock h JOIN TransferStockItems d ON d.GTransferID = h.GTransferID"
            + " UNION ALL SELECT h.GInvID, d.GKalaID, d.GKalaSerialID, -d.Quantity, h.FinancialYear FROM OrderStock h JOIN OrderStockItems d ON d.GOrderStockID = h.GOrderStockID";

        /// <summary>Net quantity of the movements m that match the filter (e.g. "m.GKalaSerialID = @GKalaSerialID").</summary>
        public static decimal Balance(string filter, object args, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The filter sees the union's columns under the first branch's names, so a transfer's
            // destination is also filtered as m.GInvID. For example, a receipt of 10 into A, a
            // transfer of 3 from A to B and an issue of 2 from A give A a balance of 5 and B a
            // balance of 3. When no rows match, COALESCE returns 0.
            return Convert.ToDecimal(SqlHelper.Scalar("SELECT COALESCE(SUM(m.Quantity), 0) FROM (" + Movements + ") m WHERE " + filter, args, sqlcon, sqlTran));
        }

        /// <summary>The highest number the query returns, plus one ("1" when there is none).</summary>
        public static string NextNo(string sql, object args, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Starting at 0 means an empty result gives "1".
            long max = 0;
            // Only the first column of each row is read. Values that do not parse as long are
            // skipped, including text, empty strings and NULL (which Convert.ToString turns into
            // an empty string). Values not above the running maximum, including negatives, are
            // skipped as well.
            foreach (DataRow row in SqlHelper.Table(sql, args, sqlcon, sqlTran).Rows)
                if (long.TryParse(Convert.ToString(row[0]), out long no) && no > max)
                    max = no;
            // Leading zeros are lost: rows "0012" and "9" give a maximum of 12 and return "13".
            return (max + 1).ToString();
        }

        public static bool Exists(string sql, object args, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The query must return a number as its first value; any value above zero counts as
            // present.
            return Convert.ToInt32(SqlHelper.Scalar(sql, args, sqlcon, sqlTran)) > 0;
        }

        public static string NextOrderStockNo(int FinancialYear)
        {
            // Numbers restart for each FinancialYear. No connection or transaction is passed here,
            // so the read happens outside the caller's transaction; OrderStockNoExists takes the
            // caller's connection for a check inside it.
            return NextNo("SELECT OrderStockNo FROM OrderStock WHERE FinancialYear = @FinancialYear", new { FinancialYear });
        }

        public static bool OrderStockNoExists(int FinancialYear, string OrderStockNo, SqlConnection sqlcon, SqlTransaction sqlTran)
        {
            // The number is compared as the string given, so "013" and "13" count as different
            // numbers here, even though NextNo treats them as the same.
            return Exists("SELECT COUNT(*) FROM OrderStock WHERE FinancialYear = @FinancialYear AND OrderStockNo = @OrderStockNo", new { FinancialYear, OrderStockNo }, sqlcon, sqlTran);
        }

        /// <summary>Quantity of the repair subject, for the documents that move it.</summary>
        public static decimal ItemQuantity(Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon, SqlTransaction sqlTran)
        {
            // Reads the MaintenanceRepairOrderItem row inside the caller's transaction and keeps
            // only its Quantity.
            return MaintenanceRepairOrderItemDAL.Select(GMaintenanceRepairOrderItemID, sqlcon, sqlTran).Quantity;
        }

        /// <summary>An inter-warehouse transfer of one line; returns its id.</summary>
        public static Guid Transfer(Guid GCompanyID, string TransferNo, string TransferDate, int FinancialYear, Guid GFromInvID, Guid GToInvID, string Description,
            Guid GKalaID, Guid GKalaSerialID, decimal Quantity, Guid GUserID, SqlConnection sqlcon, SqlTransaction sqlTran)
        {
            // Both keys are made here; the line's key is new on each call and is not returned.
            Guid GTransferID = Guid.NewGuid();
            // GUserID is written to GCreatedBy, and CreatedDate comes from AHelper.ToShamsi of the
            // current local time, not from the TransferDate passed in.
            SqlHelper.Execute("INSERT INTO TransferStock (GTransferID, GCompanyID, TransferNo, TransferDate, FinancialYear, GFromInvID, GToInvID, Description, GCreatedBy, CreatedDate)"
                + " VALUES (@GTransferID, @GCompanyID, @TransferNo, @TransferDate, @FinancialYear, @GFromInvID, @GToInvID, @Description, @GUserID, @CreatedDate)",
                new { GTransferID, GCompanyID, TransferNo, TransferDate, FinancialYear, GFromInvID, GToInvID, Description, GUserID, CreatedDate = AHelper.ToShamsi(DateTime.Now) }, sqlcon, sqlTran);
            // In Movements this line counts as a plus for GToInvID and a minus for GFromInvID, so
            // the transfer adds up to zero across all inventories.
            SqlHelper.Execute("INSERT INTO TransferStockItems (GTransferStockItemsID, GTransferID, GKalaID, GKalaSerialID, Quantity) VALUES (@GTransferStockItemsID, @GTransferID, @GKalaID, @GKalaSerialID, @Quantity)",
                new { GTransferStockItemsID = Guid.NewGuid(), GTransferID, GKalaID, GKalaSerialID, Quantity }, sqlcon, sqlTran);
            return GTransferID;
        }

        /// <summary>An order-stock issue of one line out of an inventory; returns the header id and gives the line id.</summary>
        public static Guid Order(Guid GInvID, int OrderKindCode, string OrderStockNo, string OrderStockDate, int FinancialYear, string Description,
            Guid GKalaID, Guid GKalaSerialID, decimal Quantity, decimal UnitPrice, Guid GUserID, out Guid GOrderStockItemsID, SqlConnection sqlcon, SqlTransaction sqlTran)
        {
            Guid GOrderStockID = Guid.NewGuid();
            // The line id goes back through the out parameter, which is set before any insert
            // runs.
            GOrderStockItemsID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO OrderStock (GOrderStockID, GInvID, OrderKindCode, OrderStockNo, OrderStockDate, FinancialYear, Description, GCreatedBy, CreatedDate)"
                + " VALUES (@GOrderStockID, @GInvID, @OrderKindCode, @OrderStockNo, @OrderStockDate, @FinancialYear, @Description, @GUserID, @CreatedDate)",
                new { GOrderStockID, GInvID, OrderKindCode, OrderStockNo, OrderStockDate, FinancialYear, Description, GUserID, CreatedDate = AHelper.ToShamsi(DateTime.Now) }, sqlcon, sqlTran);
            // UnitPrice is stored only on the line; Movements subtracts Quantity from GInvID and
            // ignores the price.
            SqlHelper.Execute("INSERT INTO OrderStockItems (GOrderStockItemsID, GOrderStockID, GKalaID, GKalaSerialID, Quantity, UnitPrice) VALUES (@GOrderStockItemsID, @GOrderStockID, @GKalaID, @GKalaSerialID, @Quantity, @UnitPrice)",
                new { GOrderStockItemsID, GOrderStockID, GKalaID, GKalaSerialID, Quantity, UnitPrice }, sqlcon, sqlTran);
            return GOrderStockID;
        }
    }
}

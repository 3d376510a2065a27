/*
 * Supports taking a part off its asset into stock. It lists repair order items at status 20 with
 * subject type 1, numbers and checks receipt documents per company and financial year, reads a
 * serial's balance, and writes a receipt header with its single line. CreateRemovedPartReceipt
 * reads the company, inventory, receive kind, receipt number, date, kala and serial from the
 * request. When a transaction is given, it also relies on that transaction to commit or roll back
 * its two inserts together.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;
using DORSANEX.CommonLibrary;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Removal of a part from its asset: the receipt of the removed part into the quarantine inventory.</summary>
    public static class MaintenanceStockOperationDAL
    {
        public static List<MaintenancePartRemovalModel> SelectWaitingForRemoval(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The condition uses the i and o aliases that ItemRows defines for the item and its
            // order.
            return SqlHelper.Query<MaintenancePartRemovalModel>(MaintenanceWorkshopDispatchDAL.ItemRows + " WHERE i.GCompanyID = @GCompanyID AND i.MaintenanceSubjectTypeCode = 1 AND i.CurrentStatusCode = 20 ORDER BY o.RepairOrderNo",
                new { GCompanyID }, sqlcon, sqlTran);
        }

        public static string GetNextReceiptStockNo(Guid GCompanyID, int FinancialYear, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only the receipt numbers of this company and year are handed to NextNo, so numbering
            // is kept separately for each company and year.
            return InventoryDocumentDAL.NextNo("SELECT ReceiptStockNo FROM ReceiptStock WHERE GCompanyID = @GCompanyID AND FinancialYear = @FinancialYear", new { GCompanyID, FinancialYear }, sqlcon, sqlTran);
        }

        public static bool ReceiptStockNoExists(Guid GCompanyID, int FinancialYear, string ReceiptStockNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return InventoryDocumentDAL.Exists("SELECT COUNT(*) FROM ReceiptStock WHERE GCompanyID = @GCompanyID AND FinancialYear = @FinancialYear AND ReceiptStockNo = @ReceiptStockNo",
                new { GCompanyID, FinancialYear, ReceiptStockNo }, sqlcon, sqlTran);
        }

        /// <summary>Net quantity of the serial on hand over all inventories.</summary>
        public static decimal GetSerialStockBalance(Guid GKalaSerialID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The filter is passed as an SQL fragment written against the alias m and has no
            // inventory or company condition, so the balance covers every inventory.
            return InventoryDocumentDAL.Balance("m.GKalaSerialID = @GKalaSerialID", new { GKalaSerialID }, sqlcon, sqlTran);
        }

        /// <summary>Receipt of the removed part into request.GRemovedPartInvID; sets request.GReceiptStockID and GReceiptStockItemID.</summary>
        public static void CreateRemovedPartReceipt(MaintenancePartRemovalModel request, int FinancialYear, Guid GUserID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Both ids are created here, before any insert, so the line can point at its header
            // and the caller gets both back on the request.
            request.GReceiptStockID = Guid.NewGuid();
            request.GReceiptStockItemID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO ReceiptStock (GReceiptStockID, GCompanyID, GInvID, ReciveKindCode, ReceiptStockNo, ReceiptStockDate, FinancialYear, Description, GCreatedBy, CreatedDate)"
                + " VALUES (@GReceiptStockID, @GCompanyID, @GRemovedPartInvID, @RemovedPartReciveKindCode, @ReceiptStockNo, @RemovalDate, @FinancialYear, @Description, @GUserID, @CreatedDate)",
                new { request.GReceiptStockID, request.GCompanyID, request.GRemovedPartInvID, request.RemovedPartReciveKindCode, request.ReceiptStockNo, request.RemovalDate, FinancialYear,
                    Description = "قطعه بازشده از دارایی برای تعمیر", GUserID, CreatedDate = AHelper.ToShamsi(DateTime.Now) }, sqlcon, sqlTran);
            // The quantity is read from the repair order item rather than from the request, and
            // the unit price is written as 0.
            SqlHelper.Execute("INSERT INTO ReceiptStockItems (GReceiptStockItemsID, GReceiptStockID, GKalaID, GKalaSerialID, Quantity, UnitPrice) VALUES (@GReceiptStockItemID, @GReceiptStockID, @GKalaID, @GKalaSerialID, @Quantity, 0)",
                new { request.GReceiptStockItemID, request.GReceiptStockID, request.GKalaID, request.GKalaSerialID, Quantity = InventoryDocumentDAL.ItemQuantity(request.GMaintenanceRepairOrderItemID, sqlcon, sqlTran) },
                sqlcon, sqlTran);
        }
    }
}

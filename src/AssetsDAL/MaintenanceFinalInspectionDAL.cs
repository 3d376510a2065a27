/*
 * Supports final inspection: it lists the repair order items waiting for it, row-locks an item and
 * its attempt, and books the stock transfer when a repair is approved. The item columns, the FROM
 * clause and the item lock come from MaintenanceWorkshopDispatchDAL; the transfer and the quantity
 * come from InventoryDocumentDAL. All of them take the caller's connection and transaction, so
 * with one transaction the locks are held while the transfer is written.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Final inspection of a repair received back: approval moves a part to the repaired-parts inventory.</summary>
    public static class MaintenanceFinalInspectionDAL
    {
        /// <summary>Items waiting for final inspection with their received attempt.</summary>
        public static List<MaintenanceFinalInspectionModel> SelectWaiting(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Joins each item in status 90 to its attempts in status 90, so an item with two such
            // attempts comes back twice, once per attempt. The aliases i and o come from ItemFrom.
            return SqlHelper.Query<MaintenanceFinalInspectionModel>(MaintenanceWorkshopDispatchDAL.ItemColumns + ", a.GMaintenanceRepairAttemptID" + MaintenanceWorkshopDispatchDAL.ItemFrom
                + " JOIN MaintenanceRepairAttempt a ON a.GMaintenanceRepairOrderItemID = i.GMaintenanceRepairOrderItemID AND a.StatusCode = 90"
                + " WHERE i.GCompanyID = @GCompanyID AND i.CurrentStatusCode = 90 ORDER BY o.RepairOrderNo", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static MaintenanceRepairOrderItemModel LockItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return MaintenanceWorkshopDispatchDAL.SelectItemForUpdate(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }

        /// <summary>The attempt of the company under its row lock, or null.</summary>
        public static MaintenanceRepairAttemptModel LockAttempt(Guid GCompanyID, Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Writing a column to its own value changes nothing but takes an exclusive lock on the
            // row for the rest of the transaction, so a second caller waits here. The lock is
            // taken before the company check below.
            SqlHelper.Execute("UPDATE MaintenanceRepairAttempt SET StatusCode = StatusCode WHERE GMaintenanceRepairAttemptID = @GMaintenanceRepairAttemptID", new { GMaintenanceRepairAttemptID }, sqlcon, sqlTran);
            MaintenanceRepairAttemptModel attempt = MaintenanceRepairAttemptDAL.Select(GMaintenanceRepairAttemptID, sqlcon, sqlTran);
            // An attempt of another company is reported as null, the same as a missing one.
            return attempt != null && attempt.GCompanyID == GCompanyID ? attempt : null;
        }

        /// <summary>Transfer of the approved part from quarantine to the repaired-parts inventory; sets request.GApprovedTransferID.</summary>
        public static void CreateApprovedPartTransfer(MaintenanceFinalInspectionModel request, int FinancialYear, Guid GUserID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Moves the item's quantity, as read by ItemQuantity, from GRemovedPartInvID to
            // GRepairedPartInvID under request.TransferNo and the inspection date, with a fixed
            // description.
            request.GApprovedTransferID = InventoryDocumentDAL.Transfer(request.GCompanyID, request.TransferNo, request.InspectionDate, FinancialYear, request.GRemovedPartInvID, request.GRepairedPartInvID,
                "تأیید تعمیر در کنترل نهایی", request.GKalaID, request.GKalaSerialID,
                InventoryDocumentDAL.ItemQuantity(request.GMaintenanceRepairOrderItemID, sqlcon, sqlTran), GUserID, sqlcon, sqlTran);
        }
    }
}

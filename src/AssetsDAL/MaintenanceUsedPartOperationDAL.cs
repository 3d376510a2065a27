/*
 * Handles parts used in a repair at the workshop. It lists items with their open attempt, offers
 * the user's inventories and a kala's serials with balances, and prices a kala by the weighted
 * average of its receipts. It then locks and checks the item and attempt, issues the part from
 * stock and rewrites the item's actual cost. LockAndValidateContext must run before
 * CreateConsumptionIssue, because it fills the KalaName used in the issue description.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Parts and materials used in a repair: their issue from stock and the item's actual cost.</summary>
    public static class MaintenanceUsedPartOperationDAL
    {
        /// <summary>Items at the workshop with their open attempt.</summary>
        public static List<MaintenanceUsedPartOperationModel> SelectActiveContexts(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The attempt id is spliced in between the shared column list and the FROM clause. The
            // inner join drops items with no attempt at status 70, and an item with two such
            // attempts would appear twice.
            return SqlHelper.Query<MaintenanceUsedPartOperationModel>(MaintenanceWorkshopDispatchDAL.ItemColumns + ", a.GMaintenanceRepairAttemptID" + MaintenanceWorkshopDispatchDAL.ItemFrom
                + " JOIN MaintenanceRepairAttempt a ON a.GMaintenanceRepairOrderItemID = i.GMaintenanceRepairOrderItemID AND a.StatusCode = 70"
                + " WHERE i.GCompanyID = @GCompanyID AND i.CurrentStatusCode = 70 ORDER BY o.RepairOrderNo", new { GCompanyID }, sqlcon, sqlTran);
        }

        /// <summary>The inventories the user has rights on.</summary>
        public static List<MaintenanceInventoryLookupModel> SelectAllowedInventories(Guid GUserID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceInventoryLookupModel>("SELECT v.GInvID, v.InvCode, v.InvName FROM Inventory v JOIN UserInventory u ON u.GInvID = v.GInvID WHERE u.GUserID = @GUserID ORDER BY v.InvCode",
                new { GUserID }, sqlcon, sqlTran);
        }

        /// <summary>The kala's serials with their balance in the inventory up to the year; only those in stock when requireStock.</summary>
        public static List<MaintenanceUsedPartSerialLookupModel> SelectSerials(Guid GCompanyID, int FinancialYear, Guid GInvID, Guid GKalaID, bool requireStock, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The inventory and year conditions sit in the join's ON clause rather than in WHERE,
            // so serials with no matching movement stay in the result and COALESCE gives them a
            // Balance of 0.
            List<MaintenanceUsedPartSerialLookupModel> serials = SqlHelper.Query<MaintenanceUsedPartSerialLookupModel>("SELECT s.GKalaSerialID, s.GKalaID, s.SerialNo, COALESCE(SUM(m.Quantity), 0) AS Balance"
                + " FROM KalaSerial s LEFT JOIN (" + InventoryDocumentDAL.Movements + ") m ON m.GKalaSerialID = s.GKalaSerialID AND m.GInvID = @GInvID AND m.FinancialYear <= @FinancialYear"
                + " WHERE s.GKalaID = @GKalaID GROUP BY s.GKalaSerialID, s.GKalaID, s.SerialNo ORDER BY s.SerialNo", new { GInvID, GKalaID, FinancialYear }, sqlcon, sqlTran);
            // Filtered in memory after the query: when requireStock is set, any serial with a
            // Balance of 0 or below is dropped.
            return requireStock ? serials.Where(s => s.Balance > 0).ToList() : serials;
        }

        public static string GetNextOrderStockNo(int FinancialYear)
        {
            return InventoryDocumentDAL.NextOrderStockNo(FinancialYear);
        }

        public static bool OrderStockNoExists(int FinancialYear, string OrderStockNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return InventoryDocumentDAL.OrderStockNoExists(FinancialYear, OrderStockNo, sqlcon, sqlTran);
        }

        /// <summary>Weighted average price of the kala's receipts of the company into the inventory up to the year (0 if none).</summary>
        public static decimal GetCurrentUnitCost(Guid GCompanyID, int FinancialYear, Guid GInvID, Guid GKalaID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Divides the sum of quantity times price by the total quantity. The 1.0 forces
            // non-integer division, NULLIF turns a zero total into NULL instead of a divide error,
            // and COALESCE makes that NULL 0. Receipts of 2 at 10 and 3 at 20 give 80 / 5 = 16.
            // Math.Round then keeps two places, sending halves to the even digit.
            return Math.Round(Convert.ToDecimal(SqlHelper.Scalar("SELECT COALESCE(SUM(d.Quantity * d.UnitPrice) * 1.0 / NULLIF(SUM(d.Quantity), 0), 0)"
                + " FROM ReceiptStock h JOIN ReceiptStockItems d ON d.GReceiptStockID = h.GReceiptStockID"
                + " WHERE h.GCompanyID = @GCompanyID AND h.GInvID = @GInvID AND d.GKalaID = @GKalaID AND h.FinancialYear <= @FinancialYear",
                new { GCompanyID, GInvID, GKalaID, FinancialYear }, sqlcon, sqlTran)), 2);
        }

        /// <summary>Locks the item and the attempt, both open at the workshop (70) and of the company; fills the order id and the kala's name and serial rule.</summary>
        public static void LockAndValidateContext(MaintenanceUsedPartOperationModel request, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The item is locked before the attempt, and SelectItemForUpdate also returns null for
            // another company's item.
            MaintenanceRepairOrderItemModel item = MaintenanceWorkshopDispatchDAL.SelectItemForUpdate(request.GCompanyID, request.GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
            MaintenanceRepairAttemptModel attempt = MaintenanceFinalInspectionDAL.LockAttempt(request.GCompanyID, request.GMaintenanceRepairAttemptID, sqlcon, sqlTran);
            // The attempt must belong to this same item, or the request is refused.
            if (item == null || attempt == null || attempt.GMaintenanceRepairOrderItemID != item.GMaintenanceRepairOrderItemID)
                throw new InvalidOperationException("پرونده یا نوبت تعمیر انتخاب‌شده یافت نشد.");
            // The status check runs only after both locks are taken, so within the transaction
            // neither status can change between this check and the writes that follow.
            if (item.CurrentStatusCode != 70 || attempt.StatusCode != 70)
                throw new InvalidOperationException("ثبت قطعه مصرفی فقط برای نوبت تعمیر باز نزد تعمیرگاه مجاز است.");
            // The kala's name and serial rule are read into a model of the request's type, which
            // serves only to carry those two columns.
            MaintenanceUsedPartOperationModel kala = SqlHelper.First<MaintenanceUsedPartOperationModel>("SELECT KalaName, SerialForce FROM Kala WHERE GKalaID = @GKalaID", new { request.GKalaID }, sqlcon, sqlTran);
            if (kala == null)
                throw new InvalidOperationException("کالای مصرفی یافت نشد.");
            request.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
            request.KalaName = kala.KalaName;
            request.SerialForce = kala.SerialForce;
        }

        /// <summary>Issue of the used part out of request.GSourceInvID; sets request.GOrderStockID and GOrderStockItemID.</summary>
        public static void CreateConsumptionIssue(MaintenanceUsedPartOperationModel request, int FinancialYear, Guid GUserID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Quantity and unit price come from the request. Order returns the id of the issue
            // header and hands the line's id back through the out parameter.
            request.GOrderStockID = InventoryDocumentDAL.Order(request.GSourceInvID, request.RepairConsumeOrderKindCode, request.OrderStockNo, request.UsageDate, FinancialYear,
                "مصرف در تعمیر - " + request.KalaName, request.GKalaID, request.GKalaSerialID, request.Quantity, request.UnitPrice, GUserID, out Guid GOrderStockItemID, sqlcon, sqlTran);
            request.GOrderStockItemID = GOrderStockItemID;
        }

        /// <summary>The item's actual cost recomputed from its repair costs and used parts.</summary>
        public static void RecalculateItemActualCost(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, Guid GUserID, string LastUpdatedDate, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            decimal ActualCost = MaintenanceWorkshopReceiveDAL.GetTotalRepairCost(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
            // ActualCost is replaced by the recomputed total, so repeated calls never add up. The
            // update date arrives from the caller as a string.
            SqlHelper.Execute("UPDATE MaintenanceRepairOrderItem SET ActualCost = @ActualCost, GLastUpdatedBy = @GUserID, LastUpdatedDate = @LastUpdatedDate"
                + " WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID",
                new { GCompanyID, GMaintenanceRepairOrderItemID, GUserID, LastUpdatedDate, ActualCost }, sqlcon, sqlTran);
        }
    }
}

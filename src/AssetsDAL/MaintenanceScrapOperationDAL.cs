/*
 * Supplies the scrap step of a repair, mostly by delegating. Document numbers and number checks
 * come from InventoryDocumentDAL, reading the item for update from MaintenanceWorkshopDispatchDAL,
 * and the latest attempt from MaintenancePartInstallationOperationDAL. SelectWaiting lists items
 * at status 140. For a part, CreatePartScrapIssue writes the stock issue and stores its keys on
 * the request, and MarkScrapped sets the item to 150. Every method that takes a connection and
 * transaction passes them on, so the read, the issue and the status change can share one
 * transaction; GetNextOrderStockNo takes neither.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Scrapping a repair subject: a part by an issue from quarantine, a fixed asset by its scrap document.</summary>
    public static class MaintenanceScrapOperationDAL
    {
        /// <summary>Items waiting for scrap; a fixed asset's rows carry its cost centre, structure and status.</summary>
        public static List<MaintenanceScrapOperationModel> SelectWaiting(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The item columns and the FROM text come from MaintenanceWorkshopDispatchDAL, with
            // three ChattelsInfo columns spliced between them. The left join leaves those three
            // null for items with no chattels.
            return SqlHelper.Query<MaintenanceScrapOperationModel>(MaintenanceWorkshopDispatchDAL.ItemColumns + ", c.GcbID, c.GstID, c.AssetsStatusCode" + MaintenanceWorkshopDispatchDAL.ItemFrom
                + " LEFT JOIN ChattelsInfo c ON c.GChattelsID = i.GChattelsID WHERE i.GCompanyID = @GCompanyID AND i.CurrentStatusCode = 140 ORDER BY o.RepairOrderNo",
                new { GCompanyID }, sqlcon, sqlTran);
        }

        /// <summary>
        /// No connection or transaction can be given here. OrderStockNoExists takes both and can
        /// recheck the number inside the caller's transaction.
        /// </summary>
        public static string GetNextOrderStockNo(int FinancialYear)
        {
            return InventoryDocumentDAL.NextOrderStockNo(FinancialYear);
        }

        public static bool OrderStockNoExists(int FinancialYear, string OrderStockNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return InventoryDocumentDAL.OrderStockNoExists(FinancialYear, OrderStockNo, sqlcon, sqlTran);
        }

        public static string GetNextAssetsEsghatNo(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Derives the next number from every AssetsEsghat row, with no company or year
            // condition in the query.
            return InventoryDocumentDAL.NextNo("SELECT AssetsEsghatNo FROM AssetsEsghat", null, sqlcon, sqlTran);
        }

        public static bool AssetsEsghatNoExists(string AssetsEsghatNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Counts across all AssetsEsghat rows, so a number is taken if any row holds it.
            return InventoryDocumentDAL.Exists("SELECT COUNT(*) FROM AssetsEsghat WHERE AssetsEsghatNo = @AssetsEsghatNo", new { AssetsEsghatNo }, sqlcon, sqlTran);
        }

        /// <summary>
        /// Reads the item by company and key through
        /// MaintenanceWorkshopDispatchDAL.SelectItemForUpdate, on the caller's connection and
        /// transaction.
        /// </summary>
        public static MaintenanceRepairOrderItemModel LockItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return MaintenanceWorkshopDispatchDAL.SelectItemForUpdate(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }

        public static Guid GetLatestAttempt(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Returns only the attempt key, as
            // MaintenancePartInstallationOperationDAL.GetLatestAttemptID gives it.
            return MaintenancePartInstallationOperationDAL.GetLatestAttemptID(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }

        /// <summary>Issue of the scrapped part out of request.GSourceInvID; sets request.GOrderStockID and GOrderStockItemID.</summary>
        public static void CreatePartScrapIssue(MaintenanceScrapOperationModel request, int FinancialYear, Guid GUserID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // OrderStockNo is trimmed before use, so a null number throws here. The issue's key
            // and its item key are both written back onto the request, which the caller reads
            // after this call.
            request.GOrderStockID = InventoryDocumentDAL.Order(request.GSourceInvID, request.ScrapOrderKindCode, request.OrderStockNo.Trim(), request.ScrapDate, FinancialYear,
                request.Description, request.GKalaID, request.GKalaSerialID, request.Quantity, 0, GUserID, out Guid GOrderStockItemID, sqlcon, sqlTran);
            request.GOrderStockItemID = GOrderStockItemID;
        }

        /// <summary>The item is scrapped (150) with the reason as its final description.</summary>
        public static void MarkScrapped(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, Guid GUserID, string ScrapDate, string Description, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Matches company and key together, so an item of another company is left unchanged
            // without an error. ScrapDate is stored as LastUpdatedDate, so the recorded update
            // time is the scrap date, not the time of the call.
            SqlHelper.Execute("UPDATE MaintenanceRepairOrderItem SET CurrentStatusCode = 150, FinalDescription = @Description, GLastUpdatedBy = @GUserID, LastUpdatedDate = @ScrapDate"
                + " WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID",
                new { GCompanyID, GMaintenanceRepairOrderItemID, GUserID, ScrapDate, Description }, sqlcon, sqlTran);
        }
    }
}

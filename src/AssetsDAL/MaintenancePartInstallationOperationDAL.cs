/*
 * Handles installing a repaired part on an asset. It lists the items ready for installation, locks
 * the chosen item and checks the target asset. It works out from the item's stock links which
 * inventory holds the part, then issues the part from there and ties the stock item to the asset.
 * Each method takes the optional connection and transaction, so these steps can share one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Installing a repaired part on an asset: its issue from stock.</summary>
    public static class MaintenancePartInstallationOperationDAL
    {
        public static List<MaintenancePartInstallationOperationModel> SelectWaiting(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Lists only items with subject type 1 and current status 120, using the shared item
            // SELECT of MaintenanceWorkshopDispatchDAL.
            return SqlHelper.Query<MaintenancePartInstallationOperationModel>(MaintenanceWorkshopDispatchDAL.ItemRows
                + " WHERE i.GCompanyID = @GCompanyID AND i.MaintenanceSubjectTypeCode = 1 AND i.CurrentStatusCode = 120 ORDER BY o.RepairOrderNo", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static string GetNextOrderStockNo(int FinancialYear)
        {
            // Takes no connection or transaction, so the number is produced outside any
            // transaction the caller holds; OrderStockNoExists can recheck it inside one.
            return InventoryDocumentDAL.NextOrderStockNo(FinancialYear);
        }

        public static bool OrderStockNoExists(int FinancialYear, string OrderStockNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return InventoryDocumentDAL.OrderStockNoExists(FinancialYear, OrderStockNo, sqlcon, sqlTran);
        }

        public static MaintenanceRepairOrderItemModel LockItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return MaintenanceWorkshopDispatchDAL.SelectItemForUpdate(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }

        /// <summary>The asset exists and is neither outside the organisation (2) nor scrapped (4).</summary>
        public static bool IsTargetAssetInService(Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            ChattelsInfoModel chattels = ChattelsInfoDAL.Select(GChattelsID, sqlcon, sqlTran);
            // For example, status 2 or 4 gives false, any other status gives true, and an unknown
            // asset gives false.
            return chattels != null && chattels.AssetsStatusCode != 2 && chattels.AssetsStatusCode != 4;
        }

        /// <summary>Where the part is now: the repaired-parts inventory once approved, else quarantine once received; Empty if neither.</summary>
        public static Guid ResolveSourceInventory(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, MaintenanceSettingModel setting, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            List<MaintenanceStockLinkModel> links = MaintenanceStockLinkDAL.SelectByRepairOrderItem(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
            // Code 4 is tested first, so an item with links of codes 1 and 4 resolves to the
            // repaired-parts inventory. Links of code 3 alone give the quarantine inventory, and
            // links with only other codes, or no links, give Guid.Empty.
            if (links.Any(l => l.StockOperationTypeCode == 4))
                return setting.GRepairedPartInvID;
            if (links.Any(l => l.StockOperationTypeCode == 1 || l.StockOperationTypeCode == 3))
                return setting.GRemovedPartInvID;
            return Guid.Empty;
        }

        public static bool HasInstallationStockLink(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // True as soon as any of the item's stock links has code 5.
            return MaintenanceStockLinkDAL.SelectByRepairOrderItem(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran).Any(l => l.StockOperationTypeCode == 5);
        }

        /// <summary>The item's attempt with the highest number, or Empty.</summary>
        public static Guid GetLatestAttemptID(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // With attempts numbered 1, 2 and 3, the ID of attempt 3 is returned; with no
            // attempts, FirstOrDefault yields Guid.Empty.
            return MaintenanceRepairAttemptDAL.SelectByRepairOrderItem(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran)
                .OrderByDescending(a => a.AttemptNo).Select(a => a.GMaintenanceRepairAttemptID).FirstOrDefault();
        }

        /// <summary>Issue of the part from request.GSourceInvID, tied to the target asset; sets request.GOrderStockID and GOrderStockItemID.</summary>
        public static void CreateInstallationIssue(MaintenancePartInstallationOperationModel request, int FinancialYear, Guid GUserID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Issues the item's quantity from GSourceInvID under the given order kind and number.
            // The description is fixed text followed by the target asset's name.
            request.GOrderStockID = InventoryDocumentDAL.Order(request.GSourceInvID, request.InstallOrderKindCode, request.OrderStockNo, request.InstallDate, FinancialYear,
                "نصب قطعه روی دارایی " + request.TargetChattelsName, request.GKalaID, request.GKalaSerialID,
                InventoryDocumentDAL.ItemQuantity(request.GMaintenanceRepairOrderItemID, sqlcon, sqlTran), 0, GUserID, out Guid GOrderStockItemID, sqlcon, sqlTran);
            request.GOrderStockItemID = GOrderStockItemID;
            // Must follow the issue, because the relation row needs the stock item ID that Order
            // returned.
            Relation_orderStockItem_ChattelsInfoDAL.Insert(GOrderStockItemID, request.GTargetChattelsID, sqlcon, sqlTran);
        }
    }
}

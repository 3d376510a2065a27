/*
 * Builds the repair case view from the repair order and item tables: a flat row for each item when
 * browsing, and a full case for one item assembled from many other DAL classes. Both queries share
 * the Rows text, whose WHERE clause already ends with the company filter, so callers append
 * further conditions with AND. Select first runs the flat query to check that the item exists and
 * belongs to the order and company. Only then does it load the order header, the item and each of
 * the item's record lists, all on the connection and transaction passed in.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Repair cases: each repair order item with its order, subject names and status title (no table of its own).</summary>
    public static class MaintenanceRepairCaseDAL
    {
        private const string Rows = "SELECT o.GMaintenanceRepairOrderID, i.GMaintenanceRepairOrderItemID, o.GCompanyID, o.RepairOrderNo, o.RepairOrderDate, o.FinancialYear,"
            + " i.MaintenanceSubjectTypeCode, i.GKalaID, k.KalaName, i.GChattelsID, c.ChattelsName, i.SerialNo, i.Quantity, i.CurrentStatusCode, s.StatusTitle"
            + " FROM MaintenanceRepairOrder o JOIN MaintenanceRepairOrderItem i ON i.GMaintenanceRepairOrderID = o.GMaintenanceRepairOrderID"
            + " LEFT JOIN Kala k ON k.GKalaID = i.GKalaID LEFT JOIN ChattelsInfo c ON c.GChattelsID = i.GChattelsID"
            + " LEFT JOIN MaintenanceStatus s ON s.GCompanyID = o.GCompanyID AND s.StatusTypeCode = 1 AND s.StatusCode = i.CurrentStatusCode"
            + " WHERE o.GCompanyID = @companyID AND i.GCompanyID = @companyID";

        /// <summary>The company's cases, the newest order first.</summary>
        public static List<MaintenanceRepairCaseListModel> SelectAll(Guid companyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The sort has three keys: the later financial year first, then the later date, then
            // the higher order number within the same date.
            return SqlHelper.Query<MaintenanceRepairCaseListModel>(Rows + " ORDER BY o.FinancialYear DESC, o.RepairOrderDate DESC, o.RepairOrderNo DESC", new { companyID }, sqlcon, sqlTran);
        }

        /// <summary>One case with its order and its item's records; null unless the item is on that order of that company.</summary>
        public static MaintenanceRepairCaseModel Select(Guid companyID, Guid orderID, Guid itemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceRepairCaseModel model = SqlHelper.First<MaintenanceRepairCaseModel>(Rows + " AND o.GMaintenanceRepairOrderID = @orderID AND i.GMaintenanceRepairOrderItemID = @itemID",
                new { companyID, orderID, itemID }, sqlcon, sqlTran);
            // No row means the item is missing, belongs to another order, or one side belongs to
            // another company. Nothing else is loaded in that case.
            if (model == null)
                return null;
            model.Order = MaintenanceRepairOrderDAL.Select(orderID, sqlcon, sqlTran);
            // The item is read again through MaintenanceRepairOrderItemDAL to get its full row
            // with SerialForce. It is held in a local so the lists below can be attached to it.
            MaintenanceRepairOrderItemModel item = model.Item = MaintenanceRepairOrderItemDAL.Select(itemID, sqlcon, sqlTran);
            item.LstMaintenanceRepairAttempt = MaintenanceRepairAttemptDAL.SelectByRepairOrderItem(companyID, itemID, sqlcon, sqlTran);
            item.LstMaintenanceInspection = MaintenanceInspectionDAL.SelectByRepairOrderItem(companyID, itemID, sqlcon, sqlTran);
            item.LstMaintenanceRepairCost = MaintenanceRepairCostDAL.SelectByRepairOrderItem(companyID, itemID, sqlcon, sqlTran);
            item.LstMaintenanceRepairUsedPart = MaintenanceRepairUsedPartDAL.SelectByRepairOrderItem(companyID, itemID, sqlcon, sqlTran);
            item.LstMaintenanceStockLink = MaintenanceStockLinkDAL.SelectByRepairOrderItem(companyID, itemID, sqlcon, sqlTran);
            item.LstMaintenanceAssetOperationLink = MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(companyID, itemID, sqlcon, sqlTran);
            item.LstMaintenanceStatusHistory = MaintenanceStatusHistoryDAL.SelectByRepairOrderItem(companyID, itemID, sqlcon, sqlTran);
            item.LstMaintenanceAttachment = MaintenanceAttachmentDAL.SelectByRepairOrderItem(companyID, itemID, sqlcon, sqlTran);
            // Installations are read for the whole company and then filtered in memory by item, so
            // this call's cost grows with the company's installation count, not with the item's.
            item.LstMaintenanceAssetPartInstallation = MaintenanceAssetPartInstallationDAL.SelectAll(companyID, sqlcon, sqlTran).FindAll(x => x.GMaintenanceRepairOrderItemID == itemID);
            return model;
        }
    }
}

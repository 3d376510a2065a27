/*
 * Stores and reads MaintenanceAssetOperationLink rows, each keyed by its own ID and scoped to a
 * company. They can be listed by company, by repair order or by repair order item. Every list is
 * ordered by CreatedDate, oldest first, and every call passes the optional connection and
 * transaction on to SqlHelper, so it can join a caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceAssetOperationLinkDAL
    {
        /// <summary>
        /// An Empty ID is replaced with a new Guid before the insert and a preset ID is kept;
        /// either way the model carries the stored key afterwards.
        /// </summary>
        public static Guid Insert(MaintenanceAssetOperationLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceAssetOperationLinkID == Guid.Empty)
                model.GMaintenanceAssetOperationLinkID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceAssetOperationLink", model, sqlcon, sqlTran);
            return model.GMaintenanceAssetOperationLinkID;
        }

        /// <summary>
        /// Looks up by the key only, without the company condition that the list methods use.
        /// </summary>
        public static MaintenanceAssetOperationLinkModel Select(Guid GMaintenanceAssetOperationLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceAssetOperationLinkModel>("SELECT * FROM MaintenanceAssetOperationLink WHERE GMaintenanceAssetOperationLinkID = @GMaintenanceAssetOperationLinkID", new { GMaintenanceAssetOperationLinkID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAssetOperationLinkModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceAssetOperationLinkModel>("SELECT * FROM MaintenanceAssetOperationLink WHERE GCompanyID = @GCompanyID ORDER BY CreatedDate", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceAssetOperationLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The second argument names the key column, so the row to change is chosen by the
            // model's GMaintenanceAssetOperationLinkID.
            SqlHelper.Update("MaintenanceAssetOperationLink", "GMaintenanceAssetOperationLinkID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceAssetOperationLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceAssetOperationLink WHERE GMaintenanceAssetOperationLinkID = @GMaintenanceAssetOperationLinkID", new { GMaintenanceAssetOperationLinkID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAssetOperationLinkModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Both the company and the repair order must match, so a repair order ID from another
            // company matches no rows.
            return SqlHelper.Query<MaintenanceAssetOperationLinkModel>("SELECT * FROM MaintenanceAssetOperationLink WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID ORDER BY CreatedDate", new { GCompanyID, GMaintenanceRepairOrderID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAssetOperationLinkModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Same filter one level lower, for the links of one order item.
            return SqlHelper.Query<MaintenanceAssetOperationLinkModel>("SELECT * FROM MaintenanceAssetOperationLink WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID ORDER BY CreatedDate", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }
    }
}

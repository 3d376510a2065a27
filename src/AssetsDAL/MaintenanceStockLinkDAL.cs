/*
 * Stores and reads MaintenanceStockLink rows, each tied to a company and to a repair order and
 * order item, through SqlHelper with an optional connection and transaction handed on unchanged.
 * Insert generates the id when it is missing and returns it. The list queries are limited to one
 * company and sorted by CreatedDate, so links come out in creation order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceStockLinkDAL
    {
        public static Guid Insert(MaintenanceStockLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only an empty id is replaced, and a key supplied by the caller is written as given.
            if (model.GMaintenanceStockLinkID == Guid.Empty)
                model.GMaintenanceStockLinkID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceStockLink", model, sqlcon, sqlTran);
            return model.GMaintenanceStockLinkID;
        }

        public static MaintenanceStockLinkModel Select(Guid GMaintenanceStockLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceStockLinkModel>("SELECT * FROM MaintenanceStockLink WHERE GMaintenanceStockLinkID = @GMaintenanceStockLinkID", new { GMaintenanceStockLinkID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStockLinkModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // CreatedDate is the only sort key, so links with equal CreatedDate values have no
            // fixed order between them.
            return SqlHelper.Query<MaintenanceStockLinkModel>("SELECT * FROM MaintenanceStockLink WHERE GCompanyID = @GCompanyID ORDER BY CreatedDate", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceStockLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceStockLink", "GMaintenanceStockLinkID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceStockLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceStockLink WHERE GMaintenanceStockLinkID = @GMaintenanceStockLinkID", new { GMaintenanceStockLinkID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStockLinkModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Filters on the company as well as the repair order, so an order id from another
            // company returns nothing.
            return SqlHelper.Query<MaintenanceStockLinkModel>("SELECT * FROM MaintenanceStockLink WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID ORDER BY CreatedDate", new { GCompanyID, GMaintenanceRepairOrderID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStockLinkModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Filters by order item rather than by order: a link is returned only if its
            // GMaintenanceRepairOrderItemID column holds that item.
            return SqlHelper.Query<MaintenanceStockLinkModel>("SELECT * FROM MaintenanceStockLink WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID ORDER BY CreatedDate", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }
    }
}

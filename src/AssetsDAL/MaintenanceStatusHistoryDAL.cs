/*
 * Records and reads the status history of repair orders and their items through SqlHelper, passing
 * an optional connection and transaction on unchanged. Insert assigns a new id only when none is
 * set. Every list query is limited to one company and sorted by OperationDateTime, so the earliest
 * operation comes first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceStatusHistoryDAL
    {
        public static Guid Insert(MaintenanceStatusHistoryModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A preset id is kept, so the caller can know the history row's key before it is
            // written.
            if (model.GMaintenanceStatusHistoryID == Guid.Empty)
                model.GMaintenanceStatusHistoryID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceStatusHistory", model, sqlcon, sqlTran);
            return model.GMaintenanceStatusHistoryID;
        }

        public static MaintenanceStatusHistoryModel Select(Guid GMaintenanceStatusHistoryID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceStatusHistoryModel>("SELECT * FROM MaintenanceStatusHistory WHERE GMaintenanceStatusHistoryID = @GMaintenanceStatusHistoryID", new { GMaintenanceStatusHistoryID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStatusHistoryModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceStatusHistoryModel>("SELECT * FROM MaintenanceStatusHistory WHERE GCompanyID = @GCompanyID ORDER BY OperationDateTime", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStatusHistoryModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Both the company and the repair order must match, so an order id from another
            // company yields no rows.
            return SqlHelper.Query<MaintenanceStatusHistoryModel>("SELECT * FROM MaintenanceStatusHistory WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID ORDER BY OperationDateTime", new { GCompanyID, GMaintenanceRepairOrderID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStatusHistoryModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Uses the same filter one level down, by repair order item instead of by order, so
            // only that item's operations come back, oldest first.
            return SqlHelper.Query<MaintenanceStatusHistoryModel>("SELECT * FROM MaintenanceStatusHistory WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID ORDER BY OperationDateTime", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }
    }
}

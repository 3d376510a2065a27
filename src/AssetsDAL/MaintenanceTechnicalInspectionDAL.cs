/*
 * Lists a company's repair order items at a chosen status, and takes an item's row lock through an
 * update that changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceTechnicalInspectionDAL
    {
        public static List<MaintenanceTechnicalInspectionModel> SelectWaitingForInspection(Guid GCompanyID, int CurrentStatusCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceTechnicalInspectionModel>(MaintenanceWorkshopDispatchDAL.ItemRows
                + " WHERE i.GCompanyID = @GCompanyID AND i.CurrentStatusCode = @CurrentStatusCode ORDER BY o.RepairOrderNo", new { GCompanyID, CurrentStatusCode }, sqlcon, sqlTran);
        }

        /// <summary>Takes the item's row lock for the rest of the transaction.</summary>
        public static void LockRepairOrderItem(Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Assigning the column to itself still makes SQL Server lock the row for update until
            // the transaction in sqlTran ends. Without a transaction, the lock lasts only for this
            // statement.
            SqlHelper.Execute("UPDATE MaintenanceRepairOrderItem SET CurrentStatusCode = CurrentStatusCode WHERE GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID",
                new { GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }
    }
}

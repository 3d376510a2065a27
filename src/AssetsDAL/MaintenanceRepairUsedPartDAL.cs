/*
 * Records the parts used by repairs in MaintenanceRepairUsedPart. Each row is tied to a company, a
 * repair order item and, through GMaintenanceRepairAttemptID, an attempt. Insert keeps a caller's
 * key or makes one when the key is Guid.Empty, and returns it. Select, Update and Delete work by
 * key alone. The list queries narrow by company, then by item or by attempt, and order by
 * CreatedDate so parts appear in the order they were recorded.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceRepairUsedPartDAL
    {
        public static Guid Insert(MaintenanceRepairUsedPartModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Changes the model in place, so the caller's object carries the key used for the row.
            if (model.GMaintenanceRepairUsedPartID == Guid.Empty)
                model.GMaintenanceRepairUsedPartID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceRepairUsedPart", model, sqlcon, sqlTran);
            return model.GMaintenanceRepairUsedPartID;
        }

        public static MaintenanceRepairUsedPartModel Select(Guid GMaintenanceRepairUsedPartID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceRepairUsedPartModel>("SELECT * FROM MaintenanceRepairUsedPart WHERE GMaintenanceRepairUsedPartID = @GMaintenanceRepairUsedPartID", new { GMaintenanceRepairUsedPartID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairUsedPartModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Every part of the company across all items and attempts.
            return SqlHelper.Query<MaintenanceRepairUsedPartModel>("SELECT * FROM MaintenanceRepairUsedPart WHERE GCompanyID = @GCompanyID ORDER BY CreatedDate", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceRepairUsedPartModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The model and the key column name go to SqlHelper.Update. No company condition is
            // added here.
            SqlHelper.Update("MaintenanceRepairUsedPart", "GMaintenanceRepairUsedPartID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceRepairUsedPartID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceRepairUsedPart WHERE GMaintenanceRepairUsedPartID = @GMaintenanceRepairUsedPartID", new { GMaintenanceRepairUsedPartID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairUsedPartModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // All parts of the item, whatever their attempt key. MaintenanceRepairCaseDAL.Select
            // attaches this list to the case.
            return SqlHelper.Query<MaintenanceRepairUsedPartModel>("SELECT * FROM MaintenanceRepairUsedPart WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID ORDER BY CreatedDate", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairUsedPartModel> SelectByAttempt(Guid GCompanyID, Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only parts whose attempt key equals the one given. Parts on the same item with
            // another attempt key, or none, are left out.
            return SqlHelper.Query<MaintenanceRepairUsedPartModel>("SELECT * FROM MaintenanceRepairUsedPart WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairAttemptID = @GMaintenanceRepairAttemptID ORDER BY CreatedDate", new { GCompanyID, GMaintenanceRepairAttemptID }, sqlcon, sqlTran);
        }
    }
}

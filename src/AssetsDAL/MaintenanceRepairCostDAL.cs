/*
 * Keeps the rows of MaintenanceRepairCost. Each row is tied to a company, to a repair order item
 * and, through GMaintenanceRepairAttemptID, to an attempt. Insert sets a new key only when the
 * model's key is Guid.Empty and returns the key in use. Update, Delete and the single-row Select
 * go by that key alone, without the company. The three list queries narrow by company, then by
 * item or by attempt, and all sort by CostDate, so rows with equal dates come out in no fixed
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceRepairCostDAL
    {
        public static Guid Insert(MaintenanceRepairCostModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The model is changed in place, so after the call the model and the returned value
            // hold the same key.
            if (model.GMaintenanceRepairCostID == Guid.Empty)
                model.GMaintenanceRepairCostID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceRepairCost", model, sqlcon, sqlTran);
            return model.GMaintenanceRepairCostID;
        }

        public static MaintenanceRepairCostModel Select(Guid GMaintenanceRepairCostID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Looks up by key only; the company is not checked here.
            return SqlHelper.First<MaintenanceRepairCostModel>("SELECT * FROM MaintenanceRepairCost WHERE GMaintenanceRepairCostID = @GMaintenanceRepairCostID", new { GMaintenanceRepairCostID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairCostModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceRepairCostModel>("SELECT * FROM MaintenanceRepairCost WHERE GCompanyID = @GCompanyID ORDER BY CostDate", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceRepairCostModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceRepairCost", "GMaintenanceRepairCostID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceRepairCostID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceRepairCost WHERE GMaintenanceRepairCostID = @GMaintenanceRepairCostID", new { GMaintenanceRepairCostID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairCostModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // All costs of the item, whichever attempt they belong to. This is the list
            // MaintenanceRepairCaseDAL.Select attaches to the case.
            return SqlHelper.Query<MaintenanceRepairCostModel>("SELECT * FROM MaintenanceRepairCost WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID ORDER BY CostDate", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairCostModel> SelectByAttempt(Guid GCompanyID, Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Costs of one attempt. A cost on the same item whose attempt key differs or is null
            // is left out.
            return SqlHelper.Query<MaintenanceRepairCostModel>("SELECT * FROM MaintenanceRepairCost WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairAttemptID = @GMaintenanceRepairAttemptID ORDER BY CostDate", new { GCompanyID, GMaintenanceRepairAttemptID }, sqlcon, sqlTran);
        }
    }
}

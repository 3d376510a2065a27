/*
 * Records inspections of repair work, each tied to a company and listable by company, by repair
 * order item or by repair attempt. Lists are in InspectionDate order. Each call forwards the
 * optional connection and transaction to SqlHelper, so inserts can share a caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceInspectionDAL
    {
        /// <summary>
        /// A preset key is kept and an Empty one is replaced with a new Guid; the resulting key
        /// ends up both in the model and in the return value.
        /// </summary>
        public static Guid Insert(MaintenanceInspectionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceInspectionID == Guid.Empty)
                model.GMaintenanceInspectionID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceInspection", model, sqlcon, sqlTran);
            return model.GMaintenanceInspectionID;
        }

        public static MaintenanceInspectionModel Select(Guid GMaintenanceInspectionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The lookup uses only the key, not the company.
            return SqlHelper.First<MaintenanceInspectionModel>("SELECT * FROM MaintenanceInspection WHERE GMaintenanceInspectionID = @GMaintenanceInspectionID", new { GMaintenanceInspectionID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceInspectionModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceInspectionModel>("SELECT * FROM MaintenanceInspection WHERE GCompanyID = @GCompanyID ORDER BY InspectionDate", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceInspectionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Writes the model's values to the row whose GMaintenanceInspectionID equals the
            // model's key.
            SqlHelper.Update("MaintenanceInspection", "GMaintenanceInspectionID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceInspectionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Deletes by key alone, without a company condition.
            SqlHelper.Execute("DELETE FROM MaintenanceInspection WHERE GMaintenanceInspectionID = @GMaintenanceInspectionID", new { GMaintenanceInspectionID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceInspectionModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // All inspections of one order item across its attempts, oldest first.
            return SqlHelper.Query<MaintenanceInspectionModel>("SELECT * FROM MaintenanceInspection WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID ORDER BY InspectionDate", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceInspectionModel> SelectByAttempt(Guid GCompanyID, Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only the inspections carrying this attempt's ID, also filtered by company.
            return SqlHelper.Query<MaintenanceInspectionModel>("SELECT * FROM MaintenanceInspection WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairAttemptID = @GMaintenanceRepairAttemptID ORDER BY InspectionDate", new { GCompanyID, GMaintenanceRepairAttemptID }, sqlcon, sqlTran);
        }
    }
}

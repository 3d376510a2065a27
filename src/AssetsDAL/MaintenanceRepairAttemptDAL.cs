/*
 * Reads and writes rows of MaintenanceRepairAttempt. Each method passes the optional connection
 * and transaction unchanged to SqlHelper, so a caller can run several calls on one connection and
 * transaction of its own. Insert gives the model a new key when its key is Guid.Empty and returns
 * the key. The lists by company and by repair order item come back sorted by AttemptNo.
 * GetNextAttemptNo derives the next number from the item's existing rows, so that number stays
 * unique only if nothing else inserts an attempt for the item between reading the number and
 * inserting.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceRepairAttemptDAL
    {
        public static Guid Insert(MaintenanceRepairAttemptModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A key set by the caller is kept. Only Guid.Empty gets a fresh one, and the model is
            // changed in place, so the caller's object holds the key that was stored.
            if (model.GMaintenanceRepairAttemptID == Guid.Empty)
                model.GMaintenanceRepairAttemptID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceRepairAttempt", model, sqlcon, sqlTran);
            return model.GMaintenanceRepairAttemptID;
        }

        public static MaintenanceRepairAttemptModel Select(Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceRepairAttemptModel>("SELECT * FROM MaintenanceRepairAttempt WHERE GMaintenanceRepairAttemptID = @GMaintenanceRepairAttemptID", new { GMaintenanceRepairAttemptID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairAttemptModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Every attempt of the company across all items, so AttemptNo values repeat between
            // items.
            return SqlHelper.Query<MaintenanceRepairAttemptModel>("SELECT * FROM MaintenanceRepairAttempt WHERE GCompanyID = @GCompanyID ORDER BY AttemptNo", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceRepairAttemptModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The model and the key column name go to SqlHelper.Update. No company condition is
            // added here.
            SqlHelper.Update("MaintenanceRepairAttempt", "GMaintenanceRepairAttemptID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceRepairAttempt WHERE GMaintenanceRepairAttemptID = @GMaintenanceRepairAttemptID", new { GMaintenanceRepairAttemptID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairAttemptModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceRepairAttemptModel>("SELECT * FROM MaintenanceRepairAttempt WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID ORDER BY AttemptNo", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }

        /// <summary>The item's highest attempt number plus one (1 for the first attempt).</summary>
        public static int GetNextAttemptNo(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            object max = SqlHelper.Scalar("SELECT MAX(AttemptNo) FROM MaintenanceRepairAttempt WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
            // MAX over no rows gives SQL NULL, which arrives as DBNull or null, so an item's first
            // attempt gets 1. With attempts 1, 2 and 4 the max is 4 and the result is 5; gaps are
            // never filled.
            return max == null || max is DBNull ? 1 : Convert.ToInt32(max) + 1;
        }
    }
}

/*
 * Keeps each company's allowed moves between status codes. Each row is an edge from FromStatusCode
 * to ToStatusCode within a StatusTypeCode, for one OperationCode. Besides insert, read, update and
 * delete by id, SelectFromStatus lists the edges that leave a status and IsTransitionAllowed asks
 * whether one given edge exists. Every call passes an optional connection and transaction on to
 * SqlHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceStatusTransitionDAL
    {
        public static Guid Insert(MaintenanceStatusTransitionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceStatusTransitionID == Guid.Empty)
                model.GMaintenanceStatusTransitionID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceStatusTransition", model, sqlcon, sqlTran);
            return model.GMaintenanceStatusTransitionID;
        }

        public static MaintenanceStatusTransitionModel Select(Guid GMaintenanceStatusTransitionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceStatusTransitionModel>("SELECT * FROM MaintenanceStatusTransition WHERE GMaintenanceStatusTransitionID = @GMaintenanceStatusTransitionID", new { GMaintenanceStatusTransitionID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStatusTransitionModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Sorted by type, then source status, then target status, so the outgoing edges of
            // each status sit together.
            return SqlHelper.Query<MaintenanceStatusTransitionModel>("SELECT * FROM MaintenanceStatusTransition WHERE GCompanyID = @GCompanyID ORDER BY StatusTypeCode, FromStatusCode, ToStatusCode", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceStatusTransitionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceStatusTransition", "GMaintenanceStatusTransitionID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceStatusTransitionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceStatusTransition WHERE GMaintenanceStatusTransitionID = @GMaintenanceStatusTransitionID", new { GMaintenanceStatusTransitionID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStatusTransitionModel> SelectFromStatus(Guid GCompanyID, byte StatusTypeCode, int FromStatusCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The operation code is not filtered here, so one target can appear once for each
            // operation that leads to it.
            return SqlHelper.Query<MaintenanceStatusTransitionModel>("SELECT * FROM MaintenanceStatusTransition WHERE GCompanyID = @GCompanyID AND StatusTypeCode = @StatusTypeCode AND FromStatusCode = @FromStatusCode ORDER BY ToStatusCode",
                new { GCompanyID, StatusTypeCode, FromStatusCode }, sqlcon, sqlTran);
        }

        /// <summary>True when the company's state machine has the edge From -> To for the operation.</summary>
        public static bool IsTransitionAllowed(Guid GCompanyID, byte StatusTypeCode, int FromStatusCode, int ToStatusCode, int OperationCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Counts the matching rows and compares the count with zero, so a duplicated edge
            // still gives true and no row gives false. All five values must match: an edge from 10
            // to 20 stored for operation 3 does not allow the same move under operation 4.
            return Convert.ToInt32(SqlHelper.Scalar("SELECT COUNT(*) FROM MaintenanceStatusTransition WHERE GCompanyID = @GCompanyID AND StatusTypeCode = @StatusTypeCode"
                + " AND FromStatusCode = @FromStatusCode AND ToStatusCode = @ToStatusCode AND OperationCode = @OperationCode",
                new { GCompanyID, StatusTypeCode, FromStatusCode, ToStatusCode, OperationCode }, sqlcon, sqlTran)) > 0;
        }
    }
}

/*
 * Reads and writes a company's maintenance status rows through SqlHelper, and every method hands
 * its optional connection and transaction straight on, so several calls can share one transaction.
 * Insert fills in a missing id before writing. Update and Delete find the row by that id, and the
 * list queries are limited to one company.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceStatusDAL
    {
        public static Guid Insert(MaintenanceStatusModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // An id the caller has already set is kept, and only Guid.Empty is replaced, so the
            // caller can choose the key beforehand.
            if (model.GMaintenanceStatusID == Guid.Empty)
                model.GMaintenanceStatusID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceStatus", model, sqlcon, sqlTran);
            // The id is also left on the model, so the caller sees it whichever way it was set.
            return model.GMaintenanceStatusID;
        }

        public static MaintenanceStatusModel Select(Guid GMaintenanceStatusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceStatusModel>("SELECT * FROM MaintenanceStatus WHERE GMaintenanceStatusID = @GMaintenanceStatusID", new { GMaintenanceStatusID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStatusModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Rows come grouped by StatusTypeCode and, within a type, in DisplayOrder. For
            // example, type 1 rows with orders 2 and 1 return order 1 first, and both come before
            // any type 2 row.
            return SqlHelper.Query<MaintenanceStatusModel>("SELECT * FROM MaintenanceStatus WHERE GCompanyID = @GCompanyID ORDER BY StatusTypeCode, DisplayOrder", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceStatusModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceStatus", "GMaintenanceStatusID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceStatusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceStatus WHERE GMaintenanceStatusID = @GMaintenanceStatusID", new { GMaintenanceStatusID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceStatusModel> SelectByStatusType(Guid GCompanyID, byte StatusTypeCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceStatusModel>("SELECT * FROM MaintenanceStatus WHERE GCompanyID = @GCompanyID AND StatusTypeCode = @StatusTypeCode ORDER BY DisplayOrder", new { GCompanyID, StatusTypeCode }, sqlcon, sqlTran);
        }
    }
}

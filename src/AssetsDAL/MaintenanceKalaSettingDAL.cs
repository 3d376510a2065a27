/*
 * Keeps per-item maintenance settings, which can be looked up by key or by company plus GKalaID.
 * SelectAllActive narrows the company list to rows with IsActive = 1. Each call passes the
 * optional connection and transaction straight to SqlHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceKalaSettingDAL
    {
        /// <summary>
        /// Only an Empty key is replaced; the model keeps the key that was stored, and the method
        /// returns it.
        /// </summary>
        public static Guid Insert(MaintenanceKalaSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceKalaSettingID == Guid.Empty)
                model.GMaintenanceKalaSettingID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceKalaSetting", model, sqlcon, sqlTran);
            return model.GMaintenanceKalaSettingID;
        }

        public static MaintenanceKalaSettingModel Select(Guid GMaintenanceKalaSettingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Finds the row by its own key, without the company.
            return SqlHelper.First<MaintenanceKalaSettingModel>("SELECT * FROM MaintenanceKalaSetting WHERE GMaintenanceKalaSettingID = @GMaintenanceKalaSettingID", new { GMaintenanceKalaSettingID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceKalaSettingModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // There is no ORDER BY, so the list comes back in whatever order the database returns.
            return SqlHelper.Query<MaintenanceKalaSettingModel>("SELECT * FROM MaintenanceKalaSetting WHERE GCompanyID = @GCompanyID", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceKalaSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceKalaSetting", "GMaintenanceKalaSettingID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceKalaSettingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceKalaSetting WHERE GMaintenanceKalaSettingID = @GMaintenanceKalaSettingID", new { GMaintenanceKalaSettingID }, sqlcon, sqlTran);
        }

        public static MaintenanceKalaSettingModel SelectByKala(Guid GCompanyID, Guid GKalaID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Returns the first row matching the company and item. The query has no ORDER BY, so
            // if one item has several rows, the one returned is not fixed.
            return SqlHelper.First<MaintenanceKalaSettingModel>("SELECT * FROM MaintenanceKalaSetting WHERE GCompanyID = @GCompanyID AND GKalaID = @GKalaID", new { GCompanyID, GKalaID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceKalaSettingModel> SelectAllActive(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Same as SelectAll restricted to IsActive = 1, and also unordered.
            return SqlHelper.Query<MaintenanceKalaSettingModel>("SELECT * FROM MaintenanceKalaSetting WHERE GCompanyID = @GCompanyID AND IsActive = 1", new { GCompanyID }, sqlcon, sqlTran);
        }
    }
}

/*
 * Keeps the history of which serialised part (GKalaSerialID, SerialNo) was installed on which
 * asset (GChattelsID), with each row dated by InstallDate and flagged IsCurrent. The current-state
 * queries read only rows with IsCurrent = 1. The history queries return every row of a serial in
 * InstallDate order, so a part that was moved shows one row per installation.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceAssetPartInstallationDAL
    {
        /// <summary>
        /// Keeps a preset ID and otherwise makes one, writing it back into the model before
        /// SqlHelper stores the row.
        /// </summary>
        public static Guid Insert(MaintenanceAssetPartInstallationModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceAssetPartInstallationID == Guid.Empty)
                model.GMaintenanceAssetPartInstallationID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceAssetPartInstallation", model, sqlcon, sqlTran);
            return model.GMaintenanceAssetPartInstallationID;
        }

        public static MaintenanceAssetPartInstallationModel Select(Guid GMaintenanceAssetPartInstallationID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceAssetPartInstallationModel>("SELECT * FROM MaintenanceAssetPartInstallation WHERE GMaintenanceAssetPartInstallationID = @GMaintenanceAssetPartInstallationID", new { GMaintenanceAssetPartInstallationID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAssetPartInstallationModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Ordered by InstallDate, so the list starts with the oldest installation.
            return SqlHelper.Query<MaintenanceAssetPartInstallationModel>("SELECT * FROM MaintenanceAssetPartInstallation WHERE GCompanyID = @GCompanyID ORDER BY InstallDate", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceAssetPartInstallationModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceAssetPartInstallation", "GMaintenanceAssetPartInstallationID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceAssetPartInstallationID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceAssetPartInstallation WHERE GMaintenanceAssetPartInstallationID = @GMaintenanceAssetPartInstallationID", new { GMaintenanceAssetPartInstallationID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAssetPartInstallationModel> SelectCurrentByChattels(Guid GCompanyID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Lists the parts now on one asset: that asset's rows with IsCurrent = 1, oldest
            // installation first. Rows with IsCurrent = 0 are left out.
            return SqlHelper.Query<MaintenanceAssetPartInstallationModel>("SELECT * FROM MaintenanceAssetPartInstallation WHERE GCompanyID = @GCompanyID AND GChattelsID = @GChattelsID AND IsCurrent = 1 ORDER BY InstallDate", new { GCompanyID, GChattelsID }, sqlcon, sqlTran);
        }

        /// <summary>The row of the serial's current installation, or null when it is installed nowhere.</summary>
        public static MaintenanceAssetPartInstallationModel SelectCurrentBySerial(Guid GCompanyID, Guid GKalaSerialID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // There is no ORDER BY, so if more than one row of a serial has IsCurrent = 1, the
            // query does not fix which one comes back.
            return SqlHelper.First<MaintenanceAssetPartInstallationModel>("SELECT * FROM MaintenanceAssetPartInstallation WHERE GCompanyID = @GCompanyID AND GKalaSerialID = @GKalaSerialID AND IsCurrent = 1", new { GCompanyID, GKalaSerialID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAssetPartInstallationModel> SelectHistoryBySerial(Guid GCompanyID, Guid GKalaSerialID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Matches on the serial's ID and ignores IsCurrent, so past and present installations
            // both appear.
            return SqlHelper.Query<MaintenanceAssetPartInstallationModel>("SELECT * FROM MaintenanceAssetPartInstallation WHERE GCompanyID = @GCompanyID AND GKalaSerialID = @GKalaSerialID ORDER BY InstallDate", new { GCompanyID, GKalaSerialID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAssetPartInstallationModel> SelectHistoryBySerialNo(Guid GCompanyID, string SerialNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Matches on the SerialNo text instead of the ID, so rows are found by the number as
            // stored on each installation row. The comparison follows the column's collation in
            // the database.
            return SqlHelper.Query<MaintenanceAssetPartInstallationModel>("SELECT * FROM MaintenanceAssetPartInstallation WHERE GCompanyID = @GCompanyID AND SerialNo = @SerialNo ORDER BY InstallDate", new { GCompanyID, SerialNo }, sqlcon, sqlTran);
        }
    }
}

/*
 * Routes maintenance asset part installation records between callers and
 * MaintenanceAssetPartInstallationDAL, checking arguments through MaintenanceBusinessRules first.
 * Writes go through the model's Validate overload, which demands GChattelsID and GKalaID; updates
 * and deletes also demand the installation ID. Besides the basic insert, select, update and
 * delete, it offers three lookups. SelectCurrentByChattels searches by GChattelsID, while
 * SelectHistoryBySerial and SelectHistoryBySerialNo search by serial ID or by serial text. The
 * optional connection and transaction flow through untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class MaintenanceAssetPartInstallationBLL
    {
        public MaintenanceAssetPartInstallationBLL()
        {
        }

        /// <summary>
        /// Validation runs before the DAL call, so a model missing GChattelsID or GKalaID throws
        /// ArgumentException and nothing is written.
        /// </summary>
        public Guid Insert(MaintenanceAssetPartInstallationModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceAssetPartInstallationDAL.Insert(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model yields null, and a non-null model's ID is handed to the DAL without the
        /// Guid.Empty check done by the Guid overload.
        /// </summary>
        public MaintenanceAssetPartInstallationModel Select(MaintenanceAssetPartInstallationModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return null;

            return MaintenanceAssetPartInstallationDAL.Select(model.GMaintenanceAssetPartInstallationID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Guid.Empty short-circuits to null, so no query is issued for an unset ID.
        /// </summary>
        public MaintenanceAssetPartInstallationModel Select(Guid GMaintenanceAssetPartInstallationID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceAssetPartInstallationID == Guid.Empty)
                return null;

            return MaintenanceAssetPartInstallationDAL.Select(GMaintenanceAssetPartInstallationID, sqlcon, sqlTran);
        }

        public List<MaintenanceAssetPartInstallationModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceAssetPartInstallationDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Validate comes first so a null model fails with ArgumentNullException rather than a
        /// NullReferenceException on the ID read that follows.
        /// </summary>
        public void Update(MaintenanceAssetPartInstallationModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceAssetPartInstallationID, "GMaintenanceAssetPartInstallationID");

            MaintenanceAssetPartInstallationDAL.Update(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model is a silent no-op, but a model with an empty ID reaches the Guid overload
        /// and throws.
        /// </summary>
        public void Delete(MaintenanceAssetPartInstallationModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return;

            Delete(model.GMaintenanceAssetPartInstallationID, sqlcon, sqlTran);
        }

        /// <summary>
        /// An empty ID throws ArgumentException carrying the field name, and the DAL is never
        /// called.
        /// </summary>
        public void Delete(Guid GMaintenanceAssetPartInstallationID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceAssetPartInstallationID, "GMaintenanceAssetPartInstallationID");
            MaintenanceAssetPartInstallationDAL.Delete(GMaintenanceAssetPartInstallationID, sqlcon, sqlTran);
        }

        public List<MaintenanceAssetPartInstallationModel> SelectCurrentByChattels(Guid GCompanyID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GChattelsID, "GChattelsID");

            return MaintenanceAssetPartInstallationDAL.SelectCurrentByChattels(GCompanyID, GChattelsID, sqlcon, sqlTran);
        }

        /// <summary>
        /// An empty GKalaSerialID throws ArgumentException instead of producing an empty result.
        /// </summary>
        public List<MaintenanceAssetPartInstallationModel> SelectHistoryBySerial(Guid GCompanyID, Guid GKalaSerialID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GKalaSerialID, "GKalaSerialID");

            return MaintenanceAssetPartInstallationDAL.SelectHistoryBySerial(GCompanyID, GKalaSerialID, sqlcon, sqlTran);
        }

        /// <summary>
        /// RequireText rejects null, empty and whitespace-only text, so "   " throws. Non-blank
        /// text is passed on untrimmed, so " SN01 " reaches the DAL with its spaces.
        /// </summary>
        public List<MaintenanceAssetPartInstallationModel> SelectHistoryBySerialNo(Guid GCompanyID, string SerialNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireText(SerialNo, "SerialNo");

            return MaintenanceAssetPartInstallationDAL.SelectHistoryBySerialNo(GCompanyID, SerialNo, sqlcon, sqlTran);
        }
    }
}

/*
 * Gives business-layer access to per-Kala maintenance settings by guarding each call and then
 * delegating to the static MaintenanceKalaSettingDAL. Inserts and updates go through
 * MaintenanceBusinessRules.Validate, and lookups by id return null for a null model or Guid.Empty
 * instead of querying. Company-scoped queries call RequireCompany first. The optional connection
 * and transaction are forwarded untouched on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;


namespace DORSANEX.AssetsBLL
{
    [DataObject(true)]
    public class MaintenanceKalaSettingBLL
    {
        /// <summary>
        /// The DAL insert runs only after Validate returns without throwing; the Guid comes
        /// straight from the DAL.
        /// </summary>
        public Guid Insert(MaintenanceKalaSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceKalaSettingDAL.Insert(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// Null in, null out. Otherwise only GMaintenanceKalaSettingID is used, and that id is not
        /// checked for Guid.Empty here.
        /// </summary>
        public MaintenanceKalaSettingModel Select(MaintenanceKalaSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            return MaintenanceKalaSettingDAL.Select(model.GMaintenanceKalaSettingID, sqlcon, sqlTran);
        }
        /// <summary>
        /// An empty id returns null before any DAL call, so callers cannot tell it apart from a
        /// null the DAL may return.
        /// </summary>
        public MaintenanceKalaSettingModel Select(Guid GMaintenanceKalaSettingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceKalaSettingID == Guid.Empty) return null;
            return MaintenanceKalaSettingDAL.Select(GMaintenanceKalaSettingID, sqlcon, sqlTran);
        }
        public List<MaintenanceKalaSettingModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceKalaSettingDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }
        /// <summary>
        /// The checks run in a fixed order: Validate, then the non-empty id check, then the update.
        /// An exception from either check leaves the DAL untouched.
        /// </summary>
        public void Update(MaintenanceKalaSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceKalaSettingID, "GMaintenanceKalaSettingID");
            MaintenanceKalaSettingDAL.Update(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// A null model returns quietly. A non-null model is delegated to the Guid overload, which
        /// does the checking.
        /// </summary>
        public void Delete(MaintenanceKalaSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return;
            Delete(model.GMaintenanceKalaSettingID, sqlcon, sqlTran);
        }
        public void Delete(Guid GMaintenanceKalaSettingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceKalaSettingID, "GMaintenanceKalaSettingID");
            MaintenanceKalaSettingDAL.Delete(GMaintenanceKalaSettingID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Unlike the other queries this returns one model rather than a list, looked up by the
        /// company and Kala pair. Both ids must be non-empty, with company checked first.
        /// </summary>
        public MaintenanceKalaSettingModel SelectByKala(
            Guid GCompanyID,
            Guid GKalaID,
            SqlConnection sqlcon = null,
            SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GKalaID, "GKalaID");

            return MaintenanceKalaSettingDAL.SelectByKala(
                GCompanyID,
                GKalaID,
                sqlcon,
                sqlTran
            );
        }

        /// <summary>
        /// Guards only the company, like SelectAll; which settings count as active is decided
        /// inside the DAL call.
        /// </summary>
        public List<MaintenanceKalaSettingModel> SelectAllActive(
            Guid GCompanyID,
            SqlConnection sqlcon = null,
            SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);

            return MaintenanceKalaSettingDAL.SelectAllActive(
                GCompanyID,
                sqlcon,
                sqlTran
            );
        }


    }
}

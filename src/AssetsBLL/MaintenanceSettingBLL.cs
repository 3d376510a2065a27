/*
 * Wraps the maintenance-setting data-access calls with checks from MaintenanceBusinessRules.
 * Writes run the model check first, company-wide reads run the company check, and ID-based deletes
 * run the ID check, each before the matching MaintenanceSettingDAL call. The optional
 * SqlConnection and SqlTransaction are handed down unchanged, so several calls can share one
 * transaction the caller owns; this class never opens, commits or disposes them. It also passes
 * through three lookup tables that take no company argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// Business logic layer for Maintenance setting maintenance.
    /// </summary>
    [DataObject]
    public class MaintenanceSettingBLL
    {
        /// <summary>
        /// Empty public constructor; no fields are set, so every instance behaves the same.
        /// </summary>
        public MaintenanceSettingBLL()
        {
        }

        /// <summary>
        /// Validate's result is not inspected: whenever it returns, the DAL insert runs and its
        /// Guid is returned as is. Unlike Update, no ID check is made here.
        /// </summary>
        public Guid Insert(MaintenanceSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceSettingDAL.Insert(model, sqlcon, sqlTran);
        }

        public MaintenanceSettingModel Select(MaintenanceSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            // Routes through the Guid overload, so a model whose ID is Guid.Empty also yields null
            // instead of reaching the DAL.
            return this.Select(model.GMaintenanceSettingID, sqlcon, sqlTran);
        }

        public MaintenanceSettingModel Select(Guid GMaintenanceSettingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceSettingID == Guid.Empty) return null;
            return MaintenanceSettingDAL.Select(GMaintenanceSettingID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Returns a single model for the company, where SelectAll returns a list.
        /// </summary>
        public MaintenanceSettingModel SelectByCompany(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceSettingDAL.SelectByCompany(GCompanyID, sqlcon, sqlTran);
        }

        public List<MaintenanceSettingModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceSettingDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        public void Update(MaintenanceSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            // This runs after Validate and reads the model's ID, so the model must already be
            // non-null at this point.
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceSettingID, "GMaintenanceSettingID");
            MaintenanceSettingDAL.Update(model, sqlcon, sqlTran);
        }

        public void Delete(MaintenanceSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A null model is a silent no-op. An empty ID on a non-null model still goes through
            // the ID check in the Guid overload.
            if (model == null) return;
            this.Delete(model.GMaintenanceSettingID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceSettingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceSettingID, "GMaintenanceSettingID");
            MaintenanceSettingDAL.Delete(GMaintenanceSettingID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Return inventory list for UI lookup.
        /// </summary>
        public DataTable SelectInventoryLookup(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // No company filter or guard is applied here; the table comes straight from the DAL,
            // as with the two lookups below.
            return MaintenanceSettingDAL.SelectInventoryLookup(sqlcon, sqlTran);
        }

        public DataTable SelectReciveKindLookup(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return MaintenanceSettingDAL.SelectReciveKindLookup(sqlcon, sqlTran);
        }

        public DataTable SelectOrderKindLookup(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return MaintenanceSettingDAL.SelectOrderKindLookup(sqlcon, sqlTran);
        }
    }
}

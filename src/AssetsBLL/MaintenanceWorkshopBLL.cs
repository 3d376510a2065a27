/*
 * Provides maintenance workshop records through MaintenanceWorkshopDAL behind
 * MaintenanceBusinessRules checks. It offers company-scoped lists both of all workshops and of
 * those returned by the DAL's active query. Connection and transaction arguments flow to the DAL
 * unchanged, and this class neither opens nor closes them.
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
    /// Business logic layer for maintainance Workshop maintenance.
    /// </summary>
    [DataObject]
    public class MaintenanceWorkshopBLL
    {
        /// <summary>
        /// The class is stateless, so the empty constructor gives callers an instance with nothing
        /// to set up.
        /// </summary>
        public MaintenanceWorkshopBLL()
        {
        }

        public Guid Insert(MaintenanceWorkshopModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Insert checks the model only, and the returned Guid is whatever the DAL reports.
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceWorkshopDAL.Insert(model, sqlcon, sqlTran);
        }

        public MaintenanceWorkshopModel Select(MaintenanceWorkshopModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            // Calls the DAL directly, so an empty ID on the model is not converted to null as it
            // is in the Guid overload.
            return MaintenanceWorkshopDAL.Select(model.GMaintenanceWorkshopID, sqlcon, sqlTran);
        }

        public MaintenanceWorkshopModel Select(Guid GMaintenanceWorkshopID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceWorkshopID == Guid.Empty) return null;
            return MaintenanceWorkshopDAL.Select(GMaintenanceWorkshopID, sqlcon, sqlTran);
        }

        public List<MaintenanceWorkshopModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceWorkshopDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        public void Update(MaintenanceWorkshopModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            // This runs after Validate and reads the model's ID, so the model must be non-null
            // here.
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceWorkshopID, "GMaintenanceWorkshopID");
            MaintenanceWorkshopDAL.Update(model, sqlcon, sqlTran);
        }

        public void Delete(MaintenanceWorkshopModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A null model is a no-op; any other model goes through the ID check in the Guid
            // overload.
            if (model == null) return;
            this.Delete(model.GMaintenanceWorkshopID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceWorkshopID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceWorkshopID, "GMaintenanceWorkshopID");
            MaintenanceWorkshopDAL.Delete(GMaintenanceWorkshopID, sqlcon, sqlTran);
        }

        public List<MaintenanceWorkshopModel> SelectAllActive(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only the company is checked here. Any filtering to active workshops happens inside
            // MaintenanceWorkshopDAL.SelectAllActive, not in this layer.
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceWorkshopDAL.SelectAllActive(GCompanyID, sqlcon, sqlTran);
        }
    }
}

/*
 * Handles repair type definitions. Each method guards its input, then calls the static
 * MaintenanceRepairTypeDAL. Inserts and updates pass through MaintenanceBusinessRules.Validate.
 * Lookups by id return null for a null model or Guid.Empty without querying, and deletes require a
 * non-empty id. SelectAll and SelectAllActive both require a company. The optional SqlConnection
 * and SqlTransaction are forwarded unchanged.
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
    public class MaintenanceRepairTypeBLL
    {
        /// <summary>
        /// The constructor does nothing, and the class has no fields to set.
        /// </summary>
        public MaintenanceRepairTypeBLL()
        {

        }
        /// <summary>
        /// The DAL insert happens only after Validate returns without throwing; its returned Guid
        /// is passed back.
        /// </summary>
        public Guid Insert(MaintenanceRepairTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceRepairTypeDAL.Insert(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// Null returns null. Otherwise the model's GMaintenanceRepairTypeID goes to the DAL
        /// without an empty check.
        /// </summary>
        public MaintenanceRepairTypeModel Select(MaintenanceRepairTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            return MaintenanceRepairTypeDAL.Select(model.GMaintenanceRepairTypeID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Guid.Empty returns null before any DAL call.
        /// </summary>
        public MaintenanceRepairTypeModel Select(Guid GMaintenanceRepairTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceRepairTypeID == Guid.Empty) return null;
            return MaintenanceRepairTypeDAL.Select(GMaintenanceRepairTypeID, sqlcon, sqlTran);
        }
        public List<MaintenanceRepairTypeModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceRepairTypeDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Validate first, then RequireGuid on the type id; the update runs only if both return.
        /// </summary>
        public void Update(MaintenanceRepairTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceRepairTypeID, "GMaintenanceRepairTypeID");
            MaintenanceRepairTypeDAL.Update(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// A null model is ignored. Any other model goes through the Guid overload and its id
        /// check.
        /// </summary>
        public void Delete(MaintenanceRepairTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return;
            Delete(model.GMaintenanceRepairTypeID, sqlcon, sqlTran);
        }
        /// <summary>
        /// RequireGuid receives the field name with the id and must return before the DAL delete.
        /// </summary>
        public void Delete(Guid GMaintenanceRepairTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairTypeID, "GMaintenanceRepairTypeID");
            MaintenanceRepairTypeDAL.Delete(GMaintenanceRepairTypeID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Guards only the company, the same as SelectAll; the DAL decides which repair types are
        /// active.
        /// </summary>
        public List<MaintenanceRepairTypeModel> SelectAllActive(
    Guid GCompanyID,
    SqlConnection sqlcon = null,
    SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);

            return MaintenanceRepairTypeDAL.SelectAllActive(
                GCompanyID,
                sqlcon,
                sqlTran
            );
        }



    }
}

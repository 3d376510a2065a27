/*
 * Business-layer facade for used-part records of maintenance repairs. Each method applies the
 * shared maintenance rule checks, then hands off to the matching data-access call. The optional
 * connection and transaction are passed through unchanged, so several calls can share one database
 * transaction that the caller opens and commits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// The System.ComponentModel attribute lets design-time data-source tools list this class as a
    /// data object.
    /// </summary>
    [DataObject]
    public class MaintenanceRepairUsedPartBLL
    {
        public MaintenanceRepairUsedPartBLL()
        {
        }

        /// <summary>
        /// Validation runs before the data-access insert, so a model that fails the rules never
        /// reaches the database. The returned Guid is whatever the data layer reports for the new
        /// row.
        /// </summary>
        public Guid Insert(MaintenanceRepairUsedPartModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceRepairUsedPartDAL.Insert(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model returns null without a query. Otherwise only the model's id is used, and,
        /// unlike the Guid overload, an empty id is still sent to the data layer.
        /// </summary>
        public MaintenanceRepairUsedPartModel Select(MaintenanceRepairUsedPartModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            return MaintenanceRepairUsedPartDAL.Select(model.GMaintenanceRepairUsedPartID, sqlcon, sqlTran);
        }

        /// <summary>
        /// An empty Guid short-circuits to null instead of querying.
        /// </summary>
        public MaintenanceRepairUsedPartModel Select(Guid GMaintenanceRepairUsedPartID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceRepairUsedPartID == Guid.Empty) return null;
            return MaintenanceRepairUsedPartDAL.Select(GMaintenanceRepairUsedPartID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Company scope is checked before listing all records for that company.
        /// </summary>
        public List<MaintenanceRepairUsedPartModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceRepairUsedPartDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        /// <summary>
        /// The model rules run first, then the id must be non-empty, because an update needs an
        /// existing row to target.
        /// </summary>
        public void Update(MaintenanceRepairUsedPartModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceRepairUsedPartID, "GMaintenanceRepairUsedPartID");
            MaintenanceRepairUsedPartDAL.Update(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model is a silent no-op. Otherwise this forwards to the Guid overload, so the
        /// same id check applies.
        /// </summary>
        public void Delete(MaintenanceRepairUsedPartModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return;
            Delete(model.GMaintenanceRepairUsedPartID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceRepairUsedPartID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairUsedPartID, "GMaintenanceRepairUsedPartID");
            MaintenanceRepairUsedPartDAL.Delete(GMaintenanceRepairUsedPartID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Both the company and the repair-order item id must pass their checks before the lookup
        /// runs.
        /// </summary>
        public List<MaintenanceRepairUsedPartModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");
            return MaintenanceRepairUsedPartDAL.SelectByRepairOrderItem(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Same pattern as the item lookup, keyed by a repair attempt instead.
        /// </summary>
        public List<MaintenanceRepairUsedPartModel> SelectByAttempt(Guid GCompanyID, Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairAttemptID, "GMaintenanceRepairAttemptID");
            return MaintenanceRepairUsedPartDAL.SelectByAttempt(GCompanyID, GMaintenanceRepairAttemptID, sqlcon, sqlTran);
        }
    }
}

/*
 * Connects callers to MaintenanceFailureTypeDAL for failure type records, validating through
 * MaintenanceBusinessRules before each write. Validate requires non-blank FailureTypeCode and
 * FailureTypeTitle and a non-negative DisplayOrder. Updates and deletes also need a non-empty ID.
 * SelectAllActive is a second company-wide read next to SelectAll, and each method forwards the
 * optional connection and transaction unchanged.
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
    public class MaintenanceFailureTypeBLL
    {
        public MaintenanceFailureTypeBLL()
        {
        }

        /// <summary>
        /// A blank code or title, or a negative DisplayOrder, throws before the insert reaches the
        /// DAL.
        /// </summary>
        public Guid Insert(MaintenanceFailureTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceFailureTypeDAL.Insert(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model returns null, and otherwise its ID is forwarded even when empty.
        /// </summary>
        public MaintenanceFailureTypeModel Select(MaintenanceFailureTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return null;

            return MaintenanceFailureTypeDAL.Select(model.GMaintenanceFailureTypeID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Guid.Empty returns null without querying.
        /// </summary>
        public MaintenanceFailureTypeModel Select(Guid GMaintenanceFailureTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceFailureTypeID == Guid.Empty)
                return null;

            return MaintenanceFailureTypeDAL.Select(GMaintenanceFailureTypeID, sqlcon, sqlTran);
        }

        public List<MaintenanceFailureTypeModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceFailureTypeDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Validation precedes the ID check so a null model fails with ArgumentNullException before
        /// its ID is read.
        /// </summary>
        public void Update(MaintenanceFailureTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceFailureTypeID, "GMaintenanceFailureTypeID");

            MaintenanceFailureTypeDAL.Update(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model does nothing, while an empty ID throws in the Guid overload.
        /// </summary>
        public void Delete(MaintenanceFailureTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return;

            Delete(model.GMaintenanceFailureTypeID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceFailureTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceFailureTypeID, "GMaintenanceFailureTypeID");
            MaintenanceFailureTypeDAL.Delete(GMaintenanceFailureTypeID, sqlcon, sqlTran);
        }

        /// <summary>
        /// It takes the same company argument as SelectAll and calls a separate DAL method.
        /// </summary>
        public List<MaintenanceFailureTypeModel> SelectAllActive(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceFailureTypeDAL.SelectAllActive(GCompanyID, sqlcon, sqlTran);
        }
    }
}

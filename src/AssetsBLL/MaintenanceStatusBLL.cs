/*
 * Applies MaintenanceBusinessRules checks and then delegates to MaintenanceStatusDAL for
 * maintenance status records. Company-scoped lists are offered both in full and filtered by a
 * status type code. Connection and transaction arguments go to the DAL untouched, which lets a
 * caller run these calls inside its own transaction.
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
    /// Business logic layer for maintenance status code maintenance.
    /// </summary>
    [DataObject]
    public class MaintenanceStatusBLL
    {
        /// <summary>Initializes a new instance of the <see cref="MaintenanceStatusBLL"/> class.</summary>
        public MaintenanceStatusBLL()
        {
        }

        public Guid Insert(MaintenanceStatusModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceStatusDAL.Insert(model, sqlcon, sqlTran);
        }

        public MaintenanceStatusModel Select(MaintenanceStatusModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            // Calls the DAL directly instead of the Guid overload, so an empty ID is not
            // short-circuited to null here. For example, a model holding Guid.Empty reaches
            // MaintenanceStatusDAL.Select, while Select(Guid.Empty) returns null.
            return MaintenanceStatusDAL.Select(model.GMaintenanceStatusID, sqlcon, sqlTran);
        }

        public MaintenanceStatusModel Select(Guid GMaintenanceStatusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceStatusID == Guid.Empty) return null;
            return MaintenanceStatusDAL.Select(GMaintenanceStatusID, sqlcon, sqlTran);
        }

        public List<MaintenanceStatusModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceStatusDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        public void Update(MaintenanceStatusModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            // The model is read for its ID after Validate returns, so it must be non-null by this
            // point.
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceStatusID, "GMaintenanceStatusID");
            MaintenanceStatusDAL.Update(model, sqlcon, sqlTran);
        }

        public void Delete(MaintenanceStatusModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A null model means there is nothing to delete, and the method returns without
            // touching the DAL.
            if (model == null) return;
            this.Delete(model.GMaintenanceStatusID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceStatusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceStatusID, "GMaintenanceStatusID");
            MaintenanceStatusDAL.Delete(GMaintenanceStatusID, sqlcon, sqlTran);
        }

        public List<MaintenanceStatusModel> SelectByStatusType(Guid GCompanyID, Byte StatusTypeCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only the company is checked. StatusTypeCode is a Byte, so it is limited to 0 through
            // 255 and is passed on unchanged.
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceStatusDAL.SelectByStatusType(GCompanyID, StatusTypeCode, sqlcon, sqlTran);
        }
    }
}

/*
 * Manages rules for moving between maintenance status codes, using the usual create, read, update
 * and delete path through MaintenanceStatusTransitionDAL. It adds two queries over these rules.
 * SelectFromStatus lists the rules leaving a given status, and IsTransitionAllowed gives a yes or
 * no answer for one from, to and operation code combination. Every method that takes a company ID
 * runs the company check first, but the status and operation codes are not checked here.
 * Connection and transaction arguments are passed through unchanged.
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
    /// Business logic layer for maintenance status transition rule maintenance.
    /// </summary>
    [DataObject]
    public class MaintenanceStatusTransitionBLL
    {
        /// <summary>Initializes a new instance of the <see cref="MaintenanceStatusTransitionBLL"/> class.</summary>
        public MaintenanceStatusTransitionBLL()
        {
        }

        public Guid Insert(MaintenanceStatusTransitionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Validate is the only check on insert; this layer does not compare the rule's codes
            // against existing status records.
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceStatusTransitionDAL.Insert(model, sqlcon, sqlTran);
        }

        public MaintenanceStatusTransitionModel Select(MaintenanceStatusTransitionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            // Skips the empty-ID guard of the Guid overload by calling the DAL directly.
            return MaintenanceStatusTransitionDAL.Select(model.GMaintenanceStatusTransitionID, sqlcon, sqlTran);
        }

        public MaintenanceStatusTransitionModel Select(Guid GMaintenanceStatusTransitionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceStatusTransitionID == Guid.Empty) return null;
            return MaintenanceStatusTransitionDAL.Select(GMaintenanceStatusTransitionID, sqlcon, sqlTran);
        }

        public List<MaintenanceStatusTransitionModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceStatusTransitionDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        public void Update(MaintenanceStatusTransitionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            // The model is read for its ID after Validate, so a null model must not get this far.
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceStatusTransitionID, "GMaintenanceStatusTransitionID");
            MaintenanceStatusTransitionDAL.Update(model, sqlcon, sqlTran);
        }

        public void Delete(MaintenanceStatusTransitionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return;
            // A null model returns quietly; otherwise the ID check happens in the Guid overload.
            this.Delete(model.GMaintenanceStatusTransitionID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceStatusTransitionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceStatusTransitionID, "GMaintenanceStatusTransitionID");
            MaintenanceStatusTransitionDAL.Delete(GMaintenanceStatusTransitionID, sqlcon, sqlTran);
        }

        public List<MaintenanceStatusTransitionModel> SelectFromStatus(Guid GCompanyID, Byte StatusTypeCode, Int32 FromStatusCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            // FromStatusCode is not range-checked here; any Int32, including zero or a negative
            // value, reaches the DAL as given.
            return MaintenanceStatusTransitionDAL.SelectFromStatus(GCompanyID, StatusTypeCode, FromStatusCode, sqlcon, sqlTran);
        }

        /// <summary>
        /// The Boolean comes straight from the DAL, and this layer adds only the company check. For
        /// example, with StatusTypeCode 1, FromStatusCode 10, ToStatusCode 20 and OperationCode 3,
        /// all four values reach the DAL unchanged. StatusTypeCode is held to 0 through 255 by its
        /// Byte type.
        /// </summary>
        public Boolean IsTransitionAllowed(Guid GCompanyID, Byte StatusTypeCode, Int32 FromStatusCode, Int32 ToStatusCode, Int32 OperationCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceStatusTransitionDAL.IsTransitionAllowed(GCompanyID, StatusTypeCode, FromStatusCode, ToStatusCode, OperationCode, sqlcon, sqlTran);
        }
    }
}

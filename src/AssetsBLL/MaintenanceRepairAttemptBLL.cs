/*
 * Handles repair attempts, which are grouped under a repair order item. It guards each request and
 * forwards it to the static MaintenanceRepairAttemptDAL. Writes pass through
 * MaintenanceBusinessRules.Validate, and deletes and updates also require a non-empty attempt id.
 * Queries by company, or by company and order item, check those ids first. GetNextAttemptNo
 * exposes the DAL's next attempt number for an order item, so a caller can number a new attempt
 * before Insert. Connection and transaction arguments are optional and handed to the DAL
 * unchanged.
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
    public class MaintenanceRepairAttemptBLL
    {
        /// <summary>
        /// Validate must return without throwing before the DAL insert runs; the new id is returned
        /// as the DAL gives it.
        /// </summary>
        public Guid Insert(MaintenanceRepairAttemptModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceRepairAttemptDAL.Insert(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// Returns null for a null model. For any other model its GMaintenanceRepairAttemptID is
        /// sent to the DAL even if it is Guid.Empty.
        /// </summary>
        public MaintenanceRepairAttemptModel Select(MaintenanceRepairAttemptModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            return MaintenanceRepairAttemptDAL.Select(model.GMaintenanceRepairAttemptID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Guid.Empty returns null immediately, avoiding a database call for an id that was never
        /// set.
        /// </summary>
        public MaintenanceRepairAttemptModel Select(Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceRepairAttemptID == Guid.Empty) return null;
            return MaintenanceRepairAttemptDAL.Select(GMaintenanceRepairAttemptID, sqlcon, sqlTran);
        }
        public List<MaintenanceRepairAttemptModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceRepairAttemptDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Validate comes first, then the attempt id must be non-empty. Example: a valid model with
        /// GMaintenanceRepairAttemptID = Guid.Empty passes Validate and stops at RequireGuid.
        /// </summary>
        public void Update(MaintenanceRepairAttemptModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceRepairAttemptID, "GMaintenanceRepairAttemptID");
            MaintenanceRepairAttemptDAL.Update(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// A null model is a no-op. Otherwise the Guid overload applies the id check.
        /// </summary>
        public void Delete(MaintenanceRepairAttemptModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return;
            Delete(model.GMaintenanceRepairAttemptID, sqlcon, sqlTran);
        }
        /// <summary>
        /// RequireGuid gets the field name as text together with the id; the DAL delete runs only
        /// after it returns.
        /// </summary>
        public void Delete(Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairAttemptID, "GMaintenanceRepairAttemptID");
            MaintenanceRepairAttemptDAL.Delete(GMaintenanceRepairAttemptID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Company and then order item id are required before the DAL returns the attempts for that
        /// item.
        /// </summary>
        public List<MaintenanceRepairAttemptModel> SelectByRepairOrderItem(
            Guid GCompanyID,
            Guid GMaintenanceRepairOrderItemID,
            SqlConnection sqlcon = null,
            SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            return MaintenanceRepairAttemptDAL.SelectByRepairOrderItem(
                GCompanyID,
                GMaintenanceRepairOrderItemID,
                sqlcon,
                sqlTran
            );
        }

        /// <summary>
        /// Applies the same two guards as SelectByRepairOrderItem. The int itself is computed by
        /// MaintenanceRepairAttemptDAL.GetNextAttemptNo from the company and order item, and this
        /// method returns it unchanged.
        /// </summary>
        public int GetNextAttemptNo(
            Guid GCompanyID,
            Guid GMaintenanceRepairOrderItemID,
            SqlConnection sqlcon = null,
            SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            return MaintenanceRepairAttemptDAL.GetNextAttemptNo(
                GCompanyID,
                GMaintenanceRepairOrderItemID,
                sqlcon,
                sqlTran
            );
        }


    }
}

/*
 * Manages repair cost records. It runs MaintenanceBusinessRules guards, or null and Guid.Empty
 * checks, before each call to the static MaintenanceRepairCostDAL. Costs can be listed by company,
 * by repair order item or by repair attempt. Every list query checks the company id before the
 * second id. Optional connection and transaction arguments pass through unchanged to each DAL
 * call.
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
    public class MaintenanceRepairCostBLL
    {
        /// <summary>
        /// The insert reaches the DAL only if Validate returns without throwing; the returned Guid
        /// is the DAL's.
        /// </summary>
        public Guid Insert(MaintenanceRepairCostModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceRepairCostDAL.Insert(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// A null model gives null. A non-null model is looked up by GMaintenanceRepairCostID, with
        /// no empty-id check in this overload.
        /// </summary>
        public MaintenanceRepairCostModel Select(MaintenanceRepairCostModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            return MaintenanceRepairCostDAL.Select(model.GMaintenanceRepairCostID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Returns null for Guid.Empty without touching the DAL.
        /// </summary>
        public MaintenanceRepairCostModel Select(Guid GMaintenanceRepairCostID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceRepairCostID == Guid.Empty) return null;
            return MaintenanceRepairCostDAL.Select(GMaintenanceRepairCostID, sqlcon, sqlTran);
        }
        public List<MaintenanceRepairCostModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceRepairCostDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Checks run in this order: Validate, then RequireGuid on the cost id, then the DAL
        /// update. A failure in either check stops the update.
        /// </summary>
        public void Update(MaintenanceRepairCostModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceRepairCostID, "GMaintenanceRepairCostID");
            MaintenanceRepairCostDAL.Update(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// Does nothing for null. Otherwise it defers to the Guid overload so the id rule lives in
        /// one place.
        /// </summary>
        public void Delete(MaintenanceRepairCostModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return;
            Delete(model.GMaintenanceRepairCostID, sqlcon, sqlTran);
        }
        /// <summary>
        /// The id must be non-empty before the DAL delete is called.
        /// </summary>
        public void Delete(Guid GMaintenanceRepairCostID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairCostID, "GMaintenanceRepairCostID");
            MaintenanceRepairCostDAL.Delete(GMaintenanceRepairCostID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Requires a company and a repair order item id, in that order, and returns the DAL's list
        /// as is.
        /// </summary>
        public List<MaintenanceRepairCostModel> SelectByRepairOrderItem(
            Guid GCompanyID,
            Guid GMaintenanceRepairOrderItemID,
            SqlConnection sqlcon = null,
            SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            return MaintenanceRepairCostDAL.SelectByRepairOrderItem(
                GCompanyID,
                GMaintenanceRepairOrderItemID,
                sqlcon,
                sqlTran
            );
        }
        /// <summary>
        /// Same guard sequence as SelectByRepairOrderItem, but filtered by repair attempt id.
        /// </summary>
        public List<MaintenanceRepairCostModel> SelectByAttempt(
            Guid GCompanyID,
            Guid GMaintenanceRepairAttemptID,
            SqlConnection sqlcon = null,
            SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairAttemptID, "GMaintenanceRepairAttemptID");

            return MaintenanceRepairCostDAL.SelectByAttempt(
                GCompanyID,
                GMaintenanceRepairAttemptID,
                sqlcon,
                sqlTran
            );
        }
    }
}

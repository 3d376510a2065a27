/*
 * Validates maintenance stock link operations and forwards them to MaintenanceStockLinkDAL. It
 * covers single-record create, read, update and delete, plus lists by company, by repair order and
 * by repair order item. Writes pass the model through Validate, ID-based operations pass the ID
 * through RequireGuid, and scoped reads pass the company through RequireCompany, in each case
 * before the DAL call. The connection and transaction arguments are handed down unchanged, so a
 * caller can group a link change with other work in one transaction it owns.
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
    /// Business logic layer for Maintenance stock link maintenance.
    /// </summary>
    [DataObject]
    public class MaintenanceStockLinkBLL
    {
        /// <summary>
        /// No fields are set, and instances carry no state between calls.
        /// </summary>
        public MaintenanceStockLinkBLL()
        {
        }

        /// <summary>
        /// Returns the Guid that the DAL insert returns. Unlike Update, no ID check is made here.
        /// </summary>
        public Guid Insert(MaintenanceStockLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceStockLinkDAL.Insert(model, sqlcon, sqlTran);
        }

        public MaintenanceStockLinkModel Select(MaintenanceStockLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            // Uses the DAL directly, so an empty ID on the model is sent on instead of producing
            // null.
            return MaintenanceStockLinkDAL.Select(model.GMaintenanceStockLinkID, sqlcon, sqlTran);
        }

        public MaintenanceStockLinkModel Select(Guid GMaintenanceStockLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceStockLinkID == Guid.Empty) return null;
            return MaintenanceStockLinkDAL.Select(GMaintenanceStockLinkID, sqlcon, sqlTran);
        }

        public List<MaintenanceStockLinkModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceStockLinkDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        public void Update(MaintenanceStockLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            // RequireGuid follows Validate and reads the model's ID, so the model must be non-null
            // by here.
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceStockLinkID, "GMaintenanceStockLinkID");
            MaintenanceStockLinkDAL.Update(model, sqlcon, sqlTran);
        }

        public void Delete(MaintenanceStockLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A null model is ignored without error and without a DAL call.
            if (model == null) return;
            this.Delete(model.GMaintenanceStockLinkID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceStockLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceStockLinkID, "GMaintenanceStockLinkID");
            MaintenanceStockLinkDAL.Delete(GMaintenanceStockLinkID, sqlcon, sqlTran);
        }

        public List<MaintenanceStockLinkModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            // The company check precedes the parent ID check, and both run before the query.
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");
            return MaintenanceStockLinkDAL.SelectByRepairOrder(GCompanyID, GMaintenanceRepairOrderID, sqlcon, sqlTran);
        }

        public List<MaintenanceStockLinkModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            // Same order as the repair order lookup, applied to the item ID.
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");
            return MaintenanceStockLinkDAL.SelectByRepairOrderItem(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }
    }
}

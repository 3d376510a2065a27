/*
 * Wraps MaintenanceAssetOperationLinkDAL with argument checks from MaintenanceBusinessRules.
 * Insert and Update run the model's Validate overload, deletes and the repair-order lookups
 * require non-empty IDs, and everything else forwards straight to the DAL. Each method takes an
 * optional SqlConnection and SqlTransaction and passes them on unchanged, so several calls can
 * share one transaction owned by the caller. The class keeps no state of its own.
 */
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class MaintenanceAssetOperationLinkBLL
    {
        public MaintenanceAssetOperationLinkBLL()
        {
        }

        /// <summary>
        /// Validation throws before any database work, so an invalid model never reaches the DAL.
        /// The link ID itself is not checked here, and the returned ID comes from the DAL.
        /// </summary>
        public Guid Insert(MaintenanceAssetOperationLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceAssetOperationLinkDAL.Insert(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model yields null. Otherwise the model's ID goes to the DAL as is, without the
        /// Guid.Empty short-circuit of the Guid overload.
        /// </summary>
        public MaintenanceAssetOperationLinkModel Select(MaintenanceAssetOperationLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return null;

            return MaintenanceAssetOperationLinkDAL.Select(model.GMaintenanceAssetOperationLinkID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Guid.Empty returns null without touching the database.
        /// </summary>
        public MaintenanceAssetOperationLinkModel Select(Guid GMaintenanceAssetOperationLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceAssetOperationLinkID == Guid.Empty)
                return null;

            return MaintenanceAssetOperationLinkDAL.Select(GMaintenanceAssetOperationLinkID, sqlcon, sqlTran);
        }

        public List<MaintenanceAssetOperationLinkModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceAssetOperationLinkDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Validate runs first, so a null model raises ArgumentNullException before the ID is read.
        /// An empty ID then raises ArgumentException naming GMaintenanceAssetOperationLinkID.
        /// </summary>
        public void Update(MaintenanceAssetOperationLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceAssetOperationLinkID, "GMaintenanceAssetOperationLinkID");

            MaintenanceAssetOperationLinkDAL.Update(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model is silently ignored, while a model with an empty ID falls through to the
        /// Guid overload and throws.
        /// </summary>
        public void Delete(MaintenanceAssetOperationLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return;

            Delete(model.GMaintenanceAssetOperationLinkID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceAssetOperationLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceAssetOperationLinkID, "GMaintenanceAssetOperationLinkID");
            MaintenanceAssetOperationLinkDAL.Delete(GMaintenanceAssetOperationLinkID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Both IDs are checked before the query, so an empty repair order ID throws
        /// ArgumentException rather than returning an empty list.
        /// </summary>
        public List<MaintenanceAssetOperationLinkModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");

            return MaintenanceAssetOperationLinkDAL.SelectByRepairOrder(GCompanyID, GMaintenanceRepairOrderID, sqlcon, sqlTran);
        }

        public List<MaintenanceAssetOperationLinkModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            return MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }
    }
}

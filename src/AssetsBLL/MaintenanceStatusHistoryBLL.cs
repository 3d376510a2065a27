/*
 * Records and reads maintenance status history entries through MaintenanceStatusHistoryDAL; the
 * class has insert and read methods only, with no update or delete. Reads can be scoped to a
 * company, a repair order or a repair order item. The two narrower lookups put both the company
 * and the parent ID through their checks before the DAL is queried. Connection and transaction
 * arguments are passed down unchanged.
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
    /// Business logic layer for maintenance status history maintenance.
    /// </summary>
    [DataObject]
    public class MaintenanceStatusHistoryBLL
    {
        /// <summary>Initializes a new instance of the <see cref="MaintenanceStatusHistoryBLL"/> class.</summary>
        public MaintenanceStatusHistoryBLL()
        {
        }

        public Guid Insert(MaintenanceStatusHistoryModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Insert validates the model but makes no ID check; the returned Guid is whatever the
            // DAL insert returns.
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceStatusHistoryDAL.Insert(model, sqlcon, sqlTran);
        }

        public MaintenanceStatusHistoryModel Select(MaintenanceStatusHistoryModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            // Goes straight to the DAL, so an empty ID on the model is not turned into null the
            // way Select(Guid) does it.
            return MaintenanceStatusHistoryDAL.Select(model.GMaintenanceStatusHistoryID, sqlcon, sqlTran);
        }

        public MaintenanceStatusHistoryModel Select(Guid GMaintenanceStatusHistoryID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceStatusHistoryID == Guid.Empty) return null;
            return MaintenanceStatusHistoryDAL.Select(GMaintenanceStatusHistoryID, sqlcon, sqlTran);
        }

        public List<MaintenanceStatusHistoryModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceStatusHistoryDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        public List<MaintenanceStatusHistoryModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            // The company check comes first and the repair order ID check second. If both are
            // empty, the company check is the one reached first.
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");
            return MaintenanceStatusHistoryDAL.SelectByRepairOrder(GCompanyID, GMaintenanceRepairOrderID, sqlcon, sqlTran);
        }

        public List<MaintenanceStatusHistoryModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            // Same order as above, applied to the repair order item ID instead of the order ID.
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");
            return MaintenanceStatusHistoryDAL.SelectByRepairOrderItem(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }
    }
}

/*
 * Wraps the data access for maintenance inspection records. Each public method first runs a guard,
 * either a MaintenanceBusinessRules call or a plain null or Guid.Empty check. It then passes the
 * same values to the static MaintenanceInspectionDAL method of the same name. The class has no
 * fields, so instances carry no state between calls. Every method takes an optional SqlConnection
 * and SqlTransaction and hands them to the DAL unchanged; what a null value for them means is
 * decided there.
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
    /// DataObject(true) from System.ComponentModel marks the class for design-time data-source
    /// tools such as ObjectDataSource, which list its public methods.
    /// </summary>
    [DataObject(true)]
    public class MaintenanceInspectionBLL
    {
        /// <summary>
        /// Validate runs before the DAL call, so the insert happens only if Validate returns
        /// without throwing. The returned Guid is whatever MaintenanceInspectionDAL.Insert returns.
        /// </summary>
        public Guid Insert(MaintenanceInspectionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceInspectionDAL.Insert(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// A null model yields null with no DAL call. Otherwise only GMaintenanceInspectionID is
        /// read, and unlike the Guid overload an empty id is passed on to the DAL as it is.
        /// </summary>
        public MaintenanceInspectionModel Select(MaintenanceInspectionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return null;
            return MaintenanceInspectionDAL.Select(model.GMaintenanceInspectionID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Guid.Empty short-circuits to null without a database call; any other id goes to the DAL.
        /// </summary>
        public MaintenanceInspectionModel Select(Guid GMaintenanceInspectionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceInspectionID == Guid.Empty) return null;
            return MaintenanceInspectionDAL.Select(GMaintenanceInspectionID, sqlcon, sqlTran);
        }
        public List<MaintenanceInspectionModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceInspectionDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }
        /// <summary>
        /// Validate runs before the id check, so a model that would fail both stops at Validate.
        /// Only when both return does the DAL update run.
        /// </summary>
        public void Update(MaintenanceInspectionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceInspectionID, "GMaintenanceInspectionID");
            MaintenanceInspectionDAL.Update(model, sqlcon, sqlTran);
        }
        /// <summary>
        /// A null model is ignored without error. A model whose id is Guid.Empty goes on to the
        /// Guid overload and reaches RequireGuid there.
        /// </summary>
        public void Delete(MaintenanceInspectionModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null) return;
            Delete(model.GMaintenanceInspectionID, sqlcon, sqlTran);
        }
        public void Delete(Guid GMaintenanceInspectionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceInspectionID, "GMaintenanceInspectionID");
            MaintenanceInspectionDAL.Delete(GMaintenanceInspectionID, sqlcon, sqlTran);
        }
        /// <summary>
        /// The company is checked first and then the repair order item id; both must pass before
        /// the DAL query runs.
        /// </summary>
        public List<MaintenanceInspectionModel> SelectByRepairOrderItem(
            Guid GCompanyID,
            Guid GMaintenanceRepairOrderItemID,
            SqlConnection sqlcon = null,
            SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            return MaintenanceInspectionDAL.SelectByRepairOrderItem(
                GCompanyID,
                GMaintenanceRepairOrderItemID,
                sqlcon,
                sqlTran
            );
        }
        /// <summary>
        /// Follows the same guard order as SelectByRepairOrderItem, but the second id checked and
        /// passed is the repair attempt id.
        /// </summary>
        public List<MaintenanceInspectionModel> SelectByAttempt(
            Guid GCompanyID,
            Guid GMaintenanceRepairAttemptID,
            SqlConnection sqlcon = null,
            SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairAttemptID, "GMaintenanceRepairAttemptID");

            return MaintenanceInspectionDAL.SelectByAttempt(
                GCompanyID,
                GMaintenanceRepairAttemptID,
                sqlcon,
                sqlTran
            );
        }

    }
}

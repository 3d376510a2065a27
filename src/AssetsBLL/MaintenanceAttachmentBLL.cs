/*
 * Sits between callers and MaintenanceAttachmentDAL for maintenance attachment records, running
 * MaintenanceBusinessRules checks before each write and each filtered lookup. Validate requires a
 * repair order ID plus non-blank FileName and FilePath, so a record cannot be saved without them.
 * Lookups filter by repair order, repair order item or repair attempt, and each of these IDs must
 * be non-empty. The connection and transaction parameters are optional and are forwarded to the
 * DAL unchanged.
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
    public class MaintenanceAttachmentBLL
    {
        public MaintenanceAttachmentBLL()
        {
        }

        /// <summary>
        /// Validate throws on a null model, an empty GMaintenanceRepairOrderID, or a blank FileName
        /// or FilePath before the insert. The returned ID is whatever the DAL produces.
        /// </summary>
        public Guid Insert(MaintenanceAttachmentModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            return MaintenanceAttachmentDAL.Insert(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model returns null. Otherwise its ID is passed to the DAL as is, including
        /// Guid.Empty.
        /// </summary>
        public MaintenanceAttachmentModel Select(MaintenanceAttachmentModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return null;

            return MaintenanceAttachmentDAL.Select(model.GMaintenanceAttachmentID, sqlcon, sqlTran);
        }

        /// <summary>
        /// Guid.Empty returns null without a database round trip.
        /// </summary>
        public MaintenanceAttachmentModel Select(Guid GMaintenanceAttachmentID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceAttachmentID == Guid.Empty)
                return null;

            return MaintenanceAttachmentDAL.Select(GMaintenanceAttachmentID, sqlcon, sqlTran);
        }

        public List<MaintenanceAttachmentModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceAttachmentDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        /// <summary>
        /// The model is validated before its ID is read, so a null model throws
        /// ArgumentNullException. A valid model with an empty ID throws ArgumentException.
        /// </summary>
        public void Update(MaintenanceAttachmentModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceAttachmentID, "GMaintenanceAttachmentID");

            MaintenanceAttachmentDAL.Update(model, sqlcon, sqlTran);
        }

        /// <summary>
        /// A null model is ignored without error, while an empty ID is left to the Guid overload to
        /// reject.
        /// </summary>
        public void Delete(MaintenanceAttachmentModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return;

            Delete(model.GMaintenanceAttachmentID, sqlcon, sqlTran);
        }

        /// <summary>
        /// RequireGuid throws on Guid.Empty, so the DAL delete only runs for a set ID.
        /// </summary>
        public void Delete(Guid GMaintenanceAttachmentID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceAttachmentID, "GMaintenanceAttachmentID");
            MaintenanceAttachmentDAL.Delete(GMaintenanceAttachmentID, sqlcon, sqlTran);
        }

        public List<MaintenanceAttachmentModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");

            return MaintenanceAttachmentDAL.SelectByRepairOrder(GCompanyID, GMaintenanceRepairOrderID, sqlcon, sqlTran);
        }

        public List<MaintenanceAttachmentModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            return MaintenanceAttachmentDAL.SelectByRepairOrderItem(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }

        /// <summary>
        /// This is the only lookup keyed by GMaintenanceRepairAttemptID, and an empty attempt ID
        /// throws before the query.
        /// </summary>
        public List<MaintenanceAttachmentModel> SelectByAttempt(Guid GCompanyID, Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairAttemptID, "GMaintenanceRepairAttemptID");

            return MaintenanceAttachmentDAL.SelectByAttempt(GCompanyID, GMaintenanceRepairAttemptID, sqlcon, sqlTran);
        }
    }
}

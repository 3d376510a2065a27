/*
 * Stores files attached to maintenance records and lists them for a company, a repair order, a
 * repair order item or a repair attempt. Every list is sorted by FileName and filtered by company
 * as well as by the chosen parent. Each call forwards the optional connection and transaction to
 * SqlHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceAttachmentDAL
    {
        /// <summary>
        /// Creates the key only when it is Empty and returns the same value the model now holds, so
        /// the caller can refer to the new row at once.
        /// </summary>
        public static Guid Insert(MaintenanceAttachmentModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceAttachmentID == Guid.Empty)
                model.GMaintenanceAttachmentID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceAttachment", model, sqlcon, sqlTran);
            return model.GMaintenanceAttachmentID;
        }

        public static MaintenanceAttachmentModel Select(Guid GMaintenanceAttachmentID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The key alone selects the row; no company check is made here.
            return SqlHelper.First<MaintenanceAttachmentModel>("SELECT * FROM MaintenanceAttachment WHERE GMaintenanceAttachmentID = @GMaintenanceAttachmentID", new { GMaintenanceAttachmentID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAttachmentModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceAttachmentModel>("SELECT * FROM MaintenanceAttachment WHERE GCompanyID = @GCompanyID ORDER BY FileName", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceAttachmentModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The row is found through the GMaintenanceAttachmentID column named in the second
            // argument, and the values written come from the model.
            SqlHelper.Update("MaintenanceAttachment", "GMaintenanceAttachmentID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceAttachmentID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Removes only the row with this key, with no company condition.
            SqlHelper.Execute("DELETE FROM MaintenanceAttachment WHERE GMaintenanceAttachmentID = @GMaintenanceAttachmentID", new { GMaintenanceAttachmentID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAttachmentModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Returns rows whose GMaintenanceRepairOrderID matches, whatever their item or attempt
            // columns hold.
            return SqlHelper.Query<MaintenanceAttachmentModel>("SELECT * FROM MaintenanceAttachment WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID ORDER BY FileName", new { GCompanyID, GMaintenanceRepairOrderID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAttachmentModel> SelectByRepairOrderItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceAttachmentModel>("SELECT * FROM MaintenanceAttachment WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID ORDER BY FileName", new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAttachmentModel> SelectByAttempt(Guid GCompanyID, Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The narrowest scope: the attachments of one repair attempt, in FileName order.
            return SqlHelper.Query<MaintenanceAttachmentModel>("SELECT * FROM MaintenanceAttachment WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairAttemptID = @GMaintenanceRepairAttemptID ORDER BY FileName", new { GCompanyID, GMaintenanceRepairAttemptID }, sqlcon, sqlTran);
        }
    }
}

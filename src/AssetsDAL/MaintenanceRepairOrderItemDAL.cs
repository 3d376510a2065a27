/*
 * Reads and writes repair order items. Every read goes through the shared Rows text, so each item
 * carries the SerialForce of its kala, which is null when the item has no kala or no matching kala
 * row. Insert fills an empty key and returns it, and Update writes a fixed column list by key. The
 * list queries narrow by company and then by order, status, chattels, serial key or serial text,
 * and all sort by CreatedDate. SelectSerialsForKala reads the KalaSerial master rather than items,
 * listing the serials a kala has.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>The repair order items; rows come with the kala's SerialForce from the kala master.</summary>
    public static class MaintenanceRepairOrderItemDAL
    {
        /// <summary>
        /// The left join keeps items without a kala, and items whose kala is missing from the
        /// master. i.* and SerialForce are both mapped onto the item model.
        /// </summary>
        private const string Rows = "SELECT i.*, k.SerialForce FROM MaintenanceRepairOrderItem i LEFT JOIN Kala k ON k.GKalaID = i.GKalaID";

        public static Guid Insert(MaintenanceRepairOrderItemModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Guid.Empty means no key yet. A key set by the caller is kept and returned.
            if (model.GMaintenanceRepairOrderItemID == Guid.Empty)
                model.GMaintenanceRepairOrderItemID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceRepairOrderItem", model, sqlcon, sqlTran);
            return model.GMaintenanceRepairOrderItemID;
        }

        public static MaintenanceRepairOrderItemModel Select(Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // One item by key, with no company limit. MaintenanceRepairCaseDAL.Select checks the
            // company before it calls this.
            return SqlHelper.First<MaintenanceRepairOrderItemModel>(Rows + " WHERE i.GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID", new { GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairOrderItemModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceRepairOrderItemModel>(Rows + " WHERE i.GCompanyID = @GCompanyID ORDER BY i.CreatedDate", new { GCompanyID }, sqlcon, sqlTran);
        }

        /// <summary>Writes every column of the item but who created it and when.</summary>
        public static void Update(MaintenanceRepairOrderItemModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The model itself is the parameter object, so every @name here must match a model
            // property. Columns not listed, such as CreatedDate, keep their stored values, and the
            // joined SerialForce is never written back.
            SqlHelper.Execute("UPDATE MaintenanceRepairOrderItem SET GCompanyID = @GCompanyID, GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID, MaintenanceSubjectTypeCode = @MaintenanceSubjectTypeCode,"
                + " GKalaID = @GKalaID, GKalaSerialID = @GKalaSerialID, SerialNo = @SerialNo, GChattelsID = @GChattelsID, GSourceChattelsID = @GSourceChattelsID, Quantity = @Quantity,"
                + " CurrentStatusCode = @CurrentStatusCode, DecisionCode = @DecisionCode, GMaintenanceRepairTypeID = @GMaintenanceRepairTypeID, EstimatedCost = @EstimatedCost, ActualCost = @ActualCost,"
                + " WarrantyUntil = @WarrantyUntil, FinalDescription = @FinalDescription, GLastUpdatedBy = @GLastUpdatedBy, LastUpdatedDate = @LastUpdatedDate, GOkBy = @GOkBy, OkDate = @OkDate"
                + " WHERE GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceRepairOrderItem WHERE GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID", new { GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairOrderItemModel> SelectByRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Items of one order, oldest first. The company filter also drops any item whose
            // company differs from the one given.
            return SqlHelper.Query<MaintenanceRepairOrderItemModel>(Rows + " WHERE i.GCompanyID = @GCompanyID AND i.GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID ORDER BY i.CreatedDate", new { GCompanyID, GMaintenanceRepairOrderID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairOrderItemModel> SelectByCurrentStatus(Guid GCompanyID, int CurrentStatusCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Exact match on the int code. For example, 140 selects the same items as the status
            // filter in MaintenanceScrapOperationDAL.SelectWaiting, but without that query's joins
            // and in CreatedDate order.
            return SqlHelper.Query<MaintenanceRepairOrderItemModel>(Rows + " WHERE i.GCompanyID = @GCompanyID AND i.CurrentStatusCode = @CurrentStatusCode ORDER BY i.CreatedDate", new { GCompanyID, CurrentStatusCode }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairOrderItemModel> SelectByChattels(Guid GCompanyID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceRepairOrderItemModel>(Rows + " WHERE i.GCompanyID = @GCompanyID AND i.GChattelsID = @GChattelsID ORDER BY i.CreatedDate", new { GCompanyID, GChattelsID }, sqlcon, sqlTran);
        }

        /// <summary>
        /// Matches by the serial master key. SelectBySerialNo matches the stored serial text
        /// instead, so it also finds items whose GKalaSerialID is not set.
        /// </summary>
        public static List<MaintenanceRepairOrderItemModel> SelectBySerial(Guid GCompanyID, Guid GKalaSerialID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceRepairOrderItemModel>(Rows + " WHERE i.GCompanyID = @GCompanyID AND i.GKalaSerialID = @GKalaSerialID ORDER BY i.CreatedDate", new { GCompanyID, GKalaSerialID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairOrderItemModel> SelectBySerialNo(Guid GCompanyID, string SerialNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Matching on text follows the database's comparison rules for the column, so case
            // handling depends on them.
            return SqlHelper.Query<MaintenanceRepairOrderItemModel>(Rows + " WHERE i.GCompanyID = @GCompanyID AND i.SerialNo = @SerialNo ORDER BY i.CreatedDate", new { GCompanyID, SerialNo }, sqlcon, sqlTran);
        }

        /// <summary>The kala's serials from the inventory system's serial master.</summary>
        public static List<MaintenanceSerialLookupModel> SelectSerialsForKala(Guid GKalaID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // KalaSerial is filtered by GKalaID only, so every serial of the kala comes back, with
            // no company condition.
            return SqlHelper.Query<MaintenanceSerialLookupModel>("SELECT GKalaSerialID, GKalaID, SerialNo FROM KalaSerial WHERE GKalaID = @GKalaID ORDER BY SerialNo", new { GKalaID }, sqlcon, sqlTran);
        }
    }
}

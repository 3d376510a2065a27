using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Sending a repair subject to a workshop: the transfer of a part to the workshop inventory, the exit of a fixed asset.</summary>
    public static class MaintenanceWorkshopDispatchDAL
    {
        /// <summary>SELECT of a repair order item's columns with its order number and serial rule, for the operation lists.</summary>
        internal const string ItemColumns = "SELECT i.GCompanyID, i.GMaintenanceRepairOrderItemID, i.GMaintenanceRepairOrderID, o.RepairOrderNo, i.GKalaID, i.GKalaSerialID, i.SerialNo, k.SerialForce,"
            + " i.GChattelsID, i.GSourceChattelsID, i.Quantity, i.DecisionCode, i.EstimatedCost, i.GMaintenanceRepairTypeID";
        internal const string ItemFrom = " FROM MaintenanceRepairOrderItem i JOIN MaintenanceRepairOrder o ON o.GMaintenanceRepairOrderID = i.GMaintenanceRepairOrderID"
            + " LEFT JOIN Kala k ON k.GKalaID = i.GKalaID";
        internal const string ItemRows = ItemColumns + ItemFrom;

        public static List<MaintenanceWorkshopDispatchModel> SelectReadyForDispatch(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceWorkshopDispatchModel>(ItemRows + " WHERE i.GCompanyID = @GCompanyID AND i.CurrentStatusCode = 50 AND i.DecisionCode IN (2, 3) ORDER BY o.RepairOrderNo",
                new { GCompanyID }, sqlcon, sqlTran);
        }

        /// <summary>One transfer numbering per company and year, shared by sending, receiving and approving.</summary>
        public static string GetNextTransferNo(Guid GCompanyID, int FinancialYear, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return InventoryDocumentDAL.NextNo("SELECT TransferNo FROM TransferStock WHERE GCompanyID = @GCompanyID AND FinancialYear = @FinancialYear", new { GCompanyID, FinancialYear }, sqlcon, sqlTran);
        }

        public static bool TransferNoExists(Guid GCompanyID, int FinancialYear, string TransferNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return InventoryDocumentDAL.Exists("SELECT COUNT(*) FROM TransferStock WHERE GCompanyID = @GCompanyID AND FinancialYear = @FinancialYear AND TransferNo = @TransferNo",
                new { GCompanyID, FinancialYear, TransferNo }, sqlcon, sqlTran);
        }

        /// <summary>The item of the company under its row lock, or null.</summary>
        public static MaintenanceRepairOrderItemModel SelectItemForUpdate(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceTechnicalInspectionDAL.LockRepairOrderItem(GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
            MaintenanceRepairOrderItemModel item = MaintenanceRepairOrderItemDAL.Select(GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
            return item != null && item.GCompanyID == GCompanyID ? item : null;
        }

        /// <summary>An attempt of the item still at the workshop (not received back).</summary>
        public static bool HasOpenAttempt(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return InventoryDocumentDAL.Exists("SELECT COUNT(*) FROM MaintenanceRepairAttempt WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID AND StatusCode = 70",
                new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran);
        }

        /// <summary>Transfer of the part from the quarantine inventory to the workshop's; sets request.GTransferID.</summary>
        public static void CreatePartTransfer(MaintenanceWorkshopDispatchModel request, int FinancialYear, Guid GUserID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            request.GTransferID = InventoryDocumentDAL.Transfer(request.GCompanyID, request.TransferNo, request.SendDate, FinancialYear, request.GRemovedPartInvID, request.GWorkshopInvID,
                "ارسال به تعمیرگاه " + request.WorkshopName + "؛ نوبت تعمیر " + request.AttemptNo, request.GKalaID, request.GKalaSerialID,
                InventoryDocumentDAL.ItemQuantity(request.GMaintenanceRepairOrderItemID, sqlcon, sqlTran), GUserID, sqlcon, sqlTran);
        }

        /// <summary>Next number of the asset exit documents (one numbering for all).</summary>
        public static string GetNextAssetsExitFromOrganNo(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return InventoryDocumentDAL.NextNo("SELECT AssetsExitFromOrganNo FROM AssetsExitFromOrgan", null, sqlcon, sqlTran);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Receiving a repair subject back from its workshop.</summary>
    public static class MaintenanceWorkshopReceiveDAL
    {
        /// <summary>Items at the workshop with their open attempt, its workshop and, for an asset sent out, its exit document.</summary>
        public static List<MaintenanceWorkshopReceiveModel> SelectAtWorkshop(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceWorkshopReceiveModel>(MaintenanceWorkshopDispatchDAL.ItemColumns
                + ", a.GMaintenanceRepairAttemptID, w.GMaintenanceWorkshopID, w.WorkshopCode, w.WorkshopName, w.WorkshopTypeCode, w.GSubDetailID AS GWorkshopSubDetailID,"
                + " e.GAssetsExitFromOrganID, e.AssetsExitFromOrganNo" + MaintenanceWorkshopDispatchDAL.ItemFrom
                + " JOIN MaintenanceRepairAttempt a ON a.GMaintenanceRepairOrderItemID = i.GMaintenanceRepairOrderItemID AND a.StatusCode = 70"
                + " JOIN MaintenanceWorkshop w ON w.GMaintenanceWorkshopID = a.GMaintenanceWorkshopID"
                + " LEFT JOIN MaintenanceAssetOperationLink l ON l.GMaintenanceRepairAttemptID = a.GMaintenanceRepairAttemptID AND l.AssetOperationTypeCode = 1"
                + " LEFT JOIN AssetsExitFromOrgan e ON e.GAssetsExitFromOrganID = l.GAssetOperationID"
                + " WHERE i.GCompanyID = @GCompanyID AND i.CurrentStatusCode = 70 ORDER BY o.RepairOrderNo", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static MaintenanceRepairOrderItemModel LockItem(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return MaintenanceWorkshopDispatchDAL.SelectItemForUpdate(GCompanyID, GMaintenanceRepairOrderItemID, sqlcon, sqlTran);
        }

        /// <summary>The attempt of the company under its row lock while it is at the workshop (status 70), else null.</summary>
        public static MaintenanceRepairAttemptModel LockOpenAttempt(Guid GCompanyID, Guid GMaintenanceRepairAttemptID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceRepairAttemptModel attempt = MaintenanceFinalInspectionDAL.LockAttempt(GCompanyID, GMaintenanceRepairAttemptID, sqlcon, sqlTran);
            return attempt != null && attempt.StatusCode == 70 ? attempt : null;
        }

        /// <summary>Transfer of the part from the workshop inventory back to quarantine; sets request.GReturnTransferID.</summary>
        public static void CreatePartReturnTransfer(MaintenanceWorkshopReceiveModel request, int FinancialYear, Guid GUserID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            request.GReturnTransferID = InventoryDocumentDAL.Transfer(request.GCompanyID, request.TransferNo, request.ReturnDate, FinancialYear, request.GWorkshopInvID, request.GRemovedPartInvID,
                "دریافت از تعمیرگاه " + request.WorkshopName + "؛ درخواست تعمیر " + request.RepairOrderNo, request.GKalaID, request.GKalaSerialID,
                InventoryDocumentDAL.ItemQuantity(request.GMaintenanceRepairOrderItemID, sqlcon, sqlTran), GUserID, sqlcon, sqlTran);
        }

        /// <summary>The exit document is marked returned (2) and the asset is back in service (0).</summary>
        public static void CloseAssetReturn(Guid GAssetsExitFromOrganID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE AssetsExitFromOrgan SET ExitStatusCode = 2 WHERE GAssetsExitFromOrganID = @GAssetsExitFromOrganID", new { GAssetsExitFromOrganID }, sqlcon, sqlTran);
            ChattelsInfoDAL.ChangeStatusCode(GChattelsID, 0, sqlcon, sqlTran);
        }

        /// <summary>The item's actual cost: its repair costs plus the parts used in its repair.</summary>
        public static decimal GetTotalRepairCost(Guid GCompanyID, Guid GMaintenanceRepairOrderItemID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return Math.Round(Convert.ToDecimal(SqlHelper.Scalar(
                "SELECT COALESCE((SELECT SUM(Amount) FROM MaintenanceRepairCost WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID), 0)"
                + " + COALESCE((SELECT SUM(Quantity * UnitPrice) FROM MaintenanceRepairUsedPart WHERE GCompanyID = @GCompanyID AND GMaintenanceRepairOrderItemID = @GMaintenanceRepairOrderItemID), 0)",
                new { GCompanyID, GMaintenanceRepairOrderItemID }, sqlcon, sqlTran)), 2);
        }
    }
}

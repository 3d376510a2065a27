/*
 * Gathers the fields for receiving a repair order item back from a workshop: return date, repair
 * description and result, actual cost, invoice number and capital flag, warranty days and end,
 * transfer number, serial part, two inventories, and the return transfer and exit-from-organ ids.
 * ReturnDate, RepairDescription, WorkshopResult, ActualCost and the warranty fields share names
 * with MaintenanceRepairAttemptModel, and InvoiceNo and IsCapitalExpenditure share names with
 * MaintenanceRepairCostModel.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceWorkshopReceiveModel
    {
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public string RepairOrderNo { get; set; }
        public Guid GMaintenanceWorkshopID { get; set; }
        public string WorkshopCode { get; set; }
        public string WorkshopName { get; set; }
        public byte WorkshopTypeCode { get; set; }
        public Guid GWorkshopSubDetailID { get; set; }
        public string ReturnDate { get; set; }
        public string RepairDescription { get; set; }
        public string WorkshopResult { get; set; }
        public decimal ActualCost { get; set; }
        public string InvoiceNo { get; set; }
        public bool IsCapitalExpenditure { get; set; }
        public int WarrantyDays { get; set; }
        public string WarrantyUntil { get; set; }
        public string TransferNo { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public Guid GWorkshopInvID { get; set; }
        public Guid GRemovedPartInvID { get; set; }
        public Guid GReturnTransferID { get; set; }
        public Guid GAssetsExitFromOrganID { get; set; }
        public string AssetsExitFromOrganNo { get; set; }
    }
}

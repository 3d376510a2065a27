/*
 * Groups a final inspection of one repair order item and attempt: date, result code, description
 * and counter reading, the serial part, a transfer number, and the ids of the removed-part and
 * repaired-part inventories and of an approved transfer.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceFinalInspectionModel
    {
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public string InspectionDate { get; set; }
        public int FinalInspectionResultCode { get; set; }
        public string InspectionDescription { get; set; }
        public decimal AssetCounter { get; set; }
        public string TransferNo { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public Guid GRemovedPartInvID { get; set; }
        public Guid GRepairedPartInvID { get; set; }
        public Guid GApprovedTransferID { get; set; }
    }
}

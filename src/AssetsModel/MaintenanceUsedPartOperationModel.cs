/*
 * Gathers the fields of one used-part operation for a repair order item and attempt: the part with
 * its name, serial flag and serial, source type and inventory, quantity, unit price, usage date,
 * stock order number, kind code and ids. Most names match MaintenanceRepairUsedPartModel, which
 * lacks KalaName, SerialForce, GSourceInvID, UsageDate and the kind code.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceUsedPartOperationModel
    {
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public Guid GKalaID { get; set; }
        public string KalaName { get; set; }
        public bool SerialForce { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public byte SourceTypeCode { get; set; }
        public Guid GSourceInvID { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public string UsageDate { get; set; }
        public string OrderStockNo { get; set; }
        public string Description { get; set; }
        public int RepairConsumeOrderKindCode { get; set; }
        public Guid GOrderStockID { get; set; }
        public Guid GOrderStockItemID { get; set; }
    }
}

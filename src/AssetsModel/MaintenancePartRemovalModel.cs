/*
 * Gathers the fields of one part removal from a source chattels record for a repair order item:
 * removal date and asset counter, the serial part, the GRemovedPartInvID inventory, a receive kind
 * code, and the receipt stock number and ids.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenancePartRemovalModel
    {
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GSourceChattelsID { get; set; }
        public string RemovalDate { get; set; }
        public string ReceiptStockNo { get; set; }
        public decimal RemoveAssetCounter { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public Guid GRemovedPartInvID { get; set; }
        public int RemovedPartReciveKindCode { get; set; }
        public Guid GReceiptStockID { get; set; }
        public Guid GReceiptStockItemID { get; set; }
    }
}

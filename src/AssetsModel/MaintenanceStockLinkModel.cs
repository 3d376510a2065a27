/*
 * Links a repair order, item or attempt to stock documents under a byte operation type code: a
 * receipt with its item, a transfer, and an order stock with its item. It also carries a
 * description and creator and Ok stamps. Any id not set reads Guid.Empty.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceStockLinkModel
    {
        public Guid GMaintenanceStockLinkID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public byte StockOperationTypeCode { get; set; }
        public Guid GReceiptStockID { get; set; }
        public Guid GReceiptStockItemID { get; set; }
        public Guid GTransferID { get; set; }
        public Guid GOrderStockID { get; set; }
        public Guid GOrderStockItemID { get; set; }
        public string Description { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public Guid GOkBy { get; set; }
        public string OkDate { get; set; }
    }
}

/*
 * Records a part consumed in a repair order item's attempt: the serial part, quantity and unit
 * price, a byte source type, the stock order that issued it, a description and creator stamps.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceRepairUsedPartModel
    {
        public Guid GMaintenanceRepairUsedPartID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// No total is stored; a line total is Quantity times UnitPrice, for example 2.5 × 40 =
        /// 100.
        /// </summary>
        public decimal UnitPrice { get; set; }
        public byte SourceTypeCode { get; set; }
        public Guid GOrderStockID { get; set; }
        public Guid GOrderStockItemID { get; set; }
        public string Description { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
    }
}

/*
 * Records one cost entry against a repair order item and attempt: date, byte type code, amount,
 * invoice number, a GSubDetailID link, a capital flag, a description and creator stamps.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceRepairCostModel
    {
        public Guid GMaintenanceRepairCostID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public string CostDate { get; set; }
        public byte CostTypeCode { get; set; }
        public decimal Amount { get; set; }
        public string InvoiceNo { get; set; }
        public Guid GSubDetailID { get; set; }
        /// <summary>
        /// False by default, so a cost that never sets it reads as not capital expenditure.
        /// </summary>
        public bool IsCapitalExpenditure { get; set; }
        public string Description { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
    }
}

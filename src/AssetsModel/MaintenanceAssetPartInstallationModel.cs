/*
 * Records one serial part installed on a chattels record, with the install date, asset counter and
 * issuing stock order, then the same for its removal against a receipt, plus IsCurrent and audit
 * stamps.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceAssetPartInstallationModel
    {
        public Guid GMaintenanceAssetPartInstallationID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GChattelsID { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public string InstallDate { get; set; }
        public decimal InstallAssetCounter { get; set; }
        public Guid GInstallOrderStockID { get; set; }
        public Guid GInstallOrderStockItemID { get; set; }
        /// <summary>
        /// On an instance where removal was never set, the remove fields stay at their defaults: a
        /// null date, a zero counter and Guid.Empty ids.
        /// </summary>
        public string RemoveDate { get; set; }
        public decimal RemoveAssetCounter { get; set; }
        public Guid GRemoveReceiptStockID { get; set; }
        public Guid GRemoveReceiptStockItemID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public bool IsCurrent { get; set; }
        public string Description { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public Guid GLastUpdatedBy { get; set; }
        public string LastUpdatedDate { get; set; }
        public Guid GOkBy { get; set; }
        public string OkDate { get; set; }
    }
}

/*
 * Ties one asset operation to a chattels record and to a repair order, order item and attempt,
 * with created-by and Ok-by user ids and their dates as text.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceAssetOperationLinkModel
    {
        public Guid GMaintenanceAssetOperationLinkID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public Guid GChattelsID { get; set; }
        /// <summary>
        /// A byte, so the type code can only range from 0 to 255, and an instance that never set it
        /// holds 0.
        /// </summary>
        public byte AssetOperationTypeCode { get; set; }
        public Guid GAssetOperationID { get; set; }
        public string Description { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public Guid GOkBy { get; set; }
        public string OkDate { get; set; }
    }
}

/*
 * Stores one inspection of a repair order item and attempt, with a byte type code, an int result
 * code, the inspector's user id, a counter reading, a description, and created and Ok audit
 * fields.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceInspectionModel
    {
        public Guid GMaintenanceInspectionID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public byte InspectionTypeCode { get; set; }
        public string InspectionDate { get; set; }
        public int InspectionResultCode { get; set; }
        public Guid GInspectorUserID { get; set; }
        public string Description { get; set; }
        public decimal AssetCounter { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public Guid GOkBy { get; set; }
        public string OkDate { get; set; }
    }
}

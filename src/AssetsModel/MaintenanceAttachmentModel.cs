/*
 * Names one stored file and its path, linked to a repair order, order item and attempt by Guid
 * keys; a key that is not set reads Guid.Empty.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceAttachmentModel
    {
        public Guid GMaintenanceAttachmentID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}

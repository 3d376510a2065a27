/*
 * Gathers the fields of one part installation operation: the repair order, item and attempt, the
 * target and source chattels, the serial part, install date and counter, a source inventory and
 * order kind code, and the resulting stock order and installation ids.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenancePartInstallationOperationModel
    {
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public Guid GTargetChattelsID { get; set; }
        public string TargetChattelsName { get; set; }
        public Guid GSourceChattelsID { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// As a bool, SerialForce is false whenever it is never set, whatever GKalaSerialID and
        /// SerialNo hold.
        /// </summary>
        public bool SerialForce { get; set; }
        public string InstallDate { get; set; }
        public decimal InstallAssetCounter { get; set; }
        public string OrderStockNo { get; set; }
        public string Description { get; set; }
        public Guid GSourceInvID { get; set; }
        public int InstallOrderKindCode { get; set; }
        /// <summary>
        /// These ids are Guid.Empty until assigned, so the type alone can't tell an unset link from
        /// one that is not yet created.
        /// </summary>
        public Guid GOrderStockID { get; set; }
        public Guid GOrderStockItemID { get; set; }
        public Guid GMaintenanceAssetPartInstallationID { get; set; }
    }
}

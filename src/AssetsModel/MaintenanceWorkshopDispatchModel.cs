/*
 * Gathers the fields for sending a repair order item to a workshop: the workshop with its code,
 * name, type and sub-detail link, send and expected return dates, repair request, transfer number
 * and exit-of-organization id. It also carries the serial part and chattels, decision, estimated
 * cost and repair type, the attempt id and number, and the removed-part and workshop inventory,
 * transfer and exit-from-organ ids.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceWorkshopDispatchModel
    {
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public string RepairOrderNo { get; set; }
        public Guid GMaintenanceWorkshopID { get; set; }
        public string WorkshopCode { get; set; }
        public string WorkshopName { get; set; }
        public byte WorkshopTypeCode { get; set; }
        public Guid GWorkshopSubDetailID { get; set; }
        public string SendDate { get; set; }
        public string ExpectedReturnDate { get; set; }
        public string RepairRequest { get; set; }
        public string TransferNo { get; set; }
        public Guid GExitOfOrganizationID { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public Guid GSourceChattelsID { get; set; }
        public Guid GChattelsID { get; set; }
        public int DecisionCode { get; set; }
        public decimal EstimatedCost { get; set; }
        public Guid GMaintenanceRepairTypeID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        /// <summary>
        /// Same name as AttemptNo on MaintenanceRepairAttemptModel, carried next to the attempt's
        /// Guid.
        /// </summary>
        public int AttemptNo { get; set; }
        public Guid GRemovedPartInvID { get; set; }
        public Guid GWorkshopInvID { get; set; }
        public Guid GTransferID { get; set; }
        public Guid GAssetsExitFromOrganID { get; set; }
        public string AssetsExitFromOrganNo { get; set; }
    }
}

/*
 * Holds one item of a repair order: its subject (kala, serial, chattels or source chattels, and
 * quantity), current status and decision, repair type, estimated and actual cost, warranty end,
 * and audit stamps. Below the scalar fields it carries nine lists of child records: attempts,
 * inspections, costs, used parts, stock links, asset operations, status history, attachments and
 * part installations. Each list is null until assigned, so code that reads one must check it or
 * initialize it first.
 */
using System;
using System.Collections.Generic;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceRepairOrderItemModel
    {
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public byte MaintenanceSubjectTypeCode { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public bool SerialForce { get; set; }
        public Guid GChattelsID { get; set; }
        public Guid GSourceChattelsID { get; set; }
        /// <summary>
        /// Decimal, so the type allows fractional quantities.
        /// </summary>
        public decimal Quantity { get; set; }
        public int CurrentStatusCode { get; set; }
        public int DecisionCode { get; set; }
        public Guid GMaintenanceRepairTypeID { get; set; }
        public decimal EstimatedCost { get; set; }
        public decimal ActualCost { get; set; }
        public string WarrantyUntil { get; set; }
        public string FinalDescription { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public Guid GLastUpdatedBy { get; set; }
        public string LastUpdatedDate { get; set; }
        public Guid GOkBy { get; set; }
        public string OkDate { get; set; }
        /// <summary>
        /// Each attempt carries its own GMaintenanceRepairOrderItemID, and nothing here checks that
        /// it matches this item's id.
        /// </summary>
        public List<MaintenanceRepairAttemptModel> LstMaintenanceRepairAttempt { get; set; }
        public List<MaintenanceInspectionModel> LstMaintenanceInspection { get; set; }
        public List<MaintenanceRepairCostModel> LstMaintenanceRepairCost { get; set; }
        public List<MaintenanceRepairUsedPartModel> LstMaintenanceRepairUsedPart { get; set; }
        public List<MaintenanceStockLinkModel> LstMaintenanceStockLink { get; set; }
        public List<MaintenanceAssetOperationLinkModel> LstMaintenanceAssetOperationLink { get; set; }
        public List<MaintenanceStatusHistoryModel> LstMaintenanceStatusHistory { get; set; }
        public List<MaintenanceAttachmentModel> LstMaintenanceAttachment { get; set; }
        public List<MaintenanceAssetPartInstallationModel> LstMaintenanceAssetPartInstallation { get; set; }
    }
}

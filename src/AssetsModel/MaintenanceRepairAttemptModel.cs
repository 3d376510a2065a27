/*
 * Records one repair attempt of an order item at a workshop: attempt number, status and byte
 * location type, send, expected return and return dates, request, description and result texts,
 * warranty, estimated and actual cost, and audit stamps.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceRepairAttemptModel
    {
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceWorkshopID { get; set; }
        public int AttemptNo { get; set; }
        public int StatusCode { get; set; }
        public byte RepairLocationTypeCode { get; set; }
        public string SendDate { get; set; }
        public string ExpectedReturnDate { get; set; }
        public string ReturnDate { get; set; }
        public string RepairRequest { get; set; }
        public string RepairDescription { get; set; }
        public string WorkshopResult { get; set; }
        /// <summary>
        /// WarrantyDays and WarrantyUntil are stored side by side, and nothing in this type keeps
        /// them consistent with each other.
        /// </summary>
        public int WarrantyDays { get; set; }
        public string WarrantyUntil { get; set; }
        public decimal EstimatedCost { get; set; }
        public decimal ActualCost { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public Guid GLastUpdatedBy { get; set; }
        public string LastUpdatedDate { get; set; }
        public Guid GOkBy { get; set; }
        public string OkDate { get; set; }
    }
}

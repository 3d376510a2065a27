/*
 * Logs one status change for an order, item or attempt, with a status type, the old and new codes,
 * an operation code, a user and a description.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceStatusHistoryModel
    {
        public Guid GMaintenanceStatusHistoryID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public byte StatusTypeCode { get; set; }
        public int OldStatusCode { get; set; }
        public int NewStatusCode { get; set; }
        public int OperationCode { get; set; }
        /// <summary>
        /// A DateTime, while CreatedDate is a string, so the two stamps are kept in different
        /// forms.
        /// </summary>
        public DateTime OperationDateTime { get; set; }
        public Guid GUserID { get; set; }
        public string Description { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
    }
}

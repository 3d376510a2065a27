/*
 * Is the base of MaintenanceRepairCaseModel, which adds nested Order and Item objects, so these
 * flattened header fields can duplicate values held inside those objects.
 */
using System;

namespace DORSANEX.AssetsModel
{
    /// <summary>A repair case: one repair order item with its order header, subject and status title.</summary>
    public class MaintenanceRepairCaseListModel
    {
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GCompanyID { get; set; }
        public string RepairOrderNo { get; set; }
        public string RepairOrderDate { get; set; }
        public int FinancialYear { get; set; }
        public byte MaintenanceSubjectTypeCode { get; set; }
        public Guid GKalaID { get; set; }
        public string KalaName { get; set; }
        public Guid GChattelsID { get; set; }
        public string ChattelsName { get; set; }
        public string SerialNo { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// The status code and its title are separate fields, and nothing in the type ties the
        /// title to the code.
        /// </summary>
        public int CurrentStatusCode { get; set; }
        public string StatusTitle { get; set; }
    }
}

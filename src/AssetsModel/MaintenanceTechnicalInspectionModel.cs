/*
 * Gathers a technical inspection of a repair order item: date, counter, estimated cost, decision
 * code, and repair type with its title. DecisionCode, EstimatedCost and GMaintenanceRepairTypeID
 * share their names with order item fields.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceTechnicalInspectionModel
    {
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public string InspectionDate { get; set; }
        public decimal AssetCounter { get; set; }
        public decimal EstimatedCost { get; set; }
        public int DecisionCode { get; set; }
        public Guid GMaintenanceRepairTypeID { get; set; }
        public string RepairTypeTitle { get; set; }
        public string Description { get; set; }
    }
}

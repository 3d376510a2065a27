/*
 * Per-company repair type lookup with a code, a title, a byte category, a display order and an
 * active flag; it is referenced by GMaintenanceRepairTypeID on order items and technical
 * inspections.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceRepairTypeModel
    {
        public Guid GMaintenanceRepairTypeID { get; set; }
        public Guid GCompanyID { get; set; }
        public string RepairTypeCode { get; set; }
        public string RepairTypeTitle { get; set; }
        public byte RepairCategoryCode { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsActive { get; set; }
    }
}

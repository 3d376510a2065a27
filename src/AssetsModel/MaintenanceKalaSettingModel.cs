/*
 * Per-company limits for one GKalaID: a maximum repair count and maximum repair cost, default
 * warranty days and an active flag.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceKalaSettingModel
    {
        public Guid GMaintenanceKalaSettingID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GKalaID { get; set; }
        public int MaxRepairCount { get; set; }
        public decimal MaxRepairCost { get; set; }
        public int DefaultWarrantyDays { get; set; }
        public bool IsActive { get; set; }
    }
}

/*
 * Per-company maintenance settings: four inventory Guids, four order kind codes and a repair order
 * number prefix.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceSettingModel
    {
        public Guid GMaintenanceSettingID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GRemovedPartInvID { get; set; }
        public Guid GWorkshopInvID { get; set; }
        public Guid GRepairedPartInvID { get; set; }
        public Guid GScrapInvID { get; set; }
        /// <summary>
        /// Unlike the int kind codes on the operation models, these are nullable, so null can stand
        /// apart from a real 0, and it must be resolved before copying into those int fields.
        /// </summary>
        public int? RemovedPartReciveKindCode { get; set; }
        public int? InstallOrderKindCode { get; set; }
        public int? RepairConsumeOrderKindCode { get; set; }
        public int? ScrapOrderKindCode { get; set; }
        public string RepairOrderPrefix { get; set; }
    }
}

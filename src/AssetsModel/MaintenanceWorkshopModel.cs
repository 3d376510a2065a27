/*
 * Per-company workshop record with a code, a name, a byte type, a GSubDetailID link, default
 * repair and warranty days, and an active flag.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceWorkshopModel
    {
        public Guid GMaintenanceWorkshopID { get; set; }
        public Guid GCompanyID { get; set; }
        public string WorkshopCode { get; set; }
        public string WorkshopName { get; set; }
        public byte WorkshopTypeCode { get; set; }
        public Guid GSubDetailID { get; set; }
        /// <summary>
        /// Plain ints, and nothing in this type keeps them non-negative.
        /// </summary>
        public int DefaultRepairDays { get; set; }
        public int DefaultWarrantyDays { get; set; }
        public bool IsActive { get; set; }
    }
}

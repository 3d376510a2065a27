/*
 * Per-company status lookup that maps a byte status type and an int code to a title and a display
 * order.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceStatusModel
    {
        public Guid GMaintenanceStatusID { get; set; }
        public Guid GCompanyID { get; set; }
        public byte StatusTypeCode { get; set; }
        public int StatusCode { get; set; }
        public string StatusTitle { get; set; }
        public int DisplayOrder { get; set; }
    }
}

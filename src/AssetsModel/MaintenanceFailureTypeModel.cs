/*
 * A per-company failure type lookup with a code, a title, an int display order and an active flag.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceFailureTypeModel
    {
        public Guid GMaintenanceFailureTypeID { get; set; }
        public Guid GCompanyID { get; set; }
        public string FailureTypeCode { get; set; }
        public string FailureTypeTitle { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsActive { get; set; }
    }
}

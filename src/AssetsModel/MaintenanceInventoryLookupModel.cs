/*
 * Holds one inventory's Guid key together with its code and name.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceInventoryLookupModel
    {
        public Guid GInvID { get; set; }
        public string InvCode { get; set; }
        public string InvName { get; set; }
    }
}

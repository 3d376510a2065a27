/*
 * Links one chattels record to one machine within a company, carrying the machine's code and name
 * alongside the link's own active flag.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceAssetMachineLinkModel
    {
        public Guid GMaintenanceAssetMachineLinkID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GChattelsID { get; set; }
        public Guid GMachineID { get; set; }
        public bool IsActive { get; set; }
        public string MachineCode { get; set; }
        public string MachineName { get; set; }
    }
}

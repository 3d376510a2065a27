/*
 * A serial lookup row like MaintenanceSerialLookupModel, with an added decimal Balance per serial.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceUsedPartSerialLookupModel
    {
        public Guid GKalaSerialID { get; set; }
        public Guid GKalaID { get; set; }
        public string SerialNo { get; set; }
        public decimal Balance { get; set; }
    }
}

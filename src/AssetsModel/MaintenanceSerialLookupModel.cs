/*
 * Pairs a serial's Guid and number with the GKalaID it belongs to.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceSerialLookupModel
    {
        public Guid GKalaSerialID { get; set; }
        public Guid GKalaID { get; set; }
        public string SerialNo { get; set; }
    }
}

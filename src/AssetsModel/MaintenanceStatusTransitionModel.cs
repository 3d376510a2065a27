/*
 * Per-company transition row that links FromStatusCode to ToStatusCode under one status type and
 * operation code, the same three values a status history row records as old, new and operation.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceStatusTransitionModel
    {
        public Guid GMaintenanceStatusTransitionID { get; set; }
        public Guid GCompanyID { get; set; }
        public byte StatusTypeCode { get; set; }
        public int FromStatusCode { get; set; }
        public int ToStatusCode { get; set; }
        public int OperationCode { get; set; }
    }
}

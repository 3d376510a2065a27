/*
 * Defines integer codes in four static classes: maintenance operations (201 to 209), inspection
 * results, decisions and final inspection results. Values repeat across classes: 1 is
 * HealthyNoRepair in two classes and Approved in a third. A code is only meaningful together with
 * the class it comes from.
 */
namespace DORSANEX.AssetsBLL
{
    public static class MaintenanceOperationCodes
    {
        public const int RegisterFailureRequest = 201;
        public const int RemovePart = 202;
        public const int TechnicalInspection = 203;
        public const int SendToWorkshop = 204;
        public const int ReceiveFromWorkshop = 205;
        public const int FinalInspection = 206;
        public const int InstallPart = 207;
        public const int UsedParts = 208;
        public const int Scrap = 209;
    }

    public static class MaintenanceInspectionResultCodes
    {
        public const int HealthyNoRepair = 1;
        public const int RepairRequired = 2;
        public const int Irreparable = 3;
        public const int NeedsMoreInspection = 4;
    }

    /// <summary>
    /// ScrapProposal is 4 here but 3 in MaintenanceFinalInspectionResultCodes, so decision and
    /// final-inspection codes cannot be compared or stored interchangeably.
    /// </summary>
    public static class MaintenanceDecisionCodes
    {
        public const int HealthyNoRepair = 1;
        public const int RepairInternal = 2;
        public const int RepairExternal = 3;
        public const int ScrapProposal = 4;
        public const int MoreInspection = 5;
    }

    public static class MaintenanceFinalInspectionResultCodes
    {
        public const int Approved = 1;
        public const int RejectedResend = 2;
        public const int ScrapProposal = 3;
    }
}

/*
 * Named integer maintenance status codes, spaced in steps of ten from 10 to 160, so callers can
 * compare statuses by name instead of by literal numbers.
 */
namespace DORSANEX.AssetsBLL
{
    public static class MaintenanceStatusCodes
    {
        /// <summary>
        /// These are compile-time constants, so their values are copied into any calling assembly,
        /// which must be recompiled if a value changes.
        /// </summary>
        public const int Initial = 10;
        public const int WaitingForRemoval = 20;
        public const int WaitingForInspection = 30;
        public const int NeedsRepair = 40;
        public const int ReadyToSend = 50;
        public const int Sent = 60;
        public const int AtWorkshop = 70;
        public const int Returned = 80;
        public const int WaitingForFinalInspection = 90;
        public const int RepairApproved = 100;
        public const int RepairRejected = 110;
        public const int ReadyForInstallOrReturn = 120;
        public const int ReturnedToService = 130;
        public const int WaitingForScrap = 140;
        public const int Scrapped = 150;
        public const int Cancelled = 160;
    }
}

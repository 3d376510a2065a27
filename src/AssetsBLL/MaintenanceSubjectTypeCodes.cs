/*
 * Byte codes that tell repairable parts apart from fixed assets as maintenance subjects.
 */
namespace DORSANEX.AssetsBLL
{
    public static class MaintenanceSubjectTypeCodes
    {
        public const byte RepairablePart = 1;
        public const byte FixedAsset = 2;
    }
}

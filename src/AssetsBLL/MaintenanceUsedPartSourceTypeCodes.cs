/*
 * Byte codes that mark whether a used part came from the company warehouse or the workshop.
 */
namespace DORSANEX.AssetsBLL
{
    public static class MaintenanceUsedPartSourceTypeCodes
    {
        public const byte CompanyWarehouse = 1;
        public const byte Workshop = 2;
    }
}

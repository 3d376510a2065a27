/*
 * Holds the byte code for a repair order item maintenance status type.
 */
namespace DORSANEX.AssetsBLL
{
    public static class MaintenanceStatusTypeCodes
    {
        public const byte RepairOrderItem = 1;
    }
}

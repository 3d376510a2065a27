namespace DORSANEX.AssetsModel
{
    /// <summary>One repair case: the list row's header, the order, and the item with its records.</summary>
    public class MaintenanceRepairCaseModel : MaintenanceRepairCaseListModel
    {
        public MaintenanceRepairOrderModel Order { get; set; }
        public MaintenanceRepairOrderItemModel Item { get; set; }
    }
}

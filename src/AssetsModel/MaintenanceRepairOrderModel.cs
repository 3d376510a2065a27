/*
 * A repair order header with number, date, financial year, status and audit stamps, holding its
 * items plus order-level stock links, status history and attachments as lists. The item model
 * carries lists of those same three kinds, so order-level and item-level records sit in separate
 * lists. All four lists are null until set.
 */
using System;
using System.Collections.Generic;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceRepairOrderModel
    {
        public Guid GMaintenanceRepairOrderID { get; set; }
        public Guid GCompanyID { get; set; }
        public string RepairOrderNo { get; set; }
        public string RepairOrderDate { get; set; }
        public int FinancialYear { get; set; }
        public int StatusCode { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public Guid GLastUpdatedBy { get; set; }
        public string LastUpdatedDate { get; set; }
        public List<MaintenanceRepairOrderItemModel> LstMaintenanceRepairOrderItem { get; set; }
        public List<MaintenanceStockLinkModel> LstMaintenanceStockLink { get; set; }
        public List<MaintenanceStatusHistoryModel> LstMaintenanceStatusHistory { get; set; }
        public List<MaintenanceAttachmentModel> LstMaintenanceAttachment { get; set; }
    }
}

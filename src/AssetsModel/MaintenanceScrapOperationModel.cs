/*
 * Gathers the fields of one scrap operation on a chattels record for a repair order item and
 * attempt. It holds GcbID and GstID links, an assets status code, the serial part and quantity,
 * scrap date and description, and a stock order with its source inventory, kind code and ids. It
 * also carries the AssetsEsghat and authorization numbers with their ids.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class MaintenanceScrapOperationModel
    {
        public Guid GCompanyID { get; set; }
        public Guid GMaintenanceRepairOrderItemID { get; set; }
        public Guid GMaintenanceRepairAttemptID { get; set; }
        public Guid GChattelsID { get; set; }
        public Guid GcbID { get; set; }
        /// <summary>
        /// Same name as the GstID key of StructuresModel.
        /// </summary>
        public Guid GstID { get; set; }
        public int AssetsStatusCode { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GKalaSerialID { get; set; }
        public string SerialNo { get; set; }
        public decimal Quantity { get; set; }
        public string ScrapDate { get; set; }
        public string Description { get; set; }
        public string OrderStockNo { get; set; }
        public Guid GSourceInvID { get; set; }
        public int ScrapOrderKindCode { get; set; }
        public Guid GOrderStockID { get; set; }
        public Guid GOrderStockItemID { get; set; }
        public string AssetsEsghatNo { get; set; }
        public string AuthorizationNo { get; set; }
        public Guid GAssetsEsghatID { get; set; }
        public Guid GAssetsEsghatSanadID { get; set; }
    }
}

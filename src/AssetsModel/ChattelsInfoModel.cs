/*
 * One asset row: number, name, plaque, barcode and description; the receipt it came from; kind,
 * division, branch, project, GcbID and GstID ids; and status, transferable and creation-type
 * codes. It holds the decimals BuyPrice, FixDemolPrice, MaxPrice, PayPrice and Bime, with
 * DemolTypeCode and DemolTypeYear. Its dates, such as BuyDate, ChattelsBuyDate, ChattelsSaleDate
 * and GarantyDate, are strings, not DateTime. AssetsSellingDetailModel inherits every one of these
 * fields.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ChattelsInfoModel
    {
        public Guid GChattelsID { get; set; }
        public string ChattelsNo { get; set; }
        public string ChattelsName { get; set; }
        public string PlaqueNo { get; set; }
        public Guid GReceiptAssetsID { get; set; }
        public int DemolTypeCode { get; set; }
        public Guid GDivisionID { get; set; }
        public int TransferableCode { get; set; }
        public Guid GCreatTypeID { get; set; }
        public decimal Bime { get; set; }
        public string Description { get; set; }
        public string GarantyDate { get; set; }
        public string BarCode { get; set; }
        public int DemolTypeYear { get; set; }
        public decimal BuyPrice { get; set; }
        public decimal FixDemolPrice { get; set; }
        public decimal MaxPrice { get; set; }
        public Guid GKalaID { get; set; }
        public string KalaName { get; set; }
        public string BuyDate { get; set; }
        public string FixDemolYear { get; set; }
        public decimal PayPrice { get; set; }
        public string ChattelsBuyDate { get; set; }
        public string ChattelsSaleDate { get; set; }
        public string ProjectName { get; set; }
        public Guid GProjectId { get; set; }
        public Guid GcbID { get; set; }
        public Guid GstID { get; set; }
        public int AssetsStatusCode { get; set; }
        public Guid GChattelsKindID { get; set; }
        public Guid GBranchID { get; set; }
    }
}

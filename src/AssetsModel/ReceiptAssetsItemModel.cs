/*
 * One item of an assets receipt: inventory, chattels kind, branch and division, name and
 * description, quantity, total and VAT price, demol type code and year, and a TakmilDetail.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ReceiptAssetsItemModel
    {
        public Guid GReceiptAssetsItemID { get; set; }
        public Guid GReceiptAssetsID { get; set; }
        public Guid GInvId { get; set; }
        public Guid GChattelsKindID { get; set; }
        public string ChattelsKindName { get; set; }
        public Guid GBranchID { get; set; }
        public Guid GDivisionID { get; set; }
        public string KalaName { get; set; }
        public string Descript { get; set; }
        /// <summary>
        /// An int, unlike the decimal quantities elsewhere, so fractional quantities can't be
        /// stored here.
        /// </summary>
        public int Quantityv1 { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal VATPrice { get; set; }
        public int DemolTypeCode { get; set; }
        public int DemolTypeYear { get; set; }
        public TakmilDetailModel TakmilDetail { get; set; }
    }
}

/*
 * One asset line of an exit document, tied to its header by GAssetsExitFromOrganID. It carries the
 * asset's exit price, FixDemolPrice and BuyPrice, the receipt the asset came from, and its kind,
 * GcbID, branch and division ids plus ChattelsKindName.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsExitFromOrganDetailModel
    {
        public Guid GAssetsExitFromOrganDetailID { get; set; }
        public Guid GAssetsExitFromOrganID { get; set; }
        public Guid GChattelsID { get; set; }
        public decimal AssetsExitPrice { get; set; }
        public decimal FixDemolPrice { get; set; }
        public decimal BuyPrice { get; set; }
        public Guid GReceiptAssetsID { get; set; }
        public Guid GChattelsKindID { get; set; }
        public Guid GcbID { get; set; }
        public Guid GBranchID { get; set; }
        public Guid GDivisionID { get; set; }
        public string ChattelsKindName { get; set; }
    }
}

/*
 * One asset line carried in AssetsEsghatModel.LstAssetsEsghatDetail, with the asset's kind, GcbID,
 * branch and division ids plus ChattelsKindName.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsEsghatDetailModel
    {
        public Guid GChattelsID { get; set; }
        public Guid GChattelsKindID { get; set; }
        public Guid GcbID { get; set; }
        public Guid GBranchID { get; set; }
        public Guid GDivisionID { get; set; }
        public string ChattelsKindName { get; set; }
    }
}

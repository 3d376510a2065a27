/*
 * The header of a transfer between two places: GcbID and GstID name the source and GTocbID and
 * GTostID the destination. It carries a Date and a letter date, a TransferStatusCode, and
 * GSubDetailID5 and GSubDetailID6.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsTransferModel
    {
        public Guid GAssetsTransferID { get; set; }
        public string AssetsTransferNo { get; set; }
        public string AssetsTransferLetterNo { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateLetter { get; set; }
        public Guid GcbID { get; set; }
        public Guid GTocbID { get; set; }
        public Guid GstID { get; set; }
        public Guid GTostID { get; set; }
        public int TransferStatusCode { get; set; }
        public Guid GSubDetailID5 { get; set; }
        public Guid GSubDetailID6 { get; set; }
    }
}

/*
 * One asset moved by a transfer, tied to its header, with the PlaqueNo it carries.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsTransferDetailModel
    {
        public Guid GAssetsTransferDetailID { get; set; }
        public Guid GAssetsTransferID { get; set; }
        public Guid GChattelsID { get; set; }
        public string PlaqueNo { get; set; }
    }
}

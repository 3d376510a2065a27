/*
 * Every ChattelsInfoModel field of an asset plus the sale line's key and its header's key.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsSellingDetailModel : ChattelsInfoModel
    {
        public Guid GAssetsSellingDetailID { get; set; }
        public Guid GAssetsSellingID { get; set; }
    }
}

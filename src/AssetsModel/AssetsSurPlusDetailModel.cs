/*
 * One asset of a surplus document, tied to its header by GAssetsSurPlusID.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsSurPlusDetailModel
    {
        public Guid GAssetsSurPlusDetailID { get; set; }
        public Guid GAssetsSurPlusID { get; set; }
        public Guid GChattelsID { get; set; }
    }
}

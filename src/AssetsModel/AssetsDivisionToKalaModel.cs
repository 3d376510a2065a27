/*
 * Links one GKalaID to one GAssetsDivisionID under a key of its own.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsDivisionToKalaModel
    {
        public Guid GAssetsDivisionToKalaID { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GAssetsDivisionID { get; set; }
    }
}

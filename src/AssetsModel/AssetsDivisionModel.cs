/*
 * A division with its name and a GSubDetailId.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsDivisionModel
    {
        public Guid GAssetsDivisionID { get; set; }
        public string AssetsDivisionName { get; set; }
        public Guid GSubDetailId { get; set; }
    }
}

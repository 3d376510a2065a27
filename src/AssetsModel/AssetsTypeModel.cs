/*
 * An asset type with its name and three moin ids: one for the asset, one for depreciation cost and
 * one for full depreciation.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsTypeModel
    {
        public Guid GAssetsTypeID { get; set; }
        public string AssetsTypeName { get; set; }
        public Guid GAssetsMoinID { get; set; }
        public Guid GDepreciationCostMoinID { get; set; }
        public Guid GDepreciationFullMoinID { get; set; }
    }
}

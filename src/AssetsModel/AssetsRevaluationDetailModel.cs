/*
 * One asset of a revaluation, tied to its header by GAssetsRevaluationID, with a decimal BuyPrice.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsRevaluationDetailModel
    {
        public Guid GAssetsRevaluationDetailID { get; set; }
        public Guid GAssetsRevaluationID { get; set; }
        public Guid GChattelsID { get; set; }
        public decimal BuyPrice { get; set; }
    }
}

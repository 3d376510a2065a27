/*
 * One extra cost line on an assets receipt, keyed by GRecieptAssetsId, with a price, a
 * description, and GMoinId, GTafzilId, GTafzil5Id and GTafzil6Id links.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class OtherCostAssetsModel
    {
        public Guid GOtherCostAssetsID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GRecieptAssetsId { get; set; }
        public Guid GMoinId { get; set; }
        public Guid GTafzilId { get; set; }
        public Guid GTafzil5Id { get; set; }
        public Guid GTafzil6Id { get; set; }
        public decimal Price { get; set; }
        public string Description { get; set; }
    }
}

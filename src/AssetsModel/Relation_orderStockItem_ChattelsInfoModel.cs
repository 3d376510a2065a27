/*
 * Joins one order stock item to one chattels record by their Guid keys.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class Relation_orderStockItem_ChattelsInfoModel
    {
        public Guid GRelation_orderStockItem_ChattelsInfoID { get; set; }
        public Guid GOrderStockItemsID { get; set; }
        public Guid GChattelsID { get; set; }
    }
}

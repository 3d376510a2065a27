/*
 * One asset's DemolPrice with its GcbID and the FromDate it runs from.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class DemolitionDetailModel
    {
        public decimal DemolPrice { get; set; }
        public Guid GChattelsId { get; set; }
        public Guid GcbID { get; set; }
        public DateTime FromDate { get; set; }
    }
}

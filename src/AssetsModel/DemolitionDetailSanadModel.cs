/*
 * A DemolPrice for one asset kind and GcbID, with VcpSubDetailID, GSubDetailID5 and GSubDetailID6,
 * and two account sets.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class DemolitionDetailSanadModel
    {
        public decimal DemolPrice { get; set; }
        public Guid GChattelsKindID { get; set; }
        public Guid GcbID { get; set; }
        public Guid VcpSubDetailID { get; set; }
        public Guid GSubDetailID5 { get; set; }
        public Guid GSubDetailID6 { get; set; }
        /// <summary>
        /// The Cost-prefixed set and the EA-prefixed set below share one shape: an account id, then
        /// three tafzil kinds and three tafzil ids paired by their number, the same layout as
        /// AssetCodingSanadModel.
        /// </summary>
        public Guid CostGAccID { get; set; }
        public int CostTafzil4Kind { get; set; }
        public int CostTafzil5Kind { get; set; }
        public int CostTafzil6Kind { get; set; }
        public Guid CostTafzilID4 { get; set; }
        public Guid CostTafzilID5 { get; set; }
        public Guid CostTafzilID6 { get; set; }
        public Guid EAGAccID { get; set; }
        public int EATafzil4Kind { get; set; }
        public int EATafzil5Kind { get; set; }
        public int EATafzil6Kind { get; set; }
        public Guid EATafzilID4 { get; set; }
        public Guid EATafzilID5 { get; set; }
        public Guid EATafzilID6 { get; set; }
    }
}

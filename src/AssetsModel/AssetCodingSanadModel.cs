/*
 * One coding row: CodingType and IsActive as ints, a GKindId and a GAccId, and three tafzil
 * levels.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetCodingSanadModel
    {
        public Guid AssetCodingSanadId { get; set; }
        public int CodingType { get; set; }
        public int IsActive { get; set; }
        public Guid GKindId { get; set; }
        public Guid GAccId { get; set; }
        /// <summary>
        /// Tafzil4Kind, Tafzil5Kind and Tafzil6Kind pair with TafzilID4, TafzilID5 and TafzilID6 by
        /// their number.
        /// </summary>
        public int Tafzil4Kind { get; set; }
        public int Tafzil5Kind { get; set; }
        public int Tafzil6Kind { get; set; }
        public Guid TafzilID4 { get; set; }
        public Guid TafzilID5 { get; set; }
        public Guid TafzilID6 { get; set; }
    }
}

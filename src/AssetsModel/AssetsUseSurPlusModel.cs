/*
 * The header of a use-of-surplus document with GcbID, GBranchId and its lines in
 * LstAssetsUseSurPlusDetail, which stays null until it is set.
 */
using System;
using System.Collections.Generic;

namespace DORSANEX.AssetsModel
{
    public class AssetsUseSurPlusModel
    {
        public Guid GAssetsUseSurPlusID { get; set; }
        public Guid GcbID { get; set; }
        public Guid GBranchId { get; set; }
        public List<AssetsUseSurPlusDetailModel> LstAssetsUseSurPlusDetail { get; set; }
    }
}

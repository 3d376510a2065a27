/*
 * One asset of a use-of-surplus document, tied to its header by GAssetsUseSurPlusID.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsUseSurPlusDetailModel
    {
        public Guid GAssetsUseSurPlusDetailID { get; set; }
        public Guid GAssetsUseSurPlusID { get; set; }
        public Guid GChattelsID { get; set; }
    }
}

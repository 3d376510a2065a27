/*
 * A kind with its name and a GSubDetailId.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ChattelsKindModel
    {
        public Guid GChattelsKindID { get; set; }
        public string ChattelsKindName { get; set; }
        public Guid GSubDetailId { get; set; }
    }
}

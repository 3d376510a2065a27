/*
 * Wraps a single GOperID and is used by receipt headers and items.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class TakmilDetailModel
    {
        public Guid GOperID { get; set; }
    }
}

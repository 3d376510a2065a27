/*
 * An int ChangePayTypeCode paired with its name.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ChangePayTypeModel
    {
        public int ChangePayTypeCode { get; set; }
        public string ChangePayTypeName { get; set; }
    }
}

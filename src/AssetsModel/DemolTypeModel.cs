/*
 * An int DemolTypeCode paired with its name.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class DemolTypeModel
    {
        public int DemolTypeCode { get; set; }
        public string DemolTypeName { get; set; }
    }
}

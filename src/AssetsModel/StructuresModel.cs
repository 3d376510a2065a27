/*
 * Pairs a structure's GstID key with its name.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class StructuresModel
    {
        public Guid GstID { get; set; }
        public string StructuresName { get; set; }
    }
}

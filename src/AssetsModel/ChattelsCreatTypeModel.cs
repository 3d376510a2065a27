/*
 * A GCreatTypeID key paired with a CreatTypeName.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ChattelsCreatTypeModel
    {
        public Guid GCreatTypeID { get; set; }
        public string CreatTypeName { get; set; }
    }
}

/*
 * An int AssetsOperationTypeCode paired with its name.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsOperationTypeModel
    {
        public int AssetsOperationTypeCode { get; set; }
        public string AssetsOperationTypeName { get; set; }
    }
}

/*
 * A key then a name, the two-property shape NamedTableDAL maps to the ChattelsAct table.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ChattelsActModel
    {
        public Guid GChattelsActID { get; set; }
        public string ChattelsActName { get; set; }
    }
}

/*
 * A GDivisionID key paired with a DivisionName.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ChattelsDivisionModel
    {
        public Guid GDivisionID { get; set; }
        public string DivisionName { get; set; }
    }
}

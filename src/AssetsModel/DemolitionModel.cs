/*
 * A year and a month, each held as a string.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class DemolitionModel
    {
        public string DemolYear { get; set; }
        public string DemolMonth { get; set; }
    }
}

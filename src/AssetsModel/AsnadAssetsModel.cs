/*
 * Holds a GSanadID with an int OperKind, a SanadDate kept as text and a SanadDesc.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AsnadAssetsModel
    {
        public Guid GSanadID { get; set; }
        public int OperKind { get; set; }
        public string SanadDate { get; set; }
        public string SanadDesc { get; set; }
    }
}

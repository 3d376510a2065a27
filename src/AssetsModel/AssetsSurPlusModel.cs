/*
 * The header of a surplus document: its number and letter number, register and letter dates, GcbID
 * and GstID. Its lines point back to it by GAssetsSurPlusID.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsSurPlusModel
    {
        public Guid GAssetsSurPlusID { get; set; }
        public string AssetsSurPlusNo { get; set; }
        public string AssetsSurPlusLetterNo { get; set; }
        public DateTime DateRegister { get; set; }
        public DateTime DateLetter { get; set; }
        public Guid GcbID { get; set; }
        public Guid GstID { get; set; }
    }
}

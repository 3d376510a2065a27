/*
 * The header of a sale: its number and letter number, register and letter dates, GcbID and GstID.
 * Its lines point back to it by GAssetsSellingID.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsSellingModel
    {
        public Guid GAssetsSellingID { get; set; }
        public string AssetsSellingNo { get; set; }
        public string AssetsSellingLetterNo { get; set; }
        public DateTime DateRegister { get; set; }
        public DateTime DateLetter { get; set; }
        public Guid GcbID { get; set; }
        public Guid GstID { get; set; }
    }
}

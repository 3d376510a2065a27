/*
 * The header of an Esghat document: its number and letter number, register and letter dates,
 * GcbID, GstID and GSanadID. Its asset lines travel in LstAssetsEsghatDetail, which stays null
 * until it is set.
 */
using System;
using System.Collections.Generic;
using DORSANEX.CommonLibrary;

namespace DORSANEX.AssetsModel
{
    public class AssetsEsghatModel
    {
        public Guid GAssetsEsghatID { get; set; }
        public string AssetsEsghatNo { get; set; }
        public string AssetsEsghatLetterNo { get; set; }
        public DateTime DateRegister { get; set; }
        public DateTime DateLetter { get; set; }
        public Guid GcbID { get; set; }
        public Guid GstID { get; set; }
        public Guid GSanadID { get; set; }
        public List<AssetsEsghatDetailModel> LstAssetsEsghatDetail { get; set; }
        /// <summary>
        /// Computed from DateRegister by AHelper.ToShamsi on every read; it has no setter and holds
        /// no value of its own.
        /// </summary>
        public string ShamsiDateRegister => AHelper.ToShamsi(DateRegister);
        public string ShamsiDateLetter => AHelper.ToShamsi(DateLetter);
    }
}

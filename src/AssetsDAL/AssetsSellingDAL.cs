/*
 * Keeps AssetsSelling header rows holding a number, a letter number, two dates, GcbID and GstID.
 * The public Insert and Update both pass their arguments to a private Update. That method builds
 * one model and chooses SqlHelper.Insert or SqlHelper.Update according to a flag. Select and
 * Delete use GAssetsSellingID, and SelectAll sorts by AssetsSellingNo.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsSellingDAL
    {
        public static Guid Insert(string AssetsSellingNo, string AssetsSellingLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The key is made before the write so it can be placed in the model and returned to
            // the caller.
            Guid GAssetsSellingID = Guid.NewGuid();
            Update(GAssetsSellingID, AssetsSellingNo, AssetsSellingLetterNo, DateRegister, DateLetter, GcbID, GstID, sqlcon, sqlTran, true);
            return GAssetsSellingID;
        }

        public static AssetsSellingModel Select(Guid GAssetsSellingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsSellingModel>("SELECT * FROM AssetsSelling WHERE GAssetsSellingID = @GAssetsSellingID", new { GAssetsSellingID }, sqlcon, sqlTran);
        }

        public static List<AssetsSellingModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsSellingModel>("SELECT * FROM AssetsSelling ORDER BY AssetsSellingNo", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsSellingID, string AssetsSellingNo, string AssetsSellingLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The stored row is replaced by the passed values without reading it first, so every
            // field must be supplied even when only one changes.
            Update(GAssetsSellingID, AssetsSellingNo, AssetsSellingLetterNo, DateRegister, DateLetter, GcbID, GstID, sqlcon, sqlTran, false);
        }

        /// <summary>
        /// Builds the model once from the arguments. With insert true it adds a row; with false it
        /// updates the row matching GAssetsSellingID. This keeps the mapping identical for both
        /// public writes.
        /// </summary>
        private static void Update(Guid GAssetsSellingID, string AssetsSellingNo, string AssetsSellingLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon, SqlTransaction sqlTran, bool insert)
        {
            AssetsSellingModel row = new AssetsSellingModel { GAssetsSellingID = GAssetsSellingID, AssetsSellingNo = AssetsSellingNo, AssetsSellingLetterNo = AssetsSellingLetterNo, DateRegister = DateRegister, DateLetter = DateLetter, GcbID = GcbID, GstID = GstID };
            if (insert)
                SqlHelper.Insert("AssetsSelling", row, sqlcon, sqlTran);
            else
                SqlHelper.Update("AssetsSelling", "GAssetsSellingID", row, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsSellingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsSelling WHERE GAssetsSellingID = @GAssetsSellingID", new { GAssetsSellingID }, sqlcon, sqlTran);
        }
    }
}

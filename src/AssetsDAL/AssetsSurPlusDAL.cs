/*
 * Reads and writes AssetsSurPlus header rows through SqlHelper. Every method takes an optional
 * connection and transaction and passes them straight through, so several calls can share one
 * transaction. Insert and the public Update both go into one private Update, which builds the full
 * model from the arguments and uses a flag to choose SqlHelper.Insert or SqlHelper.Update, so the
 * column list is kept in one place.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsSurPlusDAL
    {
        public static Guid Insert(string AssetsSurPlusNo, string AssetsSurPlusLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The key is made here rather than by the database, so it is known before the row is
            // written and can be returned without a second query.
            Guid GAssetsSurPlusID = Guid.NewGuid();
            Update(GAssetsSurPlusID, AssetsSurPlusNo, AssetsSurPlusLetterNo, DateRegister, DateLetter, GcbID, GstID, sqlcon, sqlTran, true);
            return GAssetsSurPlusID;
        }

        public static AssetsSurPlusModel Select(Guid GAssetsSurPlusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsSurPlusModel>("SELECT * FROM AssetsSurPlus WHERE GAssetsSurPlusID = @GAssetsSurPlusID", new { GAssetsSurPlusID }, sqlcon, sqlTran);
        }

        public static List<AssetsSurPlusModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsSurPlusModel>("SELECT * FROM AssetsSurPlus ORDER BY AssetsSurPlusNo", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsSurPlusID, string AssetsSurPlusNo, string AssetsSurPlusLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Update(GAssetsSurPlusID, AssetsSurPlusNo, AssetsSurPlusLetterNo, DateRegister, DateLetter, GcbID, GstID, sqlcon, sqlTran, false);
        }

        private static void Update(Guid GAssetsSurPlusID, string AssetsSurPlusNo, string AssetsSurPlusLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon, SqlTransaction sqlTran, bool insert)
        {
            // The model is filled from the arguments alone and the stored row is not read first,
            // so an update sends exactly these seven values for GAssetsSurPlusID.
            AssetsSurPlusModel row = new AssetsSurPlusModel { GAssetsSurPlusID = GAssetsSurPlusID, AssetsSurPlusNo = AssetsSurPlusNo, AssetsSurPlusLetterNo = AssetsSurPlusLetterNo, DateRegister = DateRegister, DateLetter = DateLetter, GcbID = GcbID, GstID = GstID };
            // Only Insert passes true; on the update path the row is matched on the
            // GAssetsSurPlusID column named in the call.
            if (insert)
                SqlHelper.Insert("AssetsSurPlus", row, sqlcon, sqlTran);
            else
                SqlHelper.Update("AssetsSurPlus", "GAssetsSurPlusID", row, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsSurPlusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsSurPlus WHERE GAssetsSurPlusID = @GAssetsSurPlusID", new { GAssetsSurPlusID }, sqlcon, sqlTran);
        }
    }
}

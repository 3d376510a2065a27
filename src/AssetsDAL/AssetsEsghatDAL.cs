/*
 * Keeps AssetsEsghat header rows and their link to a Sanad. Insert and UpdateSanad take a
 * connection, transaction and database name, so they can run inside a caller's transaction.
 * Select, SelectAll, Update and Delete take none of these and pass nothing of the kind to
 * SqlHelper. GSanadID is not set by Insert or Update and changes only through UpdateSanad.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsEsghatDAL
    {
        public static Guid Insert(string AssetsEsghatNo, string AssetsEsghatLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // The key is generated inside the model initializer and read back from the model for
            // the return value.
            AssetsEsghatModel row = new AssetsEsghatModel { GAssetsEsghatID = Guid.NewGuid(), AssetsEsghatNo = AssetsEsghatNo, AssetsEsghatLetterNo = AssetsEsghatLetterNo, DateRegister = DateRegister, DateLetter = DateLetter, GcbID = GcbID, GstID = GstID };
            SqlHelper.Insert("AssetsEsghat", row, sqlcon, sqlTran, DatabaseName);
            return row.GAssetsEsghatID;
        }

        public static AssetsEsghatModel Select(Guid GAssetsEsghatID)
        {
            return SqlHelper.First<AssetsEsghatModel>("SELECT * FROM AssetsEsghat WHERE GAssetsEsghatID = @GAssetsEsghatID", new { GAssetsEsghatID });
        }

        public static List<AssetsEsghatModel> SelectAll()
        {
            return SqlHelper.Query<AssetsEsghatModel>("SELECT * FROM AssetsEsghat ORDER BY AssetsEsghatNo");
        }

        public static void Update(Guid GAssetsEsghatID, string AssetsEsghatNo, string AssetsEsghatLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID)
        {
            // GSanadID is left out of the SET list, so editing the header keeps its Sanad link.
            SqlHelper.Execute("UPDATE AssetsEsghat SET AssetsEsghatNo = @AssetsEsghatNo, AssetsEsghatLetterNo = @AssetsEsghatLetterNo, DateRegister = @DateRegister, DateLetter = @DateLetter, " +
                "GcbID = @GcbID, GstID = @GstID WHERE GAssetsEsghatID = @GAssetsEsghatID", new { GAssetsEsghatID, AssetsEsghatNo, AssetsEsghatLetterNo, DateRegister, DateLetter, GcbID, GstID });
        }

        public static void UpdateSanad(Guid GAssetsEsghatID, Guid GSanadID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // Only the Sanad link changes, and the other columns stay as they are.
            SqlHelper.Execute("UPDATE AssetsEsghat SET GSanadID = @GSanadID WHERE GAssetsEsghatID = @GAssetsEsghatID", new { GAssetsEsghatID, GSanadID }, sqlcon, sqlTran, DatabaseName);
        }

        public static void Delete(Guid GAssetsEsghatID)
        {
            SqlHelper.Execute("DELETE FROM AssetsEsghat WHERE GAssetsEsghatID = @GAssetsEsghatID", new { GAssetsEsghatID });
        }
    }
}

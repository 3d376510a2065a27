/*
 * Keeps AssetsDivisionToKala rows, each pairing a GKalaID with a GAssetsDivisionID. It writes with
 * hand-written SQL through SqlHelper.Execute rather than model-based writes. Insert makes the row
 * key, Update rewrites both links of one row, and SelectByAssetsDivisionIDTop tells whether any
 * link exists for a division.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsDivisionToKalaDAL
    {
        public static Guid Insert(Guid GKalaID, Guid GAssetsDivisionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GAssetsDivisionToKalaID = Guid.NewGuid();
            // Columns are named explicitly, so only these three are written; the key is created
            // here and returned.
            SqlHelper.Execute("INSERT INTO AssetsDivisionToKala (GAssetsDivisionToKalaID, GKalaID, GAssetsDivisionID) VALUES (@GAssetsDivisionToKalaID, @GKalaID, @GAssetsDivisionID)",
                new { GAssetsDivisionToKalaID, GKalaID, GAssetsDivisionID }, sqlcon, sqlTran);
            return GAssetsDivisionToKalaID;
        }

        public static AssetsDivisionToKalaModel Select(Guid GAssetsDivisionToKalaID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsDivisionToKalaModel>("SELECT * FROM AssetsDivisionToKala WHERE GAssetsDivisionToKalaID = @GAssetsDivisionToKalaID", new { GAssetsDivisionToKalaID }, sqlcon, sqlTran);
        }

        public static List<AssetsDivisionToKalaModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsDivisionToKalaModel>("SELECT * FROM AssetsDivisionToKala", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsDivisionToKalaID, Guid GKalaID, Guid GAssetsDivisionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Both links are replaced together, and the row key itself never changes.
            SqlHelper.Execute("UPDATE AssetsDivisionToKala SET GKalaID = @GKalaID, GAssetsDivisionID = @GAssetsDivisionID WHERE GAssetsDivisionToKalaID = @GAssetsDivisionToKalaID",
                new { GAssetsDivisionToKalaID, GKalaID, GAssetsDivisionID }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsDivisionToKalaID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsDivisionToKala WHERE GAssetsDivisionToKalaID = @GAssetsDivisionToKalaID", new { GAssetsDivisionToKalaID }, sqlcon, sqlTran);
        }

        /// <summary>1 when a kala is linked to the division, else null.</summary>
        public static object SelectByAssetsDivisionIDTop(Guid GAssetsDivisionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Every matching row yields the same 1, so the result cannot tell one link from many.
            return SqlHelper.Scalar("SELECT 1 FROM AssetsDivisionToKala WHERE GAssetsDivisionID = @GAssetsDivisionID", new { GAssetsDivisionID }, sqlcon, sqlTran);
        }
    }
}

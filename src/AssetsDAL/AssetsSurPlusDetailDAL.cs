/*
 * Keeps AssetsSurPlusDetail rows, each linking one GChattelsID to an AssetsSurPlus header through
 * GAssetsSurPlusID. It uses hand-written SQL rather than SqlHelper's model-based Insert and
 * Update, and it passes the optional connection and transaction through on every call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsSurPlusDetailDAL
    {
        public static Guid Insert(Guid GAssetsSurPlusID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A new key is made on each call, and nothing here looks for an existing row with the
            // same header and GChattelsID, so repeated calls add separate rows.
            Guid GAssetsSurPlusDetailID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO AssetsSurPlusDetail (GAssetsSurPlusDetailID, GAssetsSurPlusID, GChattelsID) VALUES (@GAssetsSurPlusDetailID, @GAssetsSurPlusID, @GChattelsID)",
                new { GAssetsSurPlusDetailID, GAssetsSurPlusID, GChattelsID }, sqlcon, sqlTran);
            return GAssetsSurPlusDetailID;
        }

        public static AssetsSurPlusDetailModel Select(Guid GAssetsSurPlusDetailID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsSurPlusDetailModel>("SELECT * FROM AssetsSurPlusDetail WHERE GAssetsSurPlusDetailID = @GAssetsSurPlusDetailID", new { GAssetsSurPlusDetailID }, sqlcon, sqlTran);
        }

        public static List<AssetsSurPlusDetailModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // With no ORDER BY, the rows come back in whatever order the server chooses.
            return SqlHelper.Query<AssetsSurPlusDetailModel>("SELECT * FROM AssetsSurPlusDetail", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsSurPlusDetailID, Guid GAssetsSurPlusID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Both links are rewritten, so this can also move a line to a different header or
            // point it at a different asset.
            SqlHelper.Execute("UPDATE AssetsSurPlusDetail SET GAssetsSurPlusID = @GAssetsSurPlusID, GChattelsID = @GChattelsID WHERE GAssetsSurPlusDetailID = @GAssetsSurPlusDetailID",
                new { GAssetsSurPlusDetailID, GAssetsSurPlusID, GChattelsID }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsSurPlusDetailID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Removes one line by its own id; the header and the other lines are not touched by
            // this statement.
            SqlHelper.Execute("DELETE FROM AssetsSurPlusDetail WHERE GAssetsSurPlusDetailID = @GAssetsSurPlusDetailID", new { GAssetsSurPlusDetailID }, sqlcon, sqlTran);
        }
    }
}

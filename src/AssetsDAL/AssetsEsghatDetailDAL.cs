/*
 * Links assets to an AssetsEsghat header, with one AssetsEsghatDetail row per GChattelsID. Rows
 * are added one at a time and removed all together for a header. The read joins each link to its
 * register row and kind.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsEsghatDetailDAL
    {
        public static Guid Insert(Guid GAssetsEsghatID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GAssetsEsghatDetailID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO AssetsEsghatDetail (GAssetsEsghatDetailID, GAssetsEsghatID, GChattelsID) VALUES (@GAssetsEsghatDetailID, @GAssetsEsghatID, @GChattelsID)",
                new { GAssetsEsghatDetailID, GAssetsEsghatID, GChattelsID }, sqlcon, sqlTran);
            return GAssetsEsghatDetailID;
        }

        /// <summary>The scrapped assets with their kind, cost centre, branch and division.</summary>
        public static List<AssetsEsghatDetailModel> SelectAllByAssetsEsghatID(Guid GAssetsEsghatID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The inner join drops links whose asset is no longer in ChattelsInfo. The left join
            // keeps assets with no kind and leaves ChattelsKindName null. Rows come in ChattelsNo
            // order.
            return SqlHelper.Query<AssetsEsghatDetailModel>("SELECT c.GChattelsID, c.GChattelsKindID, c.GcbID, c.GBranchID, c.GDivisionID, k.ChattelsKindName FROM AssetsEsghatDetail d " +
                "JOIN ChattelsInfo c ON c.GChattelsID = d.GChattelsID LEFT JOIN ChattelsKind k ON k.GChattelsKindID = c.GChattelsKindID WHERE d.GAssetsEsghatID = @GAssetsEsghatID ORDER BY c.ChattelsNo",
                new { GAssetsEsghatID }, sqlcon, sqlTran);
        }

        public static void DeleteByAssetsEsghatID(Guid GAssetsEsghatID)
        {
            // Takes no connection or transaction, so it cannot be given the caller's transaction.
            SqlHelper.Execute("DELETE FROM AssetsEsghatDetail WHERE GAssetsEsghatID = @GAssetsEsghatID", new { GAssetsEsghatID });
        }
    }
}

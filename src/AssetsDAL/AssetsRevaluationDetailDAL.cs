/*
 * Keeps AssetsRevaluationDetail rows, each giving one asset (GChattelsID) a BuyPrice under a
 * revaluation header, using hand-written SQL through SqlHelper. Insert creates the key, and
 * Select, Update and Delete work on that key. SelectAll returns every row of every header in no
 * set order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsRevaluationDetailDAL
    {
        public static Guid Insert(Guid GAssetsRevaluationID, Guid GChattelsID, decimal BuyPrice, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GAssetsRevaluationDetailID = Guid.NewGuid();
            // The price is stored on the detail row only; nothing here changes ChattelsInfo.
            SqlHelper.Execute("INSERT INTO AssetsRevaluationDetail (GAssetsRevaluationDetailID, GAssetsRevaluationID, GChattelsID, BuyPrice) VALUES (@GAssetsRevaluationDetailID, @GAssetsRevaluationID, @GChattelsID, @BuyPrice)",
                new { GAssetsRevaluationDetailID, GAssetsRevaluationID, GChattelsID, BuyPrice }, sqlcon, sqlTran);
            return GAssetsRevaluationDetailID;
        }

        public static AssetsRevaluationDetailModel Select(Guid GAssetsRevaluationDetailID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsRevaluationDetailModel>("SELECT * FROM AssetsRevaluationDetail WHERE GAssetsRevaluationDetailID = @GAssetsRevaluationDetailID", new { GAssetsRevaluationDetailID }, sqlcon, sqlTran);
        }

        public static List<AssetsRevaluationDetailModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // There is no filter by header, so callers wanting one revaluation's rows must pick
            // them from the full list.
            return SqlHelper.Query<AssetsRevaluationDetailModel>("SELECT * FROM AssetsRevaluationDetail", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsRevaluationDetailID, Guid GAssetsRevaluationID, Guid GChattelsID, decimal BuyPrice, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // All three values are rewritten, so a row can be moved to another header or asset
            // while its key stays the same.
            SqlHelper.Execute("UPDATE AssetsRevaluationDetail SET GAssetsRevaluationID = @GAssetsRevaluationID, GChattelsID = @GChattelsID, BuyPrice = @BuyPrice WHERE GAssetsRevaluationDetailID = @GAssetsRevaluationDetailID",
                new { GAssetsRevaluationDetailID, GAssetsRevaluationID, GChattelsID, BuyPrice }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsRevaluationDetailID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsRevaluationDetail WHERE GAssetsRevaluationDetailID = @GAssetsRevaluationDetailID", new { GAssetsRevaluationDetailID }, sqlcon, sqlTran);
        }
    }
}

/*
 * Reads and writes ChattelsInfo rows keyed by GChattelsID, passing an optional connection and
 * transaction to SqlHelper so calls can share a transaction. Besides whole-row Insert and Update,
 * it has statements that change one thing in place: the status code (alone or with GcbID and
 * GBranchID), the plaque number, or BuyPrice by a relative amount. It can also reset the status of
 * every asset listed for an AssetsEsghatDetail document. SelectLast and DeleteByGReceiptAssetsID
 * also take a DatabaseName, which they hand on to SqlHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ChattelsInfoDAL
    {
        public static Guid Insert(ChattelsInfoModel ChattelsInfo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Any id already on the caller's model is overwritten, so Insert always adds a new row
            // and never updates an existing one.
            ChattelsInfo.GChattelsID = Guid.NewGuid();
            SqlHelper.Insert("ChattelsInfo", ChattelsInfo, sqlcon, sqlTran);
            return ChattelsInfo.GChattelsID;
        }

        public static ChattelsInfoModel Select(Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<ChattelsInfoModel>("SELECT * FROM ChattelsInfo WHERE GChattelsID = @GChattelsID", new { GChattelsID }, sqlcon, sqlTran);
        }

        public static List<ChattelsInfoModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<ChattelsInfoModel>("SELECT * FROM ChattelsInfo ORDER BY ChattelsNo", null, sqlcon, sqlTran);
        }

        /// <summary>The highest asset and plaque numbers so far ("000000" on an empty register).</summary>
        public static ChattelsInfoModel SelectLast(SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // Each MAX is taken separately, so ChattelsNo and PlaqueNo may come from different
            // rows; the query fills only these two fields of the returned model.
            return SqlHelper.First<ChattelsInfoModel>("SELECT COALESCE(MAX(ChattelsNo), '000000') AS ChattelsNo, COALESCE(MAX(PlaqueNo), '000000') AS PlaqueNo FROM ChattelsInfo", null, sqlcon, sqlTran, DatabaseName);
        }

        public static void Update(ChattelsInfoModel ChattelsInfo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The caller's model is passed whole to SqlHelper.Update and matched on GChattelsID.
            SqlHelper.Update("ChattelsInfo", "GChattelsID", ChattelsInfo, sqlcon, sqlTran);
        }

        public static void Delete(Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM ChattelsInfo WHERE GChattelsID = @GChattelsID", new { GChattelsID }, sqlcon, sqlTran);
        }

        public static void DeleteByGReceiptAssetsID(Guid GReceiptAssetsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // Removes every asset that carries this GReceiptAssetsID, which may be many rows, in
            // the database selected by DatabaseName.
            SqlHelper.Execute("DELETE FROM ChattelsInfo WHERE GReceiptAssetsID = @GReceiptAssetsID", new { GReceiptAssetsID }, sqlcon, sqlTran, DatabaseName);
        }

        public static void ChangeStatusCode(Guid GChattelsID, int AssetsStatusCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE ChattelsInfo SET AssetsStatusCode = @AssetsStatusCode WHERE GChattelsID = @GChattelsID", new { GChattelsID, AssetsStatusCode }, sqlcon, sqlTran);
        }

        /// <summary>Status with the cost centre and branch the asset is bound to.</summary>
        public static void ChangeStatusCode(Guid GChattelsID, int AssetsStatusCode, Guid GcbID, Guid GBranchID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE ChattelsInfo SET AssetsStatusCode = @AssetsStatusCode, GcbID = @GcbID, GBranchID = @GBranchID WHERE GChattelsID = @GChattelsID",
                new { GChattelsID, AssetsStatusCode, GcbID, GBranchID }, sqlcon, sqlTran);
        }

        /// <summary>Adds the amount (negative to decrease) to the asset's book value.</summary>
        public static void ReturnPriceToBase(Guid GChattelsID, decimal BuyPrice, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The server does the addition in one statement, so no separate read is needed. For
            // example, a BuyPrice of 1000 and an argument of -250 leave 750, while a NULL BuyPrice
            // stays NULL.
            SqlHelper.Execute("UPDATE ChattelsInfo SET BuyPrice = BuyPrice + @BuyPrice WHERE GChattelsID = @GChattelsID", new { GChattelsID, BuyPrice }, sqlcon, sqlTran);
        }

        public static void UpdatePlak(Guid GChattelsID, string PlaqueNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Replaces only PlaqueNo; the other columns keep their values.
            SqlHelper.Execute("UPDATE ChattelsInfo SET PlaqueNo = @PlaqueNo WHERE GChattelsID = @GChattelsID", new { GChattelsID, PlaqueNo }, sqlcon, sqlTran);
        }

        /// <summary>The assets of a scrap document go back into service.</summary>
        public static void ReturnFromEsghat(Guid GAssetsEsghatID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only the document's assets whose code is 4 are set to 0; its assets at any other
            // code, and assets outside the document, keep their codes.
            SqlHelper.Execute("UPDATE ChattelsInfo SET AssetsStatusCode = 0 WHERE AssetsStatusCode = 4 AND GChattelsID IN (SELECT GChattelsID FROM AssetsEsghatDetail WHERE GAssetsEsghatID = @GAssetsEsghatID)",
                new { GAssetsEsghatID }, sqlcon, sqlTran);
        }
    }
}

/*
 * Keeps AssetsSellingDetail rows, each linking an asset to a selling header. Writes use
 * hand-written SQL on the three columns. Reads join each row to its ChattelsInfo register row, so
 * the result carries the asset's fields as well. Insert creates the key, and Select, Update and
 * Delete work on it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsSellingDetailDAL
    {
        public static Guid Insert(Guid GAssetsSellingID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GAssetsSellingDetailID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO AssetsSellingDetail (GAssetsSellingDetailID, GAssetsSellingID, GChattelsID) VALUES (@GAssetsSellingDetailID, @GAssetsSellingID, @GChattelsID)",
                new { GAssetsSellingDetailID, GAssetsSellingID, GChattelsID }, sqlcon, sqlTran);
            return GAssetsSellingDetailID;
        }

        /// <summary>The row with the register fields of its asset.</summary>
        public static AssetsSellingDetailModel Select(Guid GAssetsSellingDetailID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // c.* comes before d.*, so columns both tables share, such as GChattelsID, appear
            // twice, with the detail copy last. The left join keeps a row whose asset is missing,
            // with every c column null.
            return SqlHelper.First<AssetsSellingDetailModel>("SELECT c.*, d.* FROM AssetsSellingDetail d LEFT JOIN ChattelsInfo c ON c.GChattelsID = d.GChattelsID WHERE d.GAssetsSellingDetailID = @GAssetsSellingDetailID", new { GAssetsSellingDetailID }, sqlcon, sqlTran);
        }

        public static List<AssetsSellingDetailModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Returns every row of every header, in no set order, joined the same way as Select.
            return SqlHelper.Query<AssetsSellingDetailModel>("SELECT c.*, d.* FROM AssetsSellingDetail d LEFT JOIN ChattelsInfo c ON c.GChattelsID = d.GChattelsID", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsSellingDetailID, Guid GAssetsSellingID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Moves the row to another header or asset; the register row itself is not touched.
            SqlHelper.Execute("UPDATE AssetsSellingDetail SET GAssetsSellingID = @GAssetsSellingID, GChattelsID = @GChattelsID WHERE GAssetsSellingDetailID = @GAssetsSellingDetailID",
                new { GAssetsSellingDetailID, GAssetsSellingID, GChattelsID }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsSellingDetailID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsSellingDetail WHERE GAssetsSellingDetailID = @GAssetsSellingDetailID", new { GAssetsSellingDetailID }, sqlcon, sqlTran);
        }
    }
}

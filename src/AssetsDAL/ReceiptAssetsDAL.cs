/*
 * Data access for the header row of an asset receipt in ReceiptAssets, keyed by GReceiptAssetsID.
 * Insert gives the row its key, Select and Update work by that key, and UpdateSanad writes only
 * the GSanadID link so the rest of the row stays as stored.
 */
using System;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ReceiptAssetsDAL
    {
        /// <summary>
        /// A new Guid replaces any key already on the model, and the model keeps it after the call.
        /// </summary>
        public static Guid Insert(ReceiptAssetsModel ReceiptAssets, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            ReceiptAssets.GReceiptAssetsID = Guid.NewGuid();
            SqlHelper.Insert("ReceiptAssets", ReceiptAssets, sqlcon, sqlTran, DatabaseName);
            return ReceiptAssets.GReceiptAssetsID;
        }

        public static ReceiptAssetsModel Select(Guid GReceiptAssetsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            return SqlHelper.First<ReceiptAssetsModel>("SELECT * FROM ReceiptAssets WHERE GReceiptAssetsID = @GReceiptAssetsID", new { GReceiptAssetsID }, sqlcon, sqlTran, DatabaseName);
        }

        /// <summary>
        /// SqlHelper.Update is given GReceiptAssetsID as the key column, so the model must carry
        /// the key of an existing row.
        /// </summary>
        public static void Update(ReceiptAssetsModel ReceiptAssets, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SqlHelper.Update("ReceiptAssets", "GReceiptAssetsID", ReceiptAssets, sqlcon, sqlTran, DatabaseName);
        }

        /// <summary>
        /// Only GSanadID is written; every other column keeps its stored value.
        /// </summary>
        public static void UpdateSanad(ReceiptAssetsModel ReceiptAssets, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SqlHelper.Execute("UPDATE ReceiptAssets SET GSanadID = @GSanadID WHERE GReceiptAssetsID = @GReceiptAssetsID", new { ReceiptAssets.GSanadID, ReceiptAssets.GReceiptAssetsID }, sqlcon, sqlTran, DatabaseName);
        }

        /// <summary>
        /// Deletes the header row by its key.
        /// </summary>
        public static void Delete(Guid GReceiptAssetsID, Guid GuCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SqlHelper.Execute("DELETE FROM ReceiptAssets WHERE GReceiptAssetsID = @GReceiptAssetsID", new { GReceiptAssetsID }, sqlcon, sqlTran, DatabaseName);
        }
    }
}

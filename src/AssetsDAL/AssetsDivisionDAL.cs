/*
 * Keeps AssetsDivision rows through SqlHelper. Insert gives the passed model a new
 * GAssetsDivisionID and writes it, Update and Delete find rows by that key, and SelectAll sorts by
 * AssetsDivisionName. Each method takes an optional connection and transaction and passes them on
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsDivisionDAL
    {
        public static Guid Insert(AssetsDivisionModel AssetsDivision, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The key is set on the model before writing, overwriting any earlier value, and that
            // same value is returned.
            AssetsDivision.GAssetsDivisionID = Guid.NewGuid();
            SqlHelper.Insert("AssetsDivision", AssetsDivision, sqlcon, sqlTran);
            return AssetsDivision.GAssetsDivisionID;
        }

        public static AssetsDivisionModel Select(Guid GAssetsDivisionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsDivisionModel>("SELECT * FROM AssetsDivision WHERE GAssetsDivisionID = @GAssetsDivisionID", new { GAssetsDivisionID }, sqlcon, sqlTran);
        }

        public static List<AssetsDivisionModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsDivisionModel>("SELECT * FROM AssetsDivision ORDER BY AssetsDivisionName", null, sqlcon, sqlTran);
        }

        public static void Update(AssetsDivisionModel AssetsDivision, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("AssetsDivision", "GAssetsDivisionID", AssetsDivision, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsDivisionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsDivision WHERE GAssetsDivisionID = @GAssetsDivisionID", new { GAssetsDivisionID }, sqlcon, sqlTran);
        }
    }
}

/*
 * Keeps AssetsType rows, each a name with three ids: GAssetsMoinID, GDepreciationCostMoinID and
 * GDepreciationFullMoinID. Insert and Update both pass a model built from the arguments to
 * SqlHelper, and every method passes its optional connection and transaction on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsTypeDAL
    {
        public static Guid Insert(string AssetsTypeName, Guid GAssetsMoinID, Guid GDepreciationCostMoinID, Guid GDepreciationFullMoinID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The key is set on the model before SqlHelper.Insert runs and is read back from the
            // same object for the return value.
            AssetsTypeModel row = new AssetsTypeModel { GAssetsTypeID = Guid.NewGuid(), AssetsTypeName = AssetsTypeName, GAssetsMoinID = GAssetsMoinID, GDepreciationCostMoinID = GDepreciationCostMoinID, GDepreciationFullMoinID = GDepreciationFullMoinID };
            SqlHelper.Insert("AssetsType", row, sqlcon, sqlTran);
            return row.GAssetsTypeID;
        }

        public static AssetsTypeModel Select(Guid GAssetsTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsTypeModel>("SELECT * FROM AssetsType WHERE GAssetsTypeID = @GAssetsTypeID", new { GAssetsTypeID }, sqlcon, sqlTran);
        }

        public static List<AssetsTypeModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Sorted by AssetsTypeName; rows with equal names come back in no fixed order.
            return SqlHelper.Query<AssetsTypeModel>("SELECT * FROM AssetsType ORDER BY AssetsTypeName", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsTypeID, string AssetsTypeName, Guid GAssetsMoinID, Guid GDepreciationCostMoinID, Guid GDepreciationFullMoinID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A new model is built from the arguments alone and matched on GAssetsTypeID, without
            // reading the stored row first.
            SqlHelper.Update("AssetsType", "GAssetsTypeID", new AssetsTypeModel { GAssetsTypeID = GAssetsTypeID, AssetsTypeName = AssetsTypeName, GAssetsMoinID = GAssetsMoinID, GDepreciationCostMoinID = GDepreciationCostMoinID, GDepreciationFullMoinID = GDepreciationFullMoinID }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsType WHERE GAssetsTypeID = @GAssetsTypeID", new { GAssetsTypeID }, sqlcon, sqlTran);
        }
    }
}

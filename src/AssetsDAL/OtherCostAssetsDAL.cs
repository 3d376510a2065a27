/*
 * Data access for the other-cost rows of an asset receipt, all tied to it through
 * GRecieptAssetsId. Rows are added one at a time and read or removed as a whole receipt's set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>The other costs of a receipt (carriage, fees...), each credited to its own account.</summary>
    public static class OtherCostAssetsDAL
    {
        /// <summary>
        /// Any key already on the model is overwritten with a new Guid, and the model keeps it
        /// after the call.
        /// </summary>
        public static Guid Insert(OtherCostAssetsModel OtherCostAssets, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            OtherCostAssets.GOtherCostAssetsID = Guid.NewGuid();
            SqlHelper.Insert("OtherCostAssets", OtherCostAssets, sqlcon, sqlTran, DatabaseName);
            return OtherCostAssets.GOtherCostAssetsID;
        }

        /// <summary>
        /// Filters only by the receipt id, so every cost row of the receipt is returned, sorted by
        /// Description.
        /// </summary>
        public static List<OtherCostAssetsModel> SelectByGRecieptAssetsId_OtherCostTypeCode(Guid GRecieptAssetsId, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            return SqlHelper.Query<OtherCostAssetsModel>("SELECT * FROM OtherCostAssets WHERE GRecieptAssetsId = @GRecieptAssetsId ORDER BY Description", new { GRecieptAssetsId }, sqlcon, sqlTran, DatabaseName);
        }

        /// <summary>
        /// Removes every cost row of the receipt in one statement.
        /// </summary>
        public static void DeleteByGRecieptAssetsId(Guid GRecieptAssetsId, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SqlHelper.Execute("DELETE FROM OtherCostAssets WHERE GRecieptAssetsId = @GRecieptAssetsId", new { GRecieptAssetsId }, sqlcon, sqlTran, DatabaseName);
        }
    }
}

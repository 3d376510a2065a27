/*
 * Removes the payment rows of an asset receipt by its id.
 */
using System;
using System.Data.SqlClient;

namespace DORSANEX.AssetsDAL
{
    /// <summary>How a receipt of assets was paid for.</summary>
    public static class ReceiptNahvePardakhtDAL
    {
        /// <summary>
        /// Every row holding this GReceiptAssetsID goes in one statement.
        /// </summary>
        public static void Delete(Guid GReceiptAssetsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SqlHelper.Execute("DELETE FROM ReceiptNahvePardakht WHERE GReceiptAssetsID = @GReceiptAssetsID", new { GReceiptAssetsID }, sqlcon, sqlTran, DatabaseName);
        }
    }
}

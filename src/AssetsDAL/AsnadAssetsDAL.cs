/*
 * Reads one financial year's asset vouchers from the Sanad table as a list sorted by SanadDate,
 * taking only four columns. The optional connection, transaction and database name go unchanged to
 * SqlHelper.Query, so a caller can run the read inside its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AsnadAssetsDAL
    {
        /// <summary>A financial year's asset vouchers: receipts (181), exits (182), scraps (183) and monthly depreciation (252).</summary>
        public static List<AsnadAssetsModel> SelectAll(int FinancialYear, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            return SqlHelper.Query<AsnadAssetsModel>("SELECT GSanadID, OperKind, SanadDate, SanadDesc FROM Sanad WHERE FinancialYear = @FinancialYear AND OperKind IN (181, 182, 183, 252) " +
                "ORDER BY SanadDate", new { FinancialYear }, sqlcon, sqlTran, DatabaseName);
        }
    }
}

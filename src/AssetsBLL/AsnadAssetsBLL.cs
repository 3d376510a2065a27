/*
 * Lists AsnadAssetsModel records for one financial year by passing the year and an optional
 * database name to the data layer, with null for its two other arguments.
 */
using System;
using System.Collections.Generic;



using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using JalnovoAccModel;
using System.Data.Common;
using System.Data.SqlClient;
using DORSANEX.CommonLibrary;
using System.Transactions;
using JalnovoAccData;

namespace DORSANEX.AssetsBLL
{
    public class AsnadAssetsBLL
    {
        public List<AsnadAssetsModel> SelectAll(AsnadAssetsModel mdl, int FinancialYear, String DatabaseName = "")
        {
            return DORSANEX.AssetsDAL.AsnadAssetsDAL.SelectAll(FinancialYear, null, null, DatabaseName);
        }
    }
}

/*
 * Stores and reads rows of the AssetCodingSanad table through SqlHelper, and every call hands its
 * optional connection and transaction on unchanged. Insert assigns the key itself, and Update and
 * Delete find rows by AssetCodingSanadId. SelectAll and SelectAllByDataSet sort by CodingType.
 * SelectByData instead filters by role and active flag and also passes a database name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetCodingSanadDAL
    {
        public static Guid Insert(AssetCodingSanadModel AssetCodingSanad, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A fresh Guid replaces whatever key the model held, so inserting the same model twice
            // writes two rows with different keys; the new value is returned.
            AssetCodingSanad.AssetCodingSanadId = Guid.NewGuid();
            SqlHelper.Insert("AssetCodingSanad", AssetCodingSanad, sqlcon, sqlTran);
            return AssetCodingSanad.AssetCodingSanadId;
        }

        public static AssetCodingSanadModel Select(Guid AssetCodingSanadId, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetCodingSanadModel>("SELECT * FROM AssetCodingSanad WHERE AssetCodingSanadId = @AssetCodingSanadId", new { AssetCodingSanadId }, sqlcon, sqlTran);
        }

        public static List<AssetCodingSanadModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetCodingSanadModel>("SELECT * FROM AssetCodingSanad ORDER BY CodingType", null, sqlcon, sqlTran);
        }

        public static DataSet SelectAllByDataSet(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            DataSet set = new DataSet();
            // Uses the same query and order as SelectAll but returns a DataSet that holds only
            // that one table.
            set.Tables.Add(SqlHelper.Table("SELECT * FROM AssetCodingSanad ORDER BY CodingType", null, sqlcon, sqlTran));
            return set;
        }

        /// <summary>The codings of one role (see Assets.sql) that are active (IsActive 1) or not.</summary>
        public static List<AssetCodingSanadModel> SelectByData(int CodingType, int IsActive, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // Both filters must match exactly. A role with no coding in the asked state gives an
            // empty list.
            return SqlHelper.Query<AssetCodingSanadModel>("SELECT * FROM AssetCodingSanad WHERE CodingType = @CodingType AND IsActive = @IsActive", new { CodingType, IsActive }, sqlcon, sqlTran, DatabaseName);
        }

        public static void Update(AssetCodingSanadModel AssetCodingSanad, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The row is found by the model's AssetCodingSanadId, so that key must already be set,
            // as Insert sets it.
            SqlHelper.Update("AssetCodingSanad", "AssetCodingSanadId", AssetCodingSanad, sqlcon, sqlTran);
        }

        public static void Delete(Guid AssetCodingSanadId, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetCodingSanad WHERE AssetCodingSanadId = @AssetCodingSanadId", new { AssetCodingSanadId }, sqlcon, sqlTran);
        }
    }
}

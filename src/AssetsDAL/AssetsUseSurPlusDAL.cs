/*
 * Keeps the AssetsUseSurPlus header, which carries GcbID and GBranchId. Insert and Update use
 * explicit SQL fed by Row, so only the three header columns reach the database. The lines are kept
 * in AssetsUseSurPlusDetail and have their own DAL.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsUseSurPlusDAL
    {
        public static Guid Insert(AssetsUseSurPlusModel AssetsUseSurPlus, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The new key is written into the caller's model before the insert runs, so the
            // caller's object holds it even if the statement then fails.
            AssetsUseSurPlus.GAssetsUseSurPlusID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO AssetsUseSurPlus (GAssetsUseSurPlusID, GcbID, GBranchId) VALUES (@GAssetsUseSurPlusID, @GcbID, @GBranchId)", Row(AssetsUseSurPlus), sqlcon, sqlTran);
            return AssetsUseSurPlus.GAssetsUseSurPlusID;
        }

        public static AssetsUseSurPlusModel Select(Guid GAssetsUseSurPlusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsUseSurPlusModel>("SELECT * FROM AssetsUseSurPlus WHERE GAssetsUseSurPlusID = @GAssetsUseSurPlusID", new { GAssetsUseSurPlusID }, sqlcon, sqlTran);
        }

        public static List<AssetsUseSurPlusModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsUseSurPlusModel>("SELECT * FROM AssetsUseSurPlus", null, sqlcon, sqlTran);
        }

        public static void Update(AssetsUseSurPlusModel AssetsUseSurPlus, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only GcbID and GBranchId change; the key is used just to find the row, so Update
            // cannot re-key a header.
            SqlHelper.Execute("UPDATE AssetsUseSurPlus SET GcbID = @GcbID, GBranchId = @GBranchId WHERE GAssetsUseSurPlusID = @GAssetsUseSurPlusID", Row(AssetsUseSurPlus), sqlcon, sqlTran);
        }

        /// <summary>The header's columns, without its detail list.</summary>
        private static object Row(AssetsUseSurPlusModel m)
        {
            return new { m.GAssetsUseSurPlusID, m.GcbID, m.GBranchId };
        }

        public static void Delete(Guid GAssetsUseSurPlusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // This statement deletes only the header row; its lines are removed by header id
            // through AssetsUseSurPlusDetailDAL.DeleteByAssetsUseSurPlusID.
            SqlHelper.Execute("DELETE FROM AssetsUseSurPlus WHERE GAssetsUseSurPlusID = @GAssetsUseSurPlusID", new { GAssetsUseSurPlusID }, sqlcon, sqlTran);
        }
    }
}

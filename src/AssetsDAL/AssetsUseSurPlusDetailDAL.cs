/*
 * Inserts, lists and deletes AssetsUseSurPlusDetail lines. Insert writes one line, while listing
 * and deleting always work on all the lines of one AssetsUseSurPlus header rather than on a single
 * line.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsUseSurPlusDetailDAL
    {
        public static Guid Insert(AssetsUseSurPlusDetailModel AssetsUseSurPlusDetail, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Sets the key on the caller's object, then writes the whole model with
            // SqlHelper.Insert.
            AssetsUseSurPlusDetail.GAssetsUseSurPlusDetailID = Guid.NewGuid();
            SqlHelper.Insert("AssetsUseSurPlusDetail", AssetsUseSurPlusDetail, sqlcon, sqlTran);
            return AssetsUseSurPlusDetail.GAssetsUseSurPlusDetailID;
        }

        public static List<AssetsUseSurPlusDetailModel> SelectAllByAssetsUseSurPlusID(Guid GAssetsUseSurPlusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsUseSurPlusDetailModel>("SELECT * FROM AssetsUseSurPlusDetail WHERE GAssetsUseSurPlusID = @GAssetsUseSurPlusID", new { GAssetsUseSurPlusID }, sqlcon, sqlTran);
        }

        public static void DeleteByAssetsUseSurPlusID(Guid GAssetsUseSurPlusID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Removes every line of the header in one statement; a header with no lines simply
            // matches no rows.
            SqlHelper.Execute("DELETE FROM AssetsUseSurPlusDetail WHERE GAssetsUseSurPlusID = @GAssetsUseSurPlusID", new { GAssetsUseSurPlusID }, sqlcon, sqlTran);
        }
    }
}

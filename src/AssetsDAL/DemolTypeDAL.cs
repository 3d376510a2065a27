/*
 * Read-only access to the DemolType code table, either one row by DemolTypeCode or all rows sorted
 * by that code.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class DemolTypeDAL
    {
        public static DemolTypeModel Select(int DemolTypeCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Looks up a single row by its int code.
            return SqlHelper.First<DemolTypeModel>("SELECT * FROM DemolType WHERE DemolTypeCode = @DemolTypeCode", new { DemolTypeCode }, sqlcon, sqlTran);
        }

        public static List<DemolTypeModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<DemolTypeModel>("SELECT * FROM DemolType ORDER BY DemolTypeCode", null, sqlcon, sqlTran);
        }
    }
}

/*
 * Read-only data access for Structures rows: one row by GstID, or every row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class StructuresDAL
    {
        public static StructuresModel Select(Guid GstID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<StructuresModel>("SELECT * FROM Structures WHERE GstID = @GstID", new { GstID }, sqlcon, sqlTran);
        }

        public static List<StructuresModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Rows are sorted by the GstID Guid column.
            return SqlHelper.Query<StructuresModel>("SELECT * FROM Structures ORDER BY GstID", null, sqlcon, sqlTran);
        }
    }
}

/*
 * Reads the whole AssetsOperationType table as a list sorted by AssetsOperationTypeCode; the
 * optional connection and transaction go straight to SqlHelper.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsOperationTypeDAL
    {
        public static List<AssetsOperationTypeModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsOperationTypeModel>("SELECT * FROM AssetsOperationType ORDER BY AssetsOperationTypeCode", null, sqlcon, sqlTran);
        }
    }
}

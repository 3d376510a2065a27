/*
 * Read-only lookups of ChangePayType rows keyed by the int ChangePayTypeCode, either one code or
 * the whole table sorted by code.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ChangePayTypeDAL
    {
        public static ChangePayTypeModel Select(int ChangePayTypeCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Looks a row up by its int code, the same kind of value ChangePayDAL writes into
            // ChangePayTypeCode.
            return SqlHelper.First<ChangePayTypeModel>("SELECT * FROM ChangePayType WHERE ChangePayTypeCode = @ChangePayTypeCode", new { ChangePayTypeCode }, sqlcon, sqlTran);
        }

        public static List<ChangePayTypeModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<ChangePayTypeModel>("SELECT * FROM ChangePayType ORDER BY ChangePayTypeCode", null, sqlcon, sqlTran);
        }
    }
}

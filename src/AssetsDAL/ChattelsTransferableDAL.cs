/*
 * Read-only access to the ChattelsTransferable code table: one row by TransferableCode, or all
 * rows sorted by that code.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ChattelsTransferableDAL
    {
        public static ChattelsTransferableModel Select(int TransferableCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The int TransferableCode is the only lookup key this class offers.
            return SqlHelper.First<ChattelsTransferableModel>("SELECT * FROM ChattelsTransferable WHERE TransferableCode = @TransferableCode", new { TransferableCode }, sqlcon, sqlTran);
        }

        public static List<ChattelsTransferableModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<ChattelsTransferableModel>("SELECT * FROM ChattelsTransferable ORDER BY TransferableCode", null, sqlcon, sqlTran);
        }
    }
}

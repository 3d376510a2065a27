/*
 * Keeps ChattelsKind rows keyed by GChattelsKindID, with whole-model Insert and Update through
 * SqlHelper and listing sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ChattelsKindDAL
    {
        public static Guid Insert(ChattelsKindModel ChattelsKind, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A new key is assigned on the caller's model, and that same object is both written
            // and used for the return value.
            ChattelsKind.GChattelsKindID = Guid.NewGuid();
            SqlHelper.Insert("ChattelsKind", ChattelsKind, sqlcon, sqlTran);
            return ChattelsKind.GChattelsKindID;
        }

        public static ChattelsKindModel Select(Guid GChattelsKindID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<ChattelsKindModel>("SELECT * FROM ChattelsKind WHERE GChattelsKindID = @GChattelsKindID", new { GChattelsKindID }, sqlcon, sqlTran);
        }

        public static List<ChattelsKindModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<ChattelsKindModel>("SELECT * FROM ChattelsKind ORDER BY ChattelsKindName", null, sqlcon, sqlTran);
        }

        /// <summary>The kinds with the detail account (GSubDetailId) their vouchers post to.</summary>
        public static List<ChattelsKindModel> SelectAllForSanad()
        {
            // Returns the same rows in the same ChattelsKindName order as SelectAll, but is called
            // with no connection or transaction, so it cannot take part in a caller's transaction.
            return SelectAll();
        }

        public static void Update(ChattelsKindModel ChattelsKind, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Matched on GChattelsKindID; every value sent comes from the caller's model.
            SqlHelper.Update("ChattelsKind", "GChattelsKindID", ChattelsKind, sqlcon, sqlTran);
        }

        public static void Delete(Guid GChattelsKindID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM ChattelsKind WHERE GChattelsKindID = @GChattelsKindID", new { GChattelsKindID }, sqlcon, sqlTran);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ChattelsActDAL
    {
        public static Guid Insert(string ChattelsActName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GChattelsActID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO ChattelsAct (GChattelsActID, ChattelsActName) VALUES (@GChattelsActID, @ChattelsActName)", new { GChattelsActID, ChattelsActName }, sqlcon, sqlTran);
            return GChattelsActID;
        }

        public static ChattelsActModel Select(Guid GChattelsActID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<ChattelsActModel>("SELECT * FROM ChattelsAct WHERE GChattelsActID = @GChattelsActID", new { GChattelsActID }, sqlcon, sqlTran);
        }

        public static List<ChattelsActModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<ChattelsActModel>("SELECT * FROM ChattelsAct ORDER BY ChattelsActName", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GChattelsActID, string ChattelsActName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE ChattelsAct SET ChattelsActName = @ChattelsActName WHERE GChattelsActID = @GChattelsActID", new { GChattelsActID, ChattelsActName }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GChattelsActID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM ChattelsAct WHERE GChattelsActID = @GChattelsActID", new { GChattelsActID }, sqlcon, sqlTran);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ChattelsDivisionDAL
    {
        public static Guid Insert(string DivisionName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GDivisionID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO ChattelsDivision (GDivisionID, DivisionName) VALUES (@GDivisionID, @DivisionName)", new { GDivisionID, DivisionName }, sqlcon, sqlTran);
            return GDivisionID;
        }

        public static ChattelsDivisionModel Select(Guid GDivisionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<ChattelsDivisionModel>("SELECT * FROM ChattelsDivision WHERE GDivisionID = @GDivisionID", new { GDivisionID }, sqlcon, sqlTran);
        }

        public static List<ChattelsDivisionModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<ChattelsDivisionModel>("SELECT * FROM ChattelsDivision ORDER BY DivisionName", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GDivisionID, string DivisionName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE ChattelsDivision SET DivisionName = @DivisionName WHERE GDivisionID = @GDivisionID", new { GDivisionID, DivisionName }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GDivisionID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM ChattelsDivision WHERE GDivisionID = @GDivisionID", new { GDivisionID }, sqlcon, sqlTran);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ExitOfOrganizationDAL
    {
        public static Guid Insert(string ExitOfOrganizationName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GExitOfOrganizationID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO ExitOfOrganization (GExitOfOrganizationID, ExitOfOrganizationName) VALUES (@GExitOfOrganizationID, @ExitOfOrganizationName)", new { GExitOfOrganizationID, ExitOfOrganizationName }, sqlcon, sqlTran);
            return GExitOfOrganizationID;
        }

        public static ExitOfOrganizationModel Select(Guid GExitOfOrganizationID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<ExitOfOrganizationModel>("SELECT * FROM ExitOfOrganization WHERE GExitOfOrganizationID = @GExitOfOrganizationID", new { GExitOfOrganizationID }, sqlcon, sqlTran);
        }

        public static List<ExitOfOrganizationModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<ExitOfOrganizationModel>("SELECT * FROM ExitOfOrganization ORDER BY ExitOfOrganizationName", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GExitOfOrganizationID, string ExitOfOrganizationName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE ExitOfOrganization SET ExitOfOrganizationName = @ExitOfOrganizationName WHERE GExitOfOrganizationID = @GExitOfOrganizationID", new { GExitOfOrganizationID, ExitOfOrganizationName }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GExitOfOrganizationID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM ExitOfOrganization WHERE GExitOfOrganizationID = @GExitOfOrganizationID", new { GExitOfOrganizationID }, sqlcon, sqlTran);
        }
    }
}

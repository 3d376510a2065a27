using System.Data;
using System.Data.SqlClient;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Opens and closes the connections to the company database; the host sets ConnectionString.</summary>
    public static class DorsanexConnectionManager
    {
        private static string connectionString;

        /// <summary>Also the stand-ins' of the outside systems, whose tables live in the same database.</summary>
        public static string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; StandIns.ExternalDb.ConnectionString = value; }
        }

        public static SqlConnection GetConnection(string DatabaseName = "")
        {
            SqlConnection sqlcon = new SqlConnection(ConnectionString);
            sqlcon.Open();
            if (!string.IsNullOrEmpty(DatabaseName))
                sqlcon.ChangeDatabase(DatabaseName);
            return sqlcon;
        }

        public static void CloseConnection(SqlConnection sqlcon, SqlTransaction sqlTran)
        {
            if (sqlTran != null)
                sqlTran.Dispose();
            if (sqlcon != null && sqlcon.State != ConnectionState.Closed)
                sqlcon.Close();
            sqlcon?.Dispose();
        }
    }
}

using System.Data;
using System.Data.SqlClient;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Opens and closes the connections to the company database; the host sets ConnectionString.</summary>
    public static class DorsanexConnectionManager
    {
        public static string ConnectionString { get; set; }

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

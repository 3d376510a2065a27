// Not a stand-in of its own: the small SQL runner the stand-ins of the outside systems (JalnovoAcc.cs, BuyAndSale.cs)
// share to keep their rows in the tables of External.sql, on the caller's connection or on an own one.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace StandIns
{
    public static class ExternalDb
    {
        /// <summary>The company database the outside systems' tables live in; DorsanexConnectionManager.ConnectionString sets it too.</summary>
        public static string ConnectionString { get; set; }

        internal static int Execute(string sql, object args, SqlConnection sqlcon, SqlTransaction sqlTran, string DatabaseName)
        {
            return Run(sqlcon, sqlTran, DatabaseName, (c, t) => { using (SqlCommand cmd = Command(sql, args, c, t)) return cmd.ExecuteNonQuery(); });
        }

        internal static List<T> Query<T>(string sql, object args, SqlConnection sqlcon, SqlTransaction sqlTran, string DatabaseName) where T : new()
        {
            DataTable table = Run(sqlcon, sqlTran, DatabaseName, (c, t) =>
            {
                DataTable read = new DataTable();
                using (SqlCommand cmd = Command(sql, args, c, t))
                    new SqlDataAdapter(cmd).Fill(read);
                return read;
            });
            List<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (DataColumn column in table.Columns)
                {
                    PropertyInfo p = typeof(T).GetProperty(column.ColumnName);
                    if (p != null && row[column] != DBNull.Value)
                        p.SetValue(item, p.PropertyType.IsInstanceOfType(row[column]) ? row[column] : Convert.ChangeType(row[column], p.PropertyType));
                }
                list.Add(item);
            }
            return list;
        }

        private static T Run<T>(SqlConnection sqlcon, SqlTransaction sqlTran, string DatabaseName, Func<SqlConnection, SqlTransaction, T> work)
        {
            if (sqlcon != null)
                return work(sqlcon, sqlTran);
            using (SqlConnection own = new SqlConnection(ConnectionString))
            {
                own.Open();
                if (!string.IsNullOrEmpty(DatabaseName))
                    own.ChangeDatabase(DatabaseName);
                return work(own, null);
            }
        }

        private static SqlCommand Command(string sql, object args, SqlConnection sqlcon, SqlTransaction sqlTran)
        {
            SqlCommand cmd = new SqlCommand(sql, sqlcon, sqlTran);
            foreach (PropertyInfo p in args.GetType().GetProperties())
                if (p.PropertyType.IsValueType || p.PropertyType == typeof(string))
                    cmd.Parameters.AddWithValue("@" + p.Name, p.GetValue(args) ?? DBNull.Value);
            return cmd;
        }
    }
}

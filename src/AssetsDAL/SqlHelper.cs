/*
 * Thin ADO.NET layer for the DAL classes. Every public call goes through Run: on the caller's
 * connection and transaction when one is given, otherwise on a fresh connection from
 * DorsanexConnectionManager, with no transaction, closed even on exception. Command binds only the
 * argument properties that the SQL names. Query maps columns to properties case-insensitively
 * through Convert. Insert and Update first read the table's column names via Table, so each costs
 * two statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace DORSANEX.AssetsDAL
{
    /// <summary>
    /// Runs SQL with @parameters taken from those of an object's properties that it names, on the caller's connection and
    /// transaction or on an own connection, and maps result columns to model properties of the same name.
    /// </summary>
    internal static class SqlHelper
    {
        /// <summary>
        /// A given sqlcon is neither opened nor closed here and DatabaseName is ignored; it must
        /// already be open, and sqlTran, if any, must belong to it.
        /// </summary>
        private static T Run<T>(SqlConnection sqlcon, SqlTransaction sqlTran, string DatabaseName, Func<SqlConnection, SqlTransaction, T> work)
        {
            if (sqlcon != null)
                return work(sqlcon, sqlTran);
            SqlConnection own = DorsanexConnectionManager.GetConnection(DatabaseName);
            // The work finishes inside the try, so Query's list is built before the own connection
            // closes.
            try { return work(own, null); }
            finally { DorsanexConnectionManager.CloseConnection(own, null); }
        }

        private static SqlCommand Command(string sql, object args, SqlConnection sqlcon, SqlTransaction sqlTran)
        {
            SqlCommand cmd = new SqlCommand(sql, sqlcon, sqlTran);
            // Binding tests "@"+name as a substring ignoring case, so property Date is also bound
            // when the SQL holds @DateLetter, and properties the SQL never names are skipped,
            // which lets whole models be passed. A null becomes DBNull.Value.
            if (args != null)
                foreach (PropertyInfo p in args.GetType().GetProperties())
                    if (sql.IndexOf("@" + p.Name, StringComparison.OrdinalIgnoreCase) >= 0)
                        cmd.Parameters.AddWithValue("@" + p.Name, p.GetValue(args) ?? DBNull.Value);
            return cmd;
        }

        public static int Execute(string sql, object args = null, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            return Run(sqlcon, sqlTran, DatabaseName, (c, t) => { using (SqlCommand cmd = Command(sql, args, c, t)) return cmd.ExecuteNonQuery(); });
        }

        public static object Scalar(string sql, object args = null, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // ExecuteScalar gives null when there are no rows and DBNull for a null value, which
            // is why the callers check both.
            return Run(sqlcon, sqlTran, DatabaseName, (c, t) => { using (SqlCommand cmd = Command(sql, args, c, t)) return cmd.ExecuteScalar(); });
        }

        public static List<T> Query<T>(string sql, object args = null, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "") where T : new()
        {
            return Run(sqlcon, sqlTran, DatabaseName, (c, t) =>
            {
                List<T> list = new List<T>();
                using (SqlCommand cmd = Command(sql, args, c, t))
                using (IDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        T item = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // The lookup is case-insensitive, so aliases like CostGAccID reach
                            // their properties. Columns with no writable property are ignored,
                            // NULLs leave the default, and a repeated column name lets the later
                            // one win.
                            PropertyInfo p = typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            if (p != null && p.CanWrite && !reader.IsDBNull(i))
                                p.SetValue(item, Convert(reader.GetValue(i), p.PropertyType));
                        }
                        list.Add(item);
                    }
                return list;
            });
        }

        public static T First<T>(string sql, object args = null, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "") where T : class, new()
        {
            // The whole query is read and the first row kept; null when empty.
            return Query<T>(sql, args, sqlcon, sqlTran, DatabaseName).FirstOrDefault();
        }

        public static DataTable Table(string sql, object args = null, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            return Run(sqlcon, sqlTran, DatabaseName, (c, t) =>
            {
                DataTable table = new DataTable();
                // The connection is already open, so Fill leaves it open for Run to close.
                using (SqlCommand cmd = Command(sql, args, c, t))
                    new SqlDataAdapter(cmd).Fill(table);
                return table;
            });
        }

        /// <summary>INSERT of every writable property of row that the table has a column for.</summary>
        public static void Insert(string table, object row, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            string[] columns = Columns(table, row, sqlcon, sqlTran, DatabaseName);
            // The table name goes into the SQL text as given. Column names double as parameter
            // names, so Command binds them from the same properties; with no matching property the
            // statement has no columns and the server rejects it.
            Execute("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (@" + string.Join(", @", columns) + ")", row, sqlcon, sqlTran, DatabaseName);
        }

        /// <summary>UPDATE by key of every other writable property of row that the table has a column for.</summary>
        public static void Update(string table, string key, object row, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // The key is compared case-sensitively with property names; spelled otherwise, it
            // would also be written in SET.
            string[] columns = Columns(table, row, sqlcon, sqlTran, DatabaseName).Where(c => c != key).ToArray();
            // Every matching property is written, nulls included, to all rows with that key;
            // properties GID and Name with key GID give "UPDATE T SET Name = @Name WHERE GID =
            // @GID".
            Execute("UPDATE " + table + " SET " + string.Join(", ", columns.Select(c => c + " = @" + c)) + " WHERE " + key + " = @" + key, row, sqlcon, sqlTran, DatabaseName);
        }

        private static string[] Columns(string table, object row, SqlConnection sqlcon, SqlTransaction sqlTran, string DatabaseName)
        {
            // WHERE 1 = 0 returns no rows, but Fill still builds the table's columns, which is all
            // that is needed here.
            HashSet<string> names = new HashSet<string>(Table("SELECT * FROM " + table + " WHERE 1 = 0", null, sqlcon, sqlTran, DatabaseName)
                .Columns.Cast<DataColumn>().Select(c => c.ColumnName), StringComparer.OrdinalIgnoreCase);
            return row.GetType().GetProperties().Where(p => p.CanWrite && names.Contains(p.Name)).Select(p => p.Name).ToArray();
        }

        /// <summary>
        /// This shadows System.Convert, so the fallbacks below name System.Convert in full.
        /// </summary>
        private static object Convert(object value, Type type)
        {
            // Nullable types are unwrapped, so an int? property takes an int column.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(value)) return value;
            if (type == typeof(Guid)) return Guid.Parse(value.ToString());
            // Parsing uses the current culture.
            if (type == typeof(DateTime)) return DateTime.Parse(value.ToString());
            if (type.IsEnum) return Enum.ToObject(type, System.Convert.ToInt32(value));
            // This handles the remaining cases, such as int to decimal; a long too large for an
            // int property throws OverflowException.
            return System.Convert.ChangeType(value, type);
        }
    }
}

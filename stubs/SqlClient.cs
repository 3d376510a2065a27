// Stand-in for System.Data.SqlClient, the SQL Server client the project is written for.
// No SQL Server runs here: these classes hand the work to SQLite (Microsoft.Data.Sqlite),
// with only the members the project calls. A database named by ChangeDatabase is a file
// of that name beside the default one. Connections do not join an ambient TransactionScope.
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlConnection(string connectionString) { Inner = new SqliteConnection(connectionString); }

        public ConnectionState State => Inner.State;
        public void Open() => Inner.Open();
        public void Close() => Inner.Close();
        public void Dispose() => Inner.Dispose();
        public SqlTransaction BeginTransaction() => new SqlTransaction(Inner.BeginTransaction());

        /// <summary>
        /// Unlike SqlClient, which throws InvalidOperationException when ChangeDatabase is called
        /// on a connection that is not open, this closes and reopens the SQLite connection, so a
        /// closed connection is left open afterwards.
        /// </summary>
        public void ChangeDatabase(string databaseName)
        {
            var builder = new SqliteConnectionStringBuilder(Inner.ConnectionString);
            builder.DataSource = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(builder.DataSource)), databaseName);
            Inner.Close();
            Inner.ConnectionString = builder.ToString();
            Inner.Open();
        }
    }

    public sealed class SqlTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;
        internal SqlTransaction(SqliteTransaction inner) { Inner = inner; }
        public void Commit() => Inner.Commit();
        public void Rollback() => Inner.Rollback();
        public void Dispose() => Inner.Dispose();
    }

    public sealed class SqlParameterCollection
    {
        private readonly SqliteParameterCollection inner;
        internal SqlParameterCollection(SqliteParameterCollection inner) { this.inner = inner; }
        public void AddWithValue(string parameterName, object value) => inner.AddWithValue(parameterName, value);
    }

    public sealed class SqlCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;

        public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction = null)
        {
            Inner = new SqliteCommand(cmdText, connection.Inner, transaction?.Inner);
            Parameters = new SqlParameterCollection(Inner.Parameters);
        }

        public SqlParameterCollection Parameters { get; }
        public int ExecuteNonQuery() => Inner.ExecuteNonQuery();
        public object ExecuteScalar() => Inner.ExecuteScalar();
        public IDataReader ExecuteReader() => Inner.ExecuteReader();
        public void Dispose() => Inner.Dispose();

        /// <summary>A stored value as SQL Server would hand it back for its declared column type.</summary>
        internal static object ReadValue(object value, string declaredType)
        {
            if (value == null || value is DBNull) return value;
            var type = ColumnType(declaredType);
            if (type == typeof(object) || type == value.GetType()) return value;
            if (type == typeof(Guid)) return Guid.Parse(value.ToString());
            return type == typeof(DateTime) ? DateTime.Parse(value.ToString()) : Convert.ChangeType(value, type);
        }

        internal static Type ColumnType(string declaredType)
        {
            var name = declaredType.ToUpperInvariant();
            if (name.StartsWith("DECIMAL") || name.StartsWith("MONEY") || name.StartsWith("NUMERIC")) return typeof(decimal);
            if (name.StartsWith("UNIQUEIDENTIFIER")) return typeof(Guid);
            if (name.StartsWith("BIGINT")) return typeof(long);
            if (name.StartsWith("INT") || name.StartsWith("SMALLINT") || name.StartsWith("TINYINT")) return typeof(int);
            if (name.StartsWith("BIT")) return typeof(bool);
            if (name.StartsWith("DATE")) return typeof(DateTime);
            if (name.Contains("CHAR") || name.Contains("TEXT")) return typeof(string);
            return typeof(object);
        }
    }

    public sealed class SqlDataAdapter
    {
        private readonly SqlCommand command;
        public SqlDataAdapter(SqlCommand selectCommand) { command = selectCommand; }

        /// <summary>
        /// Unlike SqlClient's adapter, this neither opens a closed connection nor closes it
        /// afterwards, and it adds every result column anew, so a table that already has those
        /// columns throws instead of being merged.
        /// </summary>
        public int Fill(DataTable table)
        {
            using var reader = command.Inner.ExecuteReader();
            for (int i = 0; i < reader.FieldCount; i++)
                table.Columns.Add(reader.GetName(i), SqlCommand.ColumnType(reader.GetDataTypeName(i)));
            int rows = 0;
            while (reader.Read())
            {
                var values = new object[reader.FieldCount];
                for (int i = 0; i < values.Length; i++)
                    values[i] = SqlCommand.ReadValue(reader.GetValue(i), reader.GetDataTypeName(i));
                table.Rows.Add(values);
                rows++;
            }
            return rows;
        }
    }
}

/*
 * Data access for any table that holds only a Guid key and a name, worked out by reflection over
 * TModel. The static fields find the table name and the key and name columns once for each closed
 * generic type. Each method builds its SQL from them and hands it to SqlHelper with the optional
 * connection and transaction. The key must be the first property GetProperties returns and the
 * name the second.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;

namespace DORSANEX.AssetsDAL
{
    /// <summary>
    /// DAL of a table that holds a Guid key and a name, e.g. ChattelsAct (GChattelsActID, ChattelsActName):
    /// the table is named after the model, its key and name columns after the model's two properties.
    /// </summary>
    public abstract class NamedTableDAL<TModel> where TModel : class, new()
    {
        /// <summary>
        /// Drops the last five characters of the type name whatever they are, so ChattelsActModel
        /// gives ChattelsAct; a type name under five characters makes Substring throw when the type
        /// initializes.
        /// </summary>
        private static readonly string Table = typeof(TModel).Name.Substring(0, typeof(TModel).Name.Length - "Model".Length);
        private static readonly PropertyInfo[] Columns = typeof(TModel).GetProperties();
        private static readonly string Key = Columns[0].Name, Name = Columns[1].Name;

        /// <summary>
        /// Sets a new Guid key and the name on a fresh row, inserts it, then reads the key back
        /// from the row so the caller gets the id that was stored.
        /// </summary>
        public static Guid Insert(string name, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            TModel row = new TModel();
            Columns[0].SetValue(row, Guid.NewGuid());
            Columns[1].SetValue(row, name);
            SqlHelper.Insert(Table, row, sqlcon, sqlTran);
            return (Guid)Columns[0].GetValue(row);
        }

        public static TModel Select(Guid id, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<TModel>("SELECT * FROM " + Table + " WHERE " + Key + " = @id", new { id }, sqlcon, sqlTran);
        }

        public static List<TModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Rows come back sorted by the name column.
            return SqlHelper.Query<TModel>("SELECT * FROM " + Table + " ORDER BY " + Name, null, sqlcon, sqlTran);
        }

        public static void Update(Guid id, string name, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE " + Table + " SET " + Name + " = @name WHERE " + Key + " = @id", new { id, name }, sqlcon, sqlTran);
        }

        public static void Delete(Guid id, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM " + Table + " WHERE " + Key + " = @id", new { id }, sqlcon, sqlTran);
        }
    }
}

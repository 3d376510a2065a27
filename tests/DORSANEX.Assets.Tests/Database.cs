using DORSANEX.AssetsDAL;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DORSANEX.Assets.Tests
{
    /// <summary>
    /// Each test gets a fresh SQLite database made from Assets.sql and External.sql.
    /// Master rows of the outside systems go in with SqlHelper.Execute.
    /// </summary>
    public abstract class DbTest
    {
        protected DbTest()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dorsanex-tests");
            Directory.CreateDirectory(dir);
            // A new file name per test gives each test an empty database.
            DorsanexConnectionManager.ConnectionString = "Data Source=" + Path.Combine(dir, Guid.NewGuid() + ".db");
            // Assets.sql runs before External.sql.
            foreach (string file in new[] { "Assets.sql", "External.sql" })
                SqlHelper.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sql", file)));
        }

        /// <summary>Insert, select, list (when the BLL has one), update (seen by select), delete (select gives null) through one BLL.</summary>
        protected static T Crud<T>(T row, Func<T, Guid> insert, Func<T, T> select, Func<List<T>> list, Action<T> update, Action<T> delete,
            Action<T, Guid> setId, Action<T> change, Func<T, object> changed) where T : class, new()
        {
            Guid id = insert(row);
            Assert.NotEqual(Guid.Empty, id);
            // The key carries only the id, so select and delete work by id alone and not from the
            // row's other fields.
            T key = new T();
            setId(key, id);
            T read = select(key);
            Assert.NotNull(read);
            // The list must hold exactly one row, so a test must call Crud before it inserts any
            // other row of that type.
            if (list != null) Assert.Single(list());
            change(read);
            update(read);
            T updated = select(key);
            // Compares the changed field of the edited row with what select returns after the
            // update.
            Assert.Equal(changed(read), changed(updated));
            delete(key);
            Assert.Null(select(key));
            if (list != null) Assert.Empty(list());
            return updated;
        }
    }
}

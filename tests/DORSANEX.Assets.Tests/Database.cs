using DORSANEX.AssetsDAL;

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
            DorsanexConnectionManager.ConnectionString = "Data Source=" + Path.Combine(dir, Guid.NewGuid() + ".db");
            foreach (string file in new[] { "Assets.sql", "External.sql" })
                SqlHelper.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sql", file)));
        }
    }
}

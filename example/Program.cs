// DORSANEX Assets example: makes a database from the two .sql files, registers an asset kind
// and two assets through the BLL, takes one into service, and prints the register.
using System.Data.SqlClient;
using DORSANEX.AssetsBLL;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;

string file = Path.Combine(Path.GetTempPath(), "dorsanex-example.db");
File.Delete(file);
DorsanexConnectionManager.ConnectionString = "Data Source=" + file;
using (SqlConnection con = DorsanexConnectionManager.GetConnection())
    foreach (string sql in new[] { "Assets.sql", "External.sql" })
        new SqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sql", sql)), con).ExecuteNonQuery();

Guid kind = new ChattelsKindBLL().Insert(new ChattelsKindModel { ChattelsKindName = "Office furniture" });
ChattelsInfoBLL register = new ChattelsInfoBLL();
Guid desk = register.Insert(new ChattelsInfoModel { ChattelsNo = "000001", PlaqueNo = "000001", ChattelsName = "Desk", GChattelsKindID = kind, BuyPrice = 12000000m, AssetsStatusCode = 3 });
register.Insert(new ChattelsInfoModel { ChattelsNo = "000002", PlaqueNo = "000002", ChattelsName = "Chair", GChattelsKindID = kind, BuyPrice = 3500000m, AssetsStatusCode = 3 });
register.ChangeStatusCode(desk, 0);

foreach (ChattelsInfoModel asset in register.SelectAll())
    Console.WriteLine($"{asset.ChattelsNo}  {asset.ChattelsName,-6}  plaque {asset.PlaqueNo}  price {asset.BuyPrice,12:N0}  status {asset.AssetsStatusCode}");

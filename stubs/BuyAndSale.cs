// Stand-in for the buy-and-sale system's data layer (BuyAndSale.Data / BuyAndSale.Entity): the branches, with the
// detail account each posts to, read from the Branches table of External.sql. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using StandIns;

namespace BuyAndSale.Entity
{
    public class BranchesModel
    {
        public Guid GBranchId { get; set; }
        public Guid GSubDetailID { get; set; }
    }
}

namespace BuyAndSale.Data
{
    using BuyAndSale.Entity;

    public static class BranchesDAL
    {
        public static List<BranchesModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            return ExternalDb.Query<BranchesModel>("SELECT * FROM Branches ORDER BY BranchName", new { }, sqlcon, sqlTran, DatabaseName);
        }
    }
}

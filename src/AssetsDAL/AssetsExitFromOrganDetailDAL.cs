/*
 * Adds and removes AssetsExitFromOrganDetail rows, each linking one asset to an exit document
 * together with its exit price. These rows are loaded by AssetsExitFromOrganDAL.Select.
 */
using System;
using System.Data.SqlClient;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsExitFromOrganDetailDAL
    {
        public static Guid Insert(Guid GAssetsExitFromOrganID, Guid GChattelsID, decimal AssetsExitPrice, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GAssetsExitFromOrganDetailID = Guid.NewGuid();
            // A hand-written INSERT naming four columns. The key is created here and returned so
            // the caller can later Delete this single row.
            SqlHelper.Execute("INSERT INTO AssetsExitFromOrganDetail (GAssetsExitFromOrganDetailID, GAssetsExitFromOrganID, GChattelsID, AssetsExitPrice) " +
                "VALUES (@GAssetsExitFromOrganDetailID, @GAssetsExitFromOrganID, @GChattelsID, @AssetsExitPrice)", new { GAssetsExitFromOrganDetailID, GAssetsExitFromOrganID, GChattelsID, AssetsExitPrice }, sqlcon, sqlTran);
            return GAssetsExitFromOrganDetailID;
        }

        public static void Delete(Guid GAssetsExitFromOrganDetailID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsExitFromOrganDetail WHERE GAssetsExitFromOrganDetailID = @GAssetsExitFromOrganDetailID", new { GAssetsExitFromOrganDetailID }, sqlcon, sqlTran);
        }
    }
}

/*
 * Writes and removes AssetsTransferDetail lines. Each line ties one GChattelsID and the PlaqueNo
 * the caller supplies to an AssetsTransfer header; this class has no read or update method.
 */
using System;
using System.Data.SqlClient;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsTransferDetailDAL
    {
        public static Guid Insert(Guid GAssetsTransferID, Guid GChattelsID, string PlaqueNo, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A fresh key is made for each line and returned, since it is the only value Delete
            // accepts.
            Guid GAssetsTransferDetailID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO AssetsTransferDetail (GAssetsTransferDetailID, GAssetsTransferID, GChattelsID, PlaqueNo) VALUES (@GAssetsTransferDetailID, @GAssetsTransferID, @GChattelsID, @PlaqueNo)",
                new { GAssetsTransferDetailID, GAssetsTransferID, GChattelsID, PlaqueNo }, sqlcon, sqlTran);
            return GAssetsTransferDetailID;
        }

        public static void Delete(Guid GAssetsTransferDetailID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsTransferDetail WHERE GAssetsTransferDetailID = @GAssetsTransferDetailID", new { GAssetsTransferDetailID }, sqlcon, sqlTran);
        }
    }
}

using System;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>The extra details of a receipt or of one of its items, kept by their owner's id (GOperID).</summary>
    public static class TakmilDetailDAL
    {
        public static void Insert(TakmilDetailModel TakmilDetail, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SqlHelper.Insert("TakmilDetail", TakmilDetail, sqlcon, sqlTran, DatabaseName);
        }

        public static void Delete(Guid GOperID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SqlHelper.Execute("DELETE FROM TakmilDetail WHERE GOperID = @GOperID", new { GOperID }, sqlcon, sqlTran, DatabaseName);
        }
    }
}

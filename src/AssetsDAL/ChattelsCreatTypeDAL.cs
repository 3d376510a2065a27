using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ChattelsCreatTypeDAL
    {
        public static Guid Insert(string CreatTypeName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GCreatTypeID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO ChattelsCreatType (GCreatTypeID, CreatTypeName) VALUES (@GCreatTypeID, @CreatTypeName)", new { GCreatTypeID, CreatTypeName }, sqlcon, sqlTran);
            return GCreatTypeID;
        }

        public static ChattelsCreatTypeModel Select(Guid GCreatTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<ChattelsCreatTypeModel>("SELECT * FROM ChattelsCreatType WHERE GCreatTypeID = @GCreatTypeID", new { GCreatTypeID }, sqlcon, sqlTran);
        }

        public static List<ChattelsCreatTypeModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<ChattelsCreatTypeModel>("SELECT * FROM ChattelsCreatType ORDER BY CreatTypeName", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GCreatTypeID, string CreatTypeName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE ChattelsCreatType SET CreatTypeName = @CreatTypeName WHERE GCreatTypeID = @GCreatTypeID", new { GCreatTypeID, CreatTypeName }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GCreatTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM ChattelsCreatType WHERE GCreatTypeID = @GCreatTypeID", new { GCreatTypeID }, sqlcon, sqlTran);
        }
    }
}

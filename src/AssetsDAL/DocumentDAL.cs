using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class DocumentDAL
    {
        public static Guid Insert(string DocumentName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GDocumentID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO Document (GDocumentID, DocumentName) VALUES (@GDocumentID, @DocumentName)", new { GDocumentID, DocumentName }, sqlcon, sqlTran);
            return GDocumentID;
        }

        public static DocumentModel Select(Guid GDocumentID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<DocumentModel>("SELECT * FROM Document WHERE GDocumentID = @GDocumentID", new { GDocumentID }, sqlcon, sqlTran);
        }

        public static List<DocumentModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<DocumentModel>("SELECT * FROM Document ORDER BY DocumentName", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GDocumentID, string DocumentName, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("UPDATE Document SET DocumentName = @DocumentName WHERE GDocumentID = @GDocumentID", new { GDocumentID, DocumentName }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GDocumentID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM Document WHERE GDocumentID = @GDocumentID", new { GDocumentID }, sqlcon, sqlTran);
        }
    }
}

/*
 * Reads and writes AssetsTransfer header rows, each holding a from pair (GcbID, GstID) and a to
 * pair (GTocbID, GTostID), plus TransferStatusCode, GSubDetailID5 and GSubDetailID6. Insert
 * creates the key and, like the public Update, hands all values to one private Update. That method
 * builds the model once and uses the insert flag to choose SqlHelper.Insert or SqlHelper.Update.
 * The connection and transaction are optional and only passed on, so the header can be written in
 * the same transaction as its lines.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsTransferDAL
    {
        public static Guid Insert(string AssetsTransferNo, string AssetsTransferLetterNo, DateTime Date, DateTime DateLetter, Guid GcbID, Guid GTocbID, Guid GstID, Guid GTostID, int TransferStatusCode, Guid GSubDetailID5, Guid GSubDetailID6, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The id is generated here so the caller gets it back without a second query.
            Guid GAssetsTransferID = Guid.NewGuid();
            Update(GAssetsTransferID, AssetsTransferNo, AssetsTransferLetterNo, Date, DateLetter, GcbID, GTocbID, GstID, GTostID, TransferStatusCode, GSubDetailID5, GSubDetailID6, sqlcon, sqlTran, true);
            return GAssetsTransferID;
        }

        public static AssetsTransferModel Select(Guid GAssetsTransferID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsTransferModel>("SELECT * FROM AssetsTransfer WHERE GAssetsTransferID = @GAssetsTransferID", new { GAssetsTransferID }, sqlcon, sqlTran);
        }

        public static List<AssetsTransferModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsTransferModel>("SELECT * FROM AssetsTransfer ORDER BY AssetsTransferNo", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsTransferID, string AssetsTransferNo, string AssetsTransferLetterNo, DateTime Date, DateTime DateLetter, Guid GcbID, Guid GTocbID, Guid GstID, Guid GTostID, int TransferStatusCode, Guid GSubDetailID5, Guid GSubDetailID6, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Update(GAssetsTransferID, AssetsTransferNo, AssetsTransferLetterNo, Date, DateLetter, GcbID, GTocbID, GstID, GTostID, TransferStatusCode, GSubDetailID5, GSubDetailID6, sqlcon, sqlTran, false);
        }

        private static void Update(Guid GAssetsTransferID, string AssetsTransferNo, string AssetsTransferLetterNo, DateTime Date, DateTime DateLetter, Guid GcbID, Guid GTocbID, Guid GstID, Guid GTostID, int TransferStatusCode, Guid GSubDetailID5, Guid GSubDetailID6, SqlConnection sqlcon, SqlTransaction sqlTran, bool insert)
        {
            // Every field of the model comes from the arguments, and the stored row is not read
            // first, so an update sends all twelve values as given.
            AssetsTransferModel row = new AssetsTransferModel { GAssetsTransferID = GAssetsTransferID, AssetsTransferNo = AssetsTransferNo, AssetsTransferLetterNo = AssetsTransferLetterNo, Date = Date, DateLetter = DateLetter,
                GcbID = GcbID, GTocbID = GTocbID, GstID = GstID, GTostID = GTostID, TransferStatusCode = TransferStatusCode, GSubDetailID5 = GSubDetailID5, GSubDetailID6 = GSubDetailID6 };
            // Only Insert passes true; the update path matches on the GAssetsTransferID column.
            if (insert)
                SqlHelper.Insert("AssetsTransfer", row, sqlcon, sqlTran);
            else
                SqlHelper.Update("AssetsTransfer", "GAssetsTransferID", row, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsTransferID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // This statement touches only AssetsTransfer; lines in AssetsTransferDetail are
            // deleted one at a time by their own id through AssetsTransferDetailDAL.Delete.
            SqlHelper.Execute("DELETE FROM AssetsTransfer WHERE GAssetsTransferID = @GAssetsTransferID", new { GAssetsTransferID }, sqlcon, sqlTran);
        }
    }
}

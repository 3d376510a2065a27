/*
 * Stores ChangePay rows, each tied to one GChattelsID with a type code, ChangePayPrice, a
 * FixDemolYear and FixDemolPrice pair, and OkNo, OkDate and GOkPers. Insert makes the key and,
 * like the public Update, passes everything to a private Update. That method builds the model once
 * and uses the insert flag to call SqlHelper.Insert or SqlHelper.Update. ChangePayDate, OkDate and
 * FixDemolYear are strings written exactly as given; nothing here parses or checks them.
 */
using System;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ChangePayDAL
    {
        public static Guid Insert(string ChangePayName, Guid GChattelsID, int ChangePayTypeCode, string ChangePayDate, decimal ChangePayPrice, string FixDemolYear, decimal FixDemolPrice, string OkNo, string OkDate, Guid GOkPers, string Description, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The id is generated before the write so Insert can return it directly.
            Guid GChangePayID = Guid.NewGuid();
            Update(GChangePayID, ChangePayName, GChattelsID, ChangePayTypeCode, ChangePayDate, ChangePayPrice, FixDemolYear, FixDemolPrice, OkNo, OkDate, GOkPers, Description, sqlcon, sqlTran, true);
            return GChangePayID;
        }

        public static ChangePayModel Select(Guid GChangePayID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<ChangePayModel>("SELECT * FROM ChangePay WHERE GChangePayID = @GChangePayID", new { GChangePayID }, sqlcon, sqlTran);
        }

        public static void Update(Guid GChangePayID, string ChangePayName, Guid GChattelsID, int ChangePayTypeCode, string ChangePayDate, decimal ChangePayPrice, string FixDemolYear, decimal FixDemolPrice, string OkNo, string OkDate, Guid GOkPers, string Description, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Update(GChangePayID, ChangePayName, GChattelsID, ChangePayTypeCode, ChangePayDate, ChangePayPrice, FixDemolYear, FixDemolPrice, OkNo, OkDate, GOkPers, Description, sqlcon, sqlTran, false);
        }

        private static void Update(Guid GChangePayID, string ChangePayName, Guid GChattelsID, int ChangePayTypeCode, string ChangePayDate, decimal ChangePayPrice, string FixDemolYear, decimal FixDemolPrice, string OkNo, string OkDate, Guid GOkPers, string Description, SqlConnection sqlcon, SqlTransaction sqlTran, bool insert)
        {
            // Both amounts are decimals written as given; nothing here checks their sign or
            // whether they are zero.
            ChangePayModel row = new ChangePayModel { GChangePayID = GChangePayID, ChangePayName = ChangePayName, GChattelsID = GChattelsID, ChangePayTypeCode = ChangePayTypeCode, ChangePayDate = ChangePayDate, ChangePayPrice = ChangePayPrice,
                FixDemolYear = FixDemolYear, FixDemolPrice = FixDemolPrice, OkNo = OkNo, OkDate = OkDate, GOkPers = GOkPers, Description = Description };
            // Only Insert passes true; otherwise the row is matched on GChangePayID.
            if (insert)
                SqlHelper.Insert("ChangePay", row, sqlcon, sqlTran);
            else
                SqlHelper.Update("ChangePay", "GChangePayID", row, sqlcon, sqlTran);
        }

        public static void Delete(Guid GChangePayID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Deletes the ChangePay row only; no other table is touched by this statement.
            SqlHelper.Execute("DELETE FROM ChangePay WHERE GChangePayID = @GChangePayID", new { GChangePayID }, sqlcon, sqlTran);
        }
    }
}

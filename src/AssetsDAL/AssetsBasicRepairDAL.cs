/*
 * Keeps AssetsBasicRepair rows, each tied to an asset through GChattelsID and carrying a Cost. The
 * public Insert and Update take the fields as separate arguments and both go through one private
 * Update. That method builds the model and picks SqlHelper.Insert or SqlHelper.Update by a flag,
 * so the mapping from fields to model lives in one place. Insert creates the key, reads and
 * deletes look rows up by GAssetsBasicRepairID, and SelectAll sorts by AssetsBasicRepairNo.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsBasicRepairDAL
    {
        public static Guid Insert(string AssetsBasicRepairNo, string AssetsBasicRepairLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, Guid GChattelsID, string Description, decimal Cost, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The key is made here, before the row exists, so it can go into the model and be
            // returned after the write.
            Guid GAssetsBasicRepairID = Guid.NewGuid();
            Update(GAssetsBasicRepairID, AssetsBasicRepairNo, AssetsBasicRepairLetterNo, DateRegister, DateLetter, GcbID, GstID, GChattelsID, Description, Cost, sqlcon, sqlTran, true);
            return GAssetsBasicRepairID;
        }

        public static AssetsBasicRepairModel Select(Guid GAssetsBasicRepairID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsBasicRepairModel>("SELECT * FROM AssetsBasicRepair WHERE GAssetsBasicRepairID = @GAssetsBasicRepairID", new { GAssetsBasicRepairID }, sqlcon, sqlTran);
        }

        public static List<AssetsBasicRepairModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsBasicRepairModel>("SELECT * FROM AssetsBasicRepair ORDER BY AssetsBasicRepairNo", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsBasicRepairID, string AssetsBasicRepairNo, string AssetsBasicRepairLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, Guid GChattelsID, string Description, decimal Cost, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The model is rebuilt from the arguments alone and nothing is read from the stored
            // row first, so callers must pass every field, not only the changed ones.
            Update(GAssetsBasicRepairID, AssetsBasicRepairNo, AssetsBasicRepairLetterNo, DateRegister, DateLetter, GcbID, GstID, GChattelsID, Description, Cost, sqlcon, sqlTran, false);
        }

        /// <summary>
        /// Builds one model from the arguments and writes it. When insert is true a new row is
        /// added; when false the row whose GAssetsBasicRepairID matches is updated. Both public
        /// writes share this mapping.
        /// </summary>
        private static void Update(Guid GAssetsBasicRepairID, string AssetsBasicRepairNo, string AssetsBasicRepairLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, Guid GChattelsID, string Description, decimal Cost, SqlConnection sqlcon, SqlTransaction sqlTran, bool insert)
        {
            AssetsBasicRepairModel row = new AssetsBasicRepairModel { GAssetsBasicRepairID = GAssetsBasicRepairID, AssetsBasicRepairNo = AssetsBasicRepairNo, AssetsBasicRepairLetterNo = AssetsBasicRepairLetterNo, DateRegister = DateRegister, DateLetter = DateLetter, GcbID = GcbID, GstID = GstID, GChattelsID = GChattelsID, Description = Description, Cost = Cost };
            if (insert)
                SqlHelper.Insert("AssetsBasicRepair", row, sqlcon, sqlTran);
            else
                SqlHelper.Update("AssetsBasicRepair", "GAssetsBasicRepairID", row, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsBasicRepairID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsBasicRepair WHERE GAssetsBasicRepairID = @GAssetsBasicRepairID", new { GAssetsBasicRepairID }, sqlcon, sqlTran);
        }
    }
}

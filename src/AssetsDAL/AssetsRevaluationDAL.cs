/*
 * Keeps AssetsRevaluation header rows holding a number, a letter number, two dates, GcbID and
 * GstID. The public Insert and Update both hand their arguments to a private Update. That method
 * builds one model and calls SqlHelper.Insert or SqlHelper.Update according to a flag. Reads and
 * deletes use GAssetsRevaluationID, and SelectAll sorts by AssetsRevaluationNo.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsRevaluationDAL
    {
        public static Guid Insert(string AssetsRevaluationNo, string AssetsRevaluationLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The key exists before the write so it can go into the model and also be returned.
            Guid GAssetsRevaluationID = Guid.NewGuid();
            Update(GAssetsRevaluationID, AssetsRevaluationNo, AssetsRevaluationLetterNo, DateRegister, DateLetter, GcbID, GstID, sqlcon, sqlTran, true);
            return GAssetsRevaluationID;
        }

        public static AssetsRevaluationModel Select(Guid GAssetsRevaluationID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<AssetsRevaluationModel>("SELECT * FROM AssetsRevaluation WHERE GAssetsRevaluationID = @GAssetsRevaluationID", new { GAssetsRevaluationID }, sqlcon, sqlTran);
        }

        public static List<AssetsRevaluationModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<AssetsRevaluationModel>("SELECT * FROM AssetsRevaluation ORDER BY AssetsRevaluationNo", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GAssetsRevaluationID, string AssetsRevaluationNo, string AssetsRevaluationLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Nothing is read back first, so the stored row takes exactly the passed values and
            // every field must be given.
            Update(GAssetsRevaluationID, AssetsRevaluationNo, AssetsRevaluationLetterNo, DateRegister, DateLetter, GcbID, GstID, sqlcon, sqlTran, false);
        }

        /// <summary>
        /// With insert true a new row is written. With false, the row whose GAssetsRevaluationID
        /// matches is updated, using the same model either way.
        /// </summary>
        private static void Update(Guid GAssetsRevaluationID, string AssetsRevaluationNo, string AssetsRevaluationLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, SqlConnection sqlcon, SqlTransaction sqlTran, bool insert)
        {
            AssetsRevaluationModel row = new AssetsRevaluationModel { GAssetsRevaluationID = GAssetsRevaluationID, AssetsRevaluationNo = AssetsRevaluationNo, AssetsRevaluationLetterNo = AssetsRevaluationLetterNo, DateRegister = DateRegister, DateLetter = DateLetter, GcbID = GcbID, GstID = GstID };
            if (insert)
                SqlHelper.Insert("AssetsRevaluation", row, sqlcon, sqlTran);
            else
                SqlHelper.Update("AssetsRevaluation", "GAssetsRevaluationID", row, sqlcon, sqlTran);
        }

        public static void Delete(Guid GAssetsRevaluationID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsRevaluation WHERE GAssetsRevaluationID = @GAssetsRevaluationID", new { GAssetsRevaluationID }, sqlcon, sqlTran);
        }
    }
}

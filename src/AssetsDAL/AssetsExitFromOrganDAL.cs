/*
 * Keeps AssetsExitFromOrgan documents. Each names an exit reason, a status code, a sale flag, two
 * sets of account and GTafzil ids (plain and CB), a Sanad and a financial year. Insert and Update
 * take these as separate arguments and share Row to turn them into a model, which goes to
 * SqlHelper.Insert or SqlHelper.Update. Select reads the header with its exit reason name and then
 * loads its detail rows into lstAssetsExitFromOrgans. UpdateSanad changes only the Sanad link and,
 * unlike the other methods here, also takes a database name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class AssetsExitFromOrganDAL
    {
        public static Guid Insert(string AssetsExitFromOrganNo, string AssetsExitFromOrganLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, int ExitStatusCode,
            Guid GExitOfOrganizationID, bool ForSale, Guid GAccID, Guid GTafzilId, Guid GTafzil5Id, Guid GTafzil6Id, Guid GAccIDCB, Guid GTafzilIdCB, Guid GTafzil5IdCB, Guid GTafzil6IdCB,
            Guid GSanadID, int FinancialYear, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The key is made before the row is built, so Row can place it in the model and Insert
            // can return it.
            Guid GAssetsExitFromOrganID = Guid.NewGuid();
            SqlHelper.Insert("AssetsExitFromOrgan", Row(GAssetsExitFromOrganID, AssetsExitFromOrganNo, AssetsExitFromOrganLetterNo, DateRegister, DateLetter, GcbID, GstID, ExitStatusCode,
                GExitOfOrganizationID, ForSale, GAccID, GTafzilId, GTafzil5Id, GTafzil6Id, GAccIDCB, GTafzilIdCB, GTafzil5IdCB, GTafzil6IdCB, GSanadID, FinancialYear), sqlcon, sqlTran);
            return GAssetsExitFromOrganID;
        }

        public static void Update(Guid GAssetsExitFromOrganID, string AssetsExitFromOrganNo, string AssetsExitFromOrganLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, int ExitStatusCode,
            Guid GExitOfOrganizationID, bool ForSale, Guid GAccID, Guid GTafzilId, Guid GTafzil5Id, Guid GTafzil6Id, Guid GAccIDCB, Guid GTafzilIdCB, Guid GTafzil5IdCB, Guid GTafzil6IdCB,
            Guid GSanadID, int FinancialYear, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The model comes only from the arguments, with no read of the stored row. Every
            // field, GSanadID and FinancialYear included, must therefore be passed even for a
            // one-field change.
            SqlHelper.Update("AssetsExitFromOrgan", "GAssetsExitFromOrganID", Row(GAssetsExitFromOrganID, AssetsExitFromOrganNo, AssetsExitFromOrganLetterNo, DateRegister, DateLetter, GcbID, GstID, ExitStatusCode,
                GExitOfOrganizationID, ForSale, GAccID, GTafzilId, GTafzil5Id, GTafzil6Id, GAccIDCB, GTafzilIdCB, GTafzil5IdCB, GTafzil6IdCB, GSanadID, FinancialYear), sqlcon, sqlTran);
        }

        /// <summary>
        /// Maps the arguments to a new model and does nothing else. Because Insert and Update share
        /// it, both write the same set of properties.
        /// </summary>
        private static AssetsExitFromOrganModel Row(Guid GAssetsExitFromOrganID, string AssetsExitFromOrganNo, string AssetsExitFromOrganLetterNo, DateTime DateRegister, DateTime DateLetter, Guid GcbID, Guid GstID, int ExitStatusCode,
            Guid GExitOfOrganizationID, bool ForSale, Guid GAccID, Guid GTafzilId, Guid GTafzil5Id, Guid GTafzil6Id, Guid GAccIDCB, Guid GTafzilIdCB, Guid GTafzil5IdCB, Guid GTafzil6IdCB,
            Guid GSanadID, int FinancialYear)
        {
            return new AssetsExitFromOrganModel { GAssetsExitFromOrganID = GAssetsExitFromOrganID, AssetsExitFromOrganNo = AssetsExitFromOrganNo, AssetsExitFromOrganLetterNo = AssetsExitFromOrganLetterNo,
                DateRegister = DateRegister, DateLetter = DateLetter, GcbID = GcbID, GstID = GstID, ExitStatusCode = ExitStatusCode, GExitOfOrganizationID = GExitOfOrganizationID, ForSale = ForSale,
                GAccID = GAccID, GTafzilId = GTafzilId, GTafzil5Id = GTafzil5Id, GTafzil6Id = GTafzil6Id, GAccIDCB = GAccIDCB, GTafzilIdCB = GTafzilIdCB, GTafzil5IdCB = GTafzil5IdCB,
                GTafzil6IdCB = GTafzil6IdCB, GSanadID = GSanadID, FinancialYear = FinancialYear };
        }

        /// <summary>The document with its exit reason's name and its assets (with their kind, placing and price).</summary>
        public static AssetsExitFromOrganModel Select(Guid GAssetsExitFromOrganID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The left join keeps a document whose exit reason is missing, leaving
            // ExitOfOrganization null. The alias renames the reason's name column to
            // ExitOfOrganization.
            AssetsExitFromOrganModel exit = SqlHelper.First<AssetsExitFromOrganModel>("SELECT e.*, o.ExitOfOrganizationName AS ExitOfOrganization FROM AssetsExitFromOrgan e " +
                "LEFT JOIN ExitOfOrganization o ON o.GExitOfOrganizationID = e.GExitOfOrganizationID WHERE e.GAssetsExitFromOrganID = @GAssetsExitFromOrganID", new { GAssetsExitFromOrganID }, sqlcon, sqlTran);
            // When First gives null for an unknown key, the detail query is skipped and null is
            // returned. Otherwise the detail rows take the asset's BuyPrice, GReceiptAssetsID,
            // kind and placing from ChattelsInfo. The inner join drops detail rows whose asset is
            // missing from the register, and the list is ordered by ChattelsNo.
            if (exit != null)
                exit.lstAssetsExitFromOrgans = SqlHelper.Query<AssetsExitFromOrganDetailModel>("SELECT d.*, c.BuyPrice, c.GReceiptAssetsID, c.GChattelsKindID, c.GcbID, c.GBranchID, c.GDivisionID, k.ChattelsKindName " +
                    "FROM AssetsExitFromOrganDetail d JOIN ChattelsInfo c ON c.GChattelsID = d.GChattelsID LEFT JOIN ChattelsKind k ON k.GChattelsKindID = c.GChattelsKindID " +
                    "WHERE d.GAssetsExitFromOrganID = @GAssetsExitFromOrganID ORDER BY c.ChattelsNo", new { GAssetsExitFromOrganID }, sqlcon, sqlTran);
            return exit;
        }

        public static List<AssetsExitFromOrganModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Uses the same header query as Select but without the key filter, sorted by
            // AssetsExitFromOrganNo. Detail rows are not loaded by this method.
            return SqlHelper.Query<AssetsExitFromOrganModel>("SELECT e.*, o.ExitOfOrganizationName AS ExitOfOrganization FROM AssetsExitFromOrgan e " +
                "LEFT JOIN ExitOfOrganization o ON o.GExitOfOrganizationID = e.GExitOfOrganizationID ORDER BY e.AssetsExitFromOrganNo", null, sqlcon, sqlTran);
        }

        public static void UpdateSanad(AssetsExitFromOrganModel AssetsExitFromOrgan, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // Only GSanadID and the key are read from the model, so its other properties have no
            // effect here.
            SqlHelper.Execute("UPDATE AssetsExitFromOrgan SET GSanadID = @GSanadID WHERE GAssetsExitFromOrganID = @GAssetsExitFromOrganID",
                new { AssetsExitFromOrgan.GSanadID, AssetsExitFromOrgan.GAssetsExitFromOrganID }, sqlcon, sqlTran, DatabaseName);
        }

        public static void Delete(Guid GAssetsExitFromOrganID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM AssetsExitFromOrgan WHERE GAssetsExitFromOrganID = @GAssetsExitFromOrganID", new { GAssetsExitFromOrganID }, sqlcon, sqlTran);
        }
    }
}

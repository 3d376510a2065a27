// Stand-in for the accounting system's voucher layer (JalnovoAccData / JalnovoAccModel), through which the asset
// documents post their vouchers (sanad): only the members the project calls, keeping real rows in the Sanad,
// Sanadrad and CenterProject tables of External.sql.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using StandIns;

namespace JalnovoAccModel
{
    public class SanadModel
    {
        public Guid GSanadID { get; set; }
        public int FinancialYear { get; set; }
        public string SanadNo { get; set; }
        public int SanadMosalsal { get; set; }
        public string SanadDate { get; set; }
        public string SanadTime { get; set; }
        public string SanadDesc { get; set; }
        public string SanadNote1 { get; set; }
        public string SanadNote2 { get; set; }
        public string SanadNote3 { get; set; }
        public Guid GOperID { get; set; }
        public int OperKind { get; set; }
        public string OperKindName { get; set; }
        public string Status { get; set; }
        public int Count { get; set; }
        public Guid CreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public Guid LastUpdatedBy { get; set; }
        public string LastUpdatedDate { get; set; }
        public Guid OkBy { get; set; }
        public string OkDate { get; set; }
        public List<SanadradModel> lstSanadrad { get; set; }
    }

    public class SanadradModel
    {
        public Guid GAccID { get; set; }
        public string AccCode { get; set; }
        public int AccKind { get; set; }
        public Guid GSubDetailID { get; set; }
        public Guid GSubDetailID5 { get; set; }
        public Guid GSubDetailID6 { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public string Description { get; set; }
    }

    public class CenterProjectModel
    {
        public Guid GID { get; set; }
        public Guid GSubDetailID { get; set; }
    }
}

namespace JalnovoAccData
{
    using JalnovoAccModel;

    public static class SanadData
    {
        /// <summary>The voucher with its rows; null when there is none.</summary>
        public static SanadModel Select(Guid GSanadID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SanadModel sanad = ExternalDb.Query<SanadModel>("SELECT * FROM Sanad WHERE GSanadID = @GSanadID", new { GSanadID }, sqlcon, sqlTran, DatabaseName).FirstOrDefault();
            if (sanad != null)
                sanad.lstSanadrad = ExternalDb.Query<SanadradModel>("SELECT * FROM Sanadrad WHERE GSanadID = @GSanadID ORDER BY RowNo", new { GSanadID }, sqlcon, sqlTran, DatabaseName);
            return sanad;
        }

        /// <summary>Saves a new voucher, or replaces an existing one's header and rows; returns its id.</summary>
        public static Guid Insert(SanadModel Sanad, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            if (Sanad.GSanadID == Guid.Empty)
                Sanad.GSanadID = Guid.NewGuid();
            ExternalDb.Execute("DELETE FROM Sanad WHERE GSanadID = @GSanadID", Sanad, sqlcon, sqlTran, DatabaseName);
            ExternalDb.Execute("INSERT INTO Sanad (GSanadID, FinancialYear, SanadNo, SanadMosalsal, SanadDate, SanadTime, SanadDesc, SanadNote1, SanadNote2, SanadNote3, GOperID, OperKind, " +
                "OperKindName, Status, Count, CreatedBy, CreatedDate, LastUpdatedBy, LastUpdatedDate, OkBy, OkDate) VALUES (@GSanadID, @FinancialYear, @SanadNo, @SanadMosalsal, " +
                "@SanadDate, @SanadTime, @SanadDesc, @SanadNote1, @SanadNote2, @SanadNote3, @GOperID, @OperKind, @OperKindName, @Status, @Count, @CreatedBy, @CreatedDate, " +
                "@LastUpdatedBy, @LastUpdatedDate, @OkBy, @OkDate)", Sanad, sqlcon, sqlTran, DatabaseName);
            InsertRows(Sanad.GSanadID, Sanad.lstSanadrad, sqlcon, sqlTran, DatabaseName);
            return Sanad.GSanadID;
        }

        /// <summary>Merges the rows of one voucher that share account, detail levels and side.</summary>
        public static void ConvertTajmieSanad(Guid GSanadID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SanadModel sanad = Select(GSanadID, sqlcon, sqlTran, DatabaseName);
            if (sanad == null)
                return;
            List<SanadradModel> merged = sanad.lstSanadrad.GroupBy(r => new { r.GAccID, r.GSubDetailID, r.GSubDetailID5, r.GSubDetailID6, IsDebit = r.Debit != 0 })
                .Select(g => { SanadradModel row = g.First(); row.Debit = g.Sum(r => r.Debit); row.Credit = g.Sum(r => r.Credit); return row; }).ToList();
            InsertRows(GSanadID, merged, sqlcon, sqlTran, DatabaseName);
        }

        public static void Delete(Guid GSanadID, Guid GuCode, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SanadradData.DeleteBySanadID(GSanadID, sqlcon, sqlTran, DatabaseName);
            ExternalDb.Execute("DELETE FROM Sanad WHERE GSanadID = @GSanadID", new { GSanadID }, sqlcon, sqlTran, DatabaseName);
        }

        private static void InsertRows(Guid GSanadID, List<SanadradModel> rows, SqlConnection sqlcon, SqlTransaction sqlTran, string DatabaseName)
        {
            SanadradData.DeleteBySanadID(GSanadID, sqlcon, sqlTran, DatabaseName);
            int RowNo = 0;
            foreach (SanadradModel r in rows)
                ExternalDb.Execute("INSERT INTO Sanadrad (GSanadradID, GSanadID, RowNo, GAccID, AccCode, AccKind, GSubDetailID, GSubDetailID5, GSubDetailID6, Debit, Credit, Description) " +
                    "VALUES (@GSanadradID, @GSanadID, @RowNo, @GAccID, @AccCode, @AccKind, @GSubDetailID, @GSubDetailID5, @GSubDetailID6, @Debit, @Credit, @Description)",
                    new { GSanadradID = Guid.NewGuid(), GSanadID, RowNo = ++RowNo, r.GAccID, r.AccCode, r.AccKind, r.GSubDetailID, r.GSubDetailID5, r.GSubDetailID6, r.Debit, r.Credit, r.Description },
                    sqlcon, sqlTran, DatabaseName);
        }
    }

    public static class SanadradData
    {
        public static void DeleteBySanadID(Guid GSanadID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            ExternalDb.Execute("DELETE FROM Sanadrad WHERE GSanadID = @GSanadID", new { GSanadID }, sqlcon, sqlTran, DatabaseName);
        }
    }

    public static class CenterBaseDAL
    {
        /// <summary>The cost centres and projects (one when GID is given) with their detail accounts.</summary>
        public static List<CenterProjectModel> SelectAllCenterProject(Guid GID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            return ExternalDb.Query<CenterProjectModel>("SELECT * FROM CenterProject WHERE GID = @GID OR @All = 1 ORDER BY CenterProjectName",
                new { GID, All = GID == Guid.Empty }, sqlcon, sqlTran, DatabaseName);
        }
    }
}

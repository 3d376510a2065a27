/*
 * Reads and writes depreciation records: one header per year and month in Demolition, one row per
 * asset in DemolitionDetail, and the link from a year, month and voucher kind to a voucher id in
 * DemolitionSanad. Every query goes through SqlHelper. Methods that take sqlcon and sqlTran join
 * the caller's transaction when given one, and otherwise run on a connection of their own.
 * SelectByYearMonth and the three DemolitionSanad methods always open their own connection.
 * InsertDetail needs the header id that Insert returns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>Depreciation (demolition): a month's header, a row an asset, and the voucher posted for a month.</summary>
    public static class DemolitionDAL
    {
        public static Guid Insert(DemolitionModel Demolition, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // The id is made here rather than by the database, so the caller gets it without
            // reading the row back.
            Guid GDemolitionID = Guid.NewGuid();
            // The model holds year and month as text, and they are parsed to int before any SQL
            // runs, so non-numeric text throws FormatException; "1402" and "07" are stored as 1402
            // and 7.
            SqlHelper.Execute("INSERT INTO Demolition (GDemolitionID, DemolYear, DemolMonth) VALUES (@GDemolitionID, @DemolYear, @DemolMonth)",
                new { GDemolitionID, DemolYear = int.Parse(Demolition.DemolYear), DemolMonth = int.Parse(Demolition.DemolMonth) }, sqlcon, sqlTran, DatabaseName);
            return GDemolitionID;
        }

        /// <summary>
        /// Without sqlcon each row runs on a connection of its own, so rows written before a
        /// failing one remain unless they share the caller's transaction; an empty list writes
        /// nothing.
        /// </summary>
        public static void InsertDetail(Guid GDemolitionID, List<DemolitionDetailModel> Details, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            foreach (DemolitionDetailModel d in Details)
                SqlHelper.Execute("INSERT INTO DemolitionDetail (GDemolitionDetailID, GDemolitionID, GChattelsID, DemolPrice, GcbID, FromDate) VALUES (@GDemolitionDetailID, @GDemolitionID, @GChattelsId, @DemolPrice, @GcbID, @FromDate)",
                    new { GDemolitionDetailID = Guid.NewGuid(), GDemolitionID, d.GChattelsId, d.DemolPrice, d.GcbID, d.FromDate }, sqlcon, sqlTran, DatabaseName);
        }

        /// <summary>The asset's book value still to depreciate: its price less the opening and the posted depreciation.</summary>
        public static decimal SelectLastPrice(Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // Example: BuyPrice 12,000,000, opening FixDemolPrice 2,000,000 and two posted rows of
            // 500,000 give 9,000,000. A null opening or no posted rows counts as 0 through
            // COALESCE.
            object price = SqlHelper.Scalar("SELECT c.BuyPrice - COALESCE(c.FixDemolPrice, 0) - COALESCE((SELECT SUM(d.DemolPrice) FROM DemolitionDetail d WHERE d.GChattelsID = c.GChattelsID), 0) " +
                "FROM ChattelsInfo c WHERE c.GChattelsID = @GChattelsID", new { GChattelsID }, sqlcon, sqlTran, DatabaseName);
            // An unknown asset gives no row (null), and a null BuyPrice gives DBNull; both return
            // 0, the same value as a fully depreciated asset.
            return price == null || price is DBNull ? 0 : Convert.ToDecimal(price);
        }

        /// <summary>All depreciation rows of one asset.</summary>
        public static List<DemolitionDetailSanadModel> SelectByChattelsIDs(Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The inner join drops rows whose asset is gone. Only DemolPrice, GcbID and
            // GChattelsKindID are filled, and other properties keep their defaults.
            return SqlHelper.Query<DemolitionDetailSanadModel>("SELECT d.DemolPrice, d.GcbID, c.GChattelsKindID FROM DemolitionDetail d JOIN ChattelsInfo c ON c.GChattelsID = d.GChattelsID " +
                "WHERE d.GChattelsID = @GChattelsID", new { GChattelsID }, sqlcon, sqlTran);
        }

        /// <summary>
        /// A month's depreciation rows with what their voucher needs: the detail accounts of the row's cost centre (Vcp),
        /// of the asset's allocated cost centre (5) and responsible branch (6), and its kind's active expense (Cost, coding 2)
        /// and accumulated depreciation (EA, coding 3) codings.
        /// </summary>
        public static List<DemolitionDetailSanadModel> SelectByYearMonth(string year, string month)
        {
            // This takes rows of every header of that year and month. Because of the LEFT JOINs, a
            // missing cost centre, branch or coding leaves those columns null and their properties
            // at default. A kind with more than one active coding of one type repeats the row once
            // per match. The aliases map the two AssetCodingSanad joins to separate properties.
            return SqlHelper.Query<DemolitionDetailSanadModel>("SELECT d.DemolPrice, d.GcbID, c.GChattelsKindID, p.GSubDetailID AS VcpSubDetailID, a.GSubDetailID AS GSubDetailID5, b.GSubDetailID AS GSubDetailID6, " +
                "cc.GAccId AS CostGAccID, cc.Tafzil4Kind AS CostTafzil4Kind, cc.Tafzil5Kind AS CostTafzil5Kind, cc.Tafzil6Kind AS CostTafzil6Kind, cc.TafzilID4 AS CostTafzilID4, cc.TafzilID5 AS CostTafzilID5, cc.TafzilID6 AS CostTafzilID6, " +
                "ea.GAccId AS EAGAccID, ea.Tafzil4Kind AS EATafzil4Kind, ea.Tafzil5Kind AS EATafzil5Kind, ea.Tafzil6Kind AS EATafzil6Kind, ea.TafzilID4 AS EATafzilID4, ea.TafzilID5 AS EATafzilID5, ea.TafzilID6 AS EATafzilID6 " +
                "FROM DemolitionDetail d JOIN Demolition m ON m.GDemolitionID = d.GDemolitionID JOIN ChattelsInfo c ON c.GChattelsID = d.GChattelsID " +
                "LEFT JOIN CenterProject p ON p.GID = d.GcbID LEFT JOIN CenterProject a ON a.GID = c.GcbID LEFT JOIN Branches b ON b.GBranchId = c.GBranchID " +
                "LEFT JOIN AssetCodingSanad cc ON cc.GKindId = c.GChattelsKindID AND cc.CodingType = 2 AND cc.IsActive = 1 " +
                "LEFT JOIN AssetCodingSanad ea ON ea.GKindId = c.GChattelsKindID AND ea.CodingType = 3 AND ea.IsActive = 1 " +
                "WHERE m.DemolYear = @DemolYear AND m.DemolMonth = @DemolMonth ORDER BY c.ChattelsNo", new { DemolYear = int.Parse(year), DemolMonth = int.Parse(month) });
        }

        /// <summary>Removes the depreciation a scrap document posted (its assets, its letter date) and the month's headers left empty.</summary>
        public static void DeleteByAssetsEsghatID(AssetsEsghatModel AssetsEsghat, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            // The text is read with characters 0–3 as the year and characters 5–6 as the month, so
            // "1402/07/15" gives 1402 and 7; a shorter string throws.
            var args = new { AssetsEsghat.GAssetsEsghatID, AssetsEsghat.DateLetter, DemolYear = int.Parse(AssetsEsghat.ShamsiDateLetter.Substring(0, 4)), DemolMonth = int.Parse(AssetsEsghat.ShamsiDateLetter.Substring(5, 2)) };
            // A row goes only if all three hold: its FromDate equals the letter date, its asset is
            // in the document's details, and its header is in that year and month. Other
            // depreciation of those assets stays.
            SqlHelper.Execute("DELETE FROM DemolitionDetail WHERE FromDate = @DateLetter AND GChattelsID IN (SELECT GChattelsID FROM AssetsEsghatDetail WHERE GAssetsEsghatID = @GAssetsEsghatID) " +
                "AND GDemolitionID IN (SELECT GDemolitionID FROM Demolition WHERE DemolYear = @DemolYear AND DemolMonth = @DemolMonth)", args, sqlcon, sqlTran, DatabaseName);
            // This must follow the detail delete so NOT EXISTS sees those rows gone. It also
            // removes any header of the month that was already empty.
            SqlHelper.Execute("DELETE FROM Demolition WHERE DemolYear = @DemolYear AND DemolMonth = @DemolMonth " +
                "AND NOT EXISTS (SELECT 1 FROM DemolitionDetail d WHERE d.GDemolitionID = Demolition.GDemolitionID)", args, sqlcon, sqlTran, DatabaseName);
        }

        /// <summary>
        /// Having no connection parameters, this always reads outside any caller transaction.
        /// </summary>
        public static Guid SelectGSanadIDByYearMonth(int DemolYear, byte DemolMonth, int SanadKind)
        {
            object id = SqlHelper.Scalar("SELECT GSanadID FROM DemolitionSanad WHERE DemolYear = @DemolYear AND DemolMonth = @DemolMonth AND SanadKind = @SanadKind", new { DemolYear, DemolMonth, SanadKind });
            // Building the Guid from ToString works whether the provider returns a Guid or text;
            // Guid.Empty means no voucher is recorded.
            return id == null || id is DBNull ? Guid.Empty : new Guid(id.ToString());
        }

        public static void InsertGSanadIDByYearMonth(int DemolYear, byte DemolMonth, int SanadKind, Guid GSanadID)
        {
            var args = new { DemolYear, DemolMonth, SanadKind, GSanadID };
            // The delete keeps at most one link per year, month and kind. The two statements each
            // open a connection, so they are not one unit of work.
            SqlHelper.Execute("DELETE FROM DemolitionSanad WHERE DemolYear = @DemolYear AND DemolMonth = @DemolMonth AND SanadKind = @SanadKind", args);
            SqlHelper.Execute("INSERT INTO DemolitionSanad (DemolYear, DemolMonth, SanadKind, GSanadID) VALUES (@DemolYear, @DemolMonth, @SanadKind, @GSanadID)", args);
        }

        public static void DeleteGSanadIDInYearMonthSanad(Guid GSanadID)
        {
            // This removes every year, month and kind that points to the voucher.
            SqlHelper.Execute("DELETE FROM DemolitionSanad WHERE GSanadID = @GSanadID", new { GSanadID });
        }
    }
}

/*
 * Reads and writes repair order headers and hands out their numbers. Insert fills an empty key and
 * returns it. Update writes a fixed column list, so other stored columns are not overwritten.
 * GetNextRepairOrderNo proposes the next number within a company and financial year.
 * ExistsRepairOrderNo checks a number in the same scope while ignoring one given order, so an
 * order being edited does not clash with its own number.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>The repair order headers; their items are in MaintenanceRepairOrderItemDAL.</summary>
    public static class MaintenanceRepairOrderDAL
    {
        public static Guid Insert(MaintenanceRepairOrderModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceRepairOrderID == Guid.Empty)
                model.GMaintenanceRepairOrderID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceRepairOrder", model, sqlcon, sqlTran);
            return model.GMaintenanceRepairOrderID;
        }

        public static MaintenanceRepairOrderModel Select(Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceRepairOrderModel>("SELECT * FROM MaintenanceRepairOrder WHERE GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID", new { GMaintenanceRepairOrderID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairOrderModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceRepairOrderModel>("SELECT * FROM MaintenanceRepairOrder WHERE GCompanyID = @GCompanyID ORDER BY FinancialYear, RepairOrderNo", new { GCompanyID }, sqlcon, sqlTran);
        }

        /// <summary>Writes the header, keeping who created it and when.</summary>
        public static void Update(MaintenanceRepairOrderModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Only the listed columns change; every other column keeps its stored value. Each
            // @name is drawn from the anonymous object below, so any column added to the SET text
            // also has to be added there.
            SqlHelper.Execute("UPDATE MaintenanceRepairOrder SET GCompanyID = @GCompanyID, RepairOrderNo = @RepairOrderNo, RepairOrderDate = @RepairOrderDate, FinancialYear = @FinancialYear,"
                + " StatusCode = @StatusCode, GLastUpdatedBy = @GLastUpdatedBy, LastUpdatedDate = @LastUpdatedDate WHERE GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID",
                new { model.GMaintenanceRepairOrderID, model.GCompanyID, model.RepairOrderNo, model.RepairOrderDate, model.FinancialYear, model.StatusCode, model.GLastUpdatedBy, model.LastUpdatedDate }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceRepairOrderID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceRepairOrder WHERE GMaintenanceRepairOrderID = @GMaintenanceRepairOrderID", new { GMaintenanceRepairOrderID }, sqlcon, sqlTran);
        }

        /// <summary>prefix + (the highest number after the prefix among the company's orders of the year, plus one).</summary>
        public static string GetNextRepairOrderNo(Guid GCompanyID, int FinancialYear, string prefix, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A null prefix acts like the empty one, so every number of the year is scanned. Then
            // only numbers that are whole integers count above 0.
            prefix = prefix ?? "";
            // Numbers are fetched and parsed in memory. Those that start with the prefix have it
            // cut off, and a remainder that is not a whole number counts as 0. With prefix "R-"
            // and numbers R-7, R-12 and R-x, the values are 7, 12 and 0, the max is 12 and the
            // result is "R-13". No matching rows gives 0 and "R-1". StartsWith(string) compares
            // using the current culture.
            int max = SqlHelper.Query<MaintenanceRepairOrderModel>("SELECT RepairOrderNo FROM MaintenanceRepairOrder WHERE GCompanyID = @GCompanyID AND FinancialYear = @FinancialYear", new { GCompanyID, FinancialYear }, sqlcon, sqlTran)
                .Where(o => o.RepairOrderNo != null && o.RepairOrderNo.StartsWith(prefix))
                .Select(o => int.TryParse(o.RepairOrderNo.Substring(prefix.Length), out int n) ? n : 0)
                .DefaultIfEmpty(0).Max();
            return prefix + (max + 1);
        }

        public static bool ExistsRepairOrderNo(Guid GCompanyID, int FinancialYear, string RepairOrderNo, Guid excludeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // COUNT(*) covers only orders other than excludeID. Passing the edited order's own key
            // lets that order keep its number without counting as a clash.
            return Convert.ToInt32(SqlHelper.Scalar("SELECT COUNT(*) FROM MaintenanceRepairOrder WHERE GCompanyID = @GCompanyID AND FinancialYear = @FinancialYear AND RepairOrderNo = @RepairOrderNo"
                + " AND GMaintenanceRepairOrderID <> @excludeID", new { GCompanyID, FinancialYear, RepairOrderNo, excludeID }, sqlcon, sqlTran)) > 0;
        }
    }
}

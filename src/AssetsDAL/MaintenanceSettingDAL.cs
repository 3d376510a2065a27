/*
 * Keeps each company's maintenance settings and supplies pick lists read from inventory masters.
 * The settings row is handled like the other maintenance tables: Insert fills an empty key and
 * returns it, Select, Update and Delete go by key, and SelectByCompany returns the company's row.
 * The three lookups return DataTables holding a code column and a name column, sorted by code and
 * read with no company filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    /// <summary>One row a company; the lookups read the inventory system's masters.</summary>
    public static class MaintenanceSettingDAL
    {
        public static Guid Insert(MaintenanceSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The caller's key is kept unless it is Guid.Empty, and the model is changed in place.
            if (model.GMaintenanceSettingID == Guid.Empty)
                model.GMaintenanceSettingID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceSetting", model, sqlcon, sqlTran);
            return model.GMaintenanceSettingID;
        }

        public static MaintenanceSettingModel Select(Guid GMaintenanceSettingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceSettingModel>("SELECT * FROM MaintenanceSetting WHERE GMaintenanceSettingID = @GMaintenanceSettingID", new { GMaintenanceSettingID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceSettingModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // If a company has more than one row, all of them come back here in no fixed order,
            // whereas SelectByCompany returns only the first.
            return SqlHelper.Query<MaintenanceSettingModel>("SELECT * FROM MaintenanceSetting WHERE GCompanyID = @GCompanyID", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceSettingModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceSetting", "GMaintenanceSettingID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceSettingID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceSetting WHERE GMaintenanceSettingID = @GMaintenanceSettingID", new { GMaintenanceSettingID }, sqlcon, sqlTran);
        }

        public static MaintenanceSettingModel SelectByCompany(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // No ORDER BY is given, so SqlHelper.First takes the first row of an unsorted result.
            // A company without a row gets whatever First yields for an empty result.
            return SqlHelper.First<MaintenanceSettingModel>("SELECT * FROM MaintenanceSetting WHERE GCompanyID = @GCompanyID", new { GCompanyID }, sqlcon, sqlTran);
        }

        /// <summary>The inventories: GInvID, InvCode, InvName.</summary>
        public static DataTable SelectInventoryLookup(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Returns a DataTable rather than models, so callers read columns by the names in this
            // SELECT, and renaming one breaks them.
            return SqlHelper.Table("SELECT GInvID, InvCode, InvName FROM Inventory ORDER BY InvCode", null, sqlcon, sqlTran);
        }

        /// <summary>The stock receipt kinds: ReciveKindCode, ReciveKindName.</summary>
        public static DataTable SelectReciveKindLookup(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Read from the ReciveKind master with no company or active filter, so every kind is
            // offered.
            return SqlHelper.Table("SELECT ReciveKindCode, ReciveKindName FROM ReciveKind ORDER BY ReciveKindCode", null, sqlcon, sqlTran);
        }

        /// <summary>The stock issue (order) kinds: OrderKindCode, OrderKindName.</summary>
        public static DataTable SelectOrderKindLookup(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Has the same shape as the receipt kinds: the code first, then the name, sorted by
            // code.
            return SqlHelper.Table("SELECT OrderKindCode, OrderKindName FROM OrderKind ORDER BY OrderKindCode", null, sqlcon, sqlTran);
        }
    }
}

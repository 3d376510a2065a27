/*
 * Keeps a company's repair types in MaintenanceRepairType. A new row gets a generated key when
 * none is set, rows are read by key or by company, and updates and deletes go by key. Both list
 * queries sort by DisplayOrder. SelectAllActive keeps only rows with IsActive = 1, so a type that
 * is switched off is still returned by Select and SelectAll.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceRepairTypeDAL
    {
        public static Guid Insert(MaintenanceRepairTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The caller's key is kept unless it is Guid.Empty; the model is changed in place.
            if (model.GMaintenanceRepairTypeID == Guid.Empty)
                model.GMaintenanceRepairTypeID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceRepairType", model, sqlcon, sqlTran);
            return model.GMaintenanceRepairTypeID;
        }

        public static MaintenanceRepairTypeModel Select(Guid GMaintenanceRepairTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceRepairTypeModel>("SELECT * FROM MaintenanceRepairType WHERE GMaintenanceRepairTypeID = @GMaintenanceRepairTypeID", new { GMaintenanceRepairTypeID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairTypeModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Inactive types are included, and rows with equal DisplayOrder come back in no fixed
            // order.
            return SqlHelper.Query<MaintenanceRepairTypeModel>("SELECT * FROM MaintenanceRepairType WHERE GCompanyID = @GCompanyID ORDER BY DisplayOrder", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceRepairTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceRepairType", "GMaintenanceRepairTypeID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceRepairTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Removes by key, with no company check and no check of items that reference the type
            // through GMaintenanceRepairTypeID.
            SqlHelper.Execute("DELETE FROM MaintenanceRepairType WHERE GMaintenanceRepairTypeID = @GMaintenanceRepairTypeID", new { GMaintenanceRepairTypeID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceRepairTypeModel> SelectAllActive(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // The filter compares with 1, so any other value, null included, is treated as
            // inactive.
            return SqlHelper.Query<MaintenanceRepairTypeModel>("SELECT * FROM MaintenanceRepairType WHERE GCompanyID = @GCompanyID AND IsActive = 1 ORDER BY DisplayOrder", new { GCompanyID }, sqlcon, sqlTran);
        }
    }
}

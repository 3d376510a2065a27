/*
 * Reads and writes a company's workshop records through SqlHelper, and every method passes an
 * optional connection and transaction on unchanged. Insert creates the id only when it is empty,
 * then returns it. Update and Delete find the row by that id. The two list queries, both sorted by
 * WorkshopCode, differ only in whether inactive workshops are included.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceWorkshopDAL
    {
        public static Guid Insert(MaintenanceWorkshopModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // An id supplied by the caller is kept, and only Guid.Empty is replaced with a new
            // one.
            if (model.GMaintenanceWorkshopID == Guid.Empty)
                model.GMaintenanceWorkshopID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceWorkshop", model, sqlcon, sqlTran);
            return model.GMaintenanceWorkshopID;
        }

        public static MaintenanceWorkshopModel Select(Guid GMaintenanceWorkshopID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceWorkshopModel>("SELECT * FROM MaintenanceWorkshop WHERE GMaintenanceWorkshopID = @GMaintenanceWorkshopID", new { GMaintenanceWorkshopID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceWorkshopModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Includes inactive workshops; use SelectAllActive when only rows with IsActive = 1
            // are wanted.
            return SqlHelper.Query<MaintenanceWorkshopModel>("SELECT * FROM MaintenanceWorkshop WHERE GCompanyID = @GCompanyID ORDER BY WorkshopCode", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceWorkshopModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceWorkshop", "GMaintenanceWorkshopID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceWorkshopID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceWorkshop WHERE GMaintenanceWorkshopID = @GMaintenanceWorkshopID", new { GMaintenanceWorkshopID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceWorkshopModel> SelectAllActive(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // IsActive = 1 keeps only active workshops, in the same WorkshopCode order as
            // SelectAll.
            return SqlHelper.Query<MaintenanceWorkshopModel>("SELECT * FROM MaintenanceWorkshop WHERE GCompanyID = @GCompanyID AND IsActive = 1 ORDER BY WorkshopCode", new { GCompanyID }, sqlcon, sqlTran);
        }
    }
}

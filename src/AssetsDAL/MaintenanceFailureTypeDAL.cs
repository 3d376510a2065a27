/*
 * Maintains the company's list of failure types, ordered by DisplayOrder. SelectAll returns every
 * type and SelectAllActive only those with IsActive = 1, so a type that is switched off can still
 * be read by ID and appears in the full list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceFailureTypeDAL
    {
        /// <summary>
        /// Assigns a new Guid only to a model whose key is Empty, and returns the key stored in the
        /// model.
        /// </summary>
        public static Guid Insert(MaintenanceFailureTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceFailureTypeID == Guid.Empty)
                model.GMaintenanceFailureTypeID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceFailureType", model, sqlcon, sqlTran);
            return model.GMaintenanceFailureTypeID;
        }

        public static MaintenanceFailureTypeModel Select(Guid GMaintenanceFailureTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Selects by key only, so an inactive type is still found.
            return SqlHelper.First<MaintenanceFailureTypeModel>("SELECT * FROM MaintenanceFailureType WHERE GMaintenanceFailureTypeID = @GMaintenanceFailureTypeID", new { GMaintenanceFailureTypeID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceFailureTypeModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Includes inactive types; rows with equal DisplayOrder have no fixed order between
            // them.
            return SqlHelper.Query<MaintenanceFailureTypeModel>("SELECT * FROM MaintenanceFailureType WHERE GCompanyID = @GCompanyID ORDER BY DisplayOrder", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceFailureTypeModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceFailureType", "GMaintenanceFailureTypeID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceFailureTypeID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceFailureType WHERE GMaintenanceFailureTypeID = @GMaintenanceFailureTypeID", new { GMaintenanceFailureTypeID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceFailureTypeModel> SelectAllActive(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Same order as SelectAll, but drops rows whose IsActive is not 1.
            return SqlHelper.Query<MaintenanceFailureTypeModel>("SELECT * FROM MaintenanceFailureType WHERE GCompanyID = @GCompanyID AND IsActive = 1 ORDER BY DisplayOrder", new { GCompanyID }, sqlcon, sqlTran);
        }
    }
}

/*
 * Reads and writes the rows that tie an asset (GChattelsID) to a machine (GMachineID), and lists
 * the machine master so a machine can be picked for a link. Every method passes its SQL or model
 * to SqlHelper along with the optional connection and transaction. A caller that passes the same
 * pair to several calls runs them in one transaction. Insert fills in the key when it is missing,
 * and Update and Delete find the row by that key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class MaintenanceAssetMachineLinkDAL
    {
        /// <summary>
        /// A new Guid is made only when the caller left the key Empty, so a caller can set the ID
        /// beforehand and use it elsewhere. The ID is written back into the model and also
        /// returned.
        /// </summary>
        public static Guid Insert(MaintenanceAssetMachineLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model.GMaintenanceAssetMachineLinkID == Guid.Empty)
                model.GMaintenanceAssetMachineLinkID = Guid.NewGuid();
            SqlHelper.Insert("MaintenanceAssetMachineLink", model, sqlcon, sqlTran);
            return model.GMaintenanceAssetMachineLinkID;
        }

        /// <summary>
        /// Filters by the key alone; the company is not part of the condition.
        /// </summary>
        public static MaintenanceAssetMachineLinkModel Select(Guid GMaintenanceAssetMachineLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.First<MaintenanceAssetMachineLinkModel>("SELECT * FROM MaintenanceAssetMachineLink WHERE GMaintenanceAssetMachineLinkID = @GMaintenanceAssetMachineLinkID", new { GMaintenanceAssetMachineLinkID }, sqlcon, sqlTran);
        }

        public static List<MaintenanceAssetMachineLinkModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return SqlHelper.Query<MaintenanceAssetMachineLinkModel>("SELECT * FROM MaintenanceAssetMachineLink WHERE GCompanyID = @GCompanyID", new { GCompanyID }, sqlcon, sqlTran);
        }

        public static void Update(MaintenanceAssetMachineLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Update("MaintenanceAssetMachineLink", "GMaintenanceAssetMachineLinkID", model, sqlcon, sqlTran);
        }

        public static void Delete(Guid GMaintenanceAssetMachineLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            SqlHelper.Execute("DELETE FROM MaintenanceAssetMachineLink WHERE GMaintenanceAssetMachineLinkID = @GMaintenanceAssetMachineLinkID", new { GMaintenanceAssetMachineLinkID }, sqlcon, sqlTran);
        }

        /// <summary>The asset's link, the active one first.</summary>
        public static MaintenanceAssetMachineLinkModel SelectByChattels(Guid GCompanyID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Among rows with the same IsActive value, the query fixes no order.
            return SqlHelper.First<MaintenanceAssetMachineLinkModel>("SELECT * FROM MaintenanceAssetMachineLink WHERE GCompanyID = @GCompanyID AND GChattelsID = @GChattelsID ORDER BY IsActive DESC", new { GCompanyID, GChattelsID }, sqlcon, sqlTran);
        }

        public static MaintenanceAssetMachineLinkModel SelectByMachine(Guid GCompanyID, Guid GMachineID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // There is no ORDER BY, so if a machine has more than one link, the query does not fix
            // which row comes back.
            return SqlHelper.First<MaintenanceAssetMachineLinkModel>("SELECT * FROM MaintenanceAssetMachineLink WHERE GCompanyID = @GCompanyID AND GMachineID = @GMachineID", new { GCompanyID, GMachineID }, sqlcon, sqlTran);
        }

        /// <summary>The machines of the machine master (GMachineID, MachineCode, MachineName), for linking.</summary>
        public static List<MaintenanceAssetMachineLinkModel> SelectMachines(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Reads the Machine table without a company filter and fills only three columns into
            // the link model; the other properties get nothing from this query.
            return SqlHelper.Query<MaintenanceAssetMachineLinkModel>("SELECT GMachineID, MachineCode, MachineName FROM Machine ORDER BY MachineCode", null, sqlcon, sqlTran);
        }
    }
}

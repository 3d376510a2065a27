/*
 * Manages per-company links between a chattels asset and a machine. Insert and Update run
 * MaintenanceBusinessRules.Validate, then compare the model with every link of the same company,
 * then write. The optional SqlConnection and SqlTransaction are passed to every DAL call, so a
 * caller that supplies them runs the uniqueness check and the write on the same connection and
 * transaction. Lookups by company, chattels or machine first pass their IDs through
 * MaintenanceBusinessRules.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class MaintenanceAssetMachineLinkBLL
    {
        /// <summary>
        /// The checks run in order before the insert, so a rejected model writes nothing; the new
        /// ID comes from the DAL.
        /// </summary>
        public Guid Insert(MaintenanceAssetMachineLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.Validate(model);
            ValidateUniqueMapping(model, sqlcon, sqlTran);
            return MaintenanceAssetMachineLinkDAL.Insert(model, sqlcon, sqlTran);
        }

        public MaintenanceAssetMachineLinkModel Select(MaintenanceAssetMachineLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (model == null)
                return null;

            return MaintenanceAssetMachineLinkDAL.Select(model.GMaintenanceAssetMachineLinkID, sqlcon, sqlTran);
        }

        /// <summary>
        /// An empty ID returns null without querying.
        /// </summary>
        public MaintenanceAssetMachineLinkModel Select(Guid GMaintenanceAssetMachineLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            if (GMaintenanceAssetMachineLinkID == Guid.Empty)
                return null;

            return MaintenanceAssetMachineLinkDAL.Select(GMaintenanceAssetMachineLinkID, sqlcon, sqlTran);
        }

        public List<MaintenanceAssetMachineLinkModel> SelectAll(Guid GCompanyID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceAssetMachineLinkDAL.SelectAll(GCompanyID, sqlcon, sqlTran);
        }

        public void Update(MaintenanceAssetMachineLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Update also passes the link's own ID to RequireGuid, because ValidateUniqueMapping
            // uses that ID to skip the row being updated.
            MaintenanceBusinessRules.Validate(model);
            MaintenanceBusinessRules.RequireGuid(model.GMaintenanceAssetMachineLinkID, "GMaintenanceAssetMachineLinkID");
            ValidateUniqueMapping(model, sqlcon, sqlTran);
            MaintenanceAssetMachineLinkDAL.Update(model, sqlcon, sqlTran);
        }

        public void Delete(MaintenanceAssetMachineLinkModel model, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // A null model is a silent no-op, while the Guid overload below passes its ID to
            // RequireGuid first.
            if (model == null)
                return;

            Delete(model.GMaintenanceAssetMachineLinkID, sqlcon, sqlTran);
        }

        public void Delete(Guid GMaintenanceAssetMachineLinkID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireGuid(GMaintenanceAssetMachineLinkID, "GMaintenanceAssetMachineLinkID");
            MaintenanceAssetMachineLinkDAL.Delete(GMaintenanceAssetMachineLinkID, sqlcon, sqlTran);
        }

        public MaintenanceAssetMachineLinkModel SelectByChattels(Guid GCompanyID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GChattelsID, "GChattelsID");
            return MaintenanceAssetMachineLinkDAL.SelectByChattels(GCompanyID, GChattelsID, sqlcon, sqlTran);
        }

        public MaintenanceAssetMachineLinkModel SelectByMachine(Guid GCompanyID, Guid GMachineID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMachineID, "GMachineID");
            return MaintenanceAssetMachineLinkDAL.SelectByMachine(GCompanyID, GMachineID, sqlcon, sqlTran);
        }

        public List<MaintenanceAssetMachineLinkModel> SelectMachines(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            return MaintenanceAssetMachineLinkDAL.SelectMachines(sqlcon, sqlTran);
        }

        /// <summary>
        /// A machine may appear in only one link, whether active or not. An asset may be in only
        /// one active link. For example, if an active link pairs asset C1 with machine M1, a new
        /// active link of C1 with M2 throws the second error, an inactive one is allowed, and any
        /// link naming M1 throws the first.
        /// </summary>
        private void ValidateUniqueMapping(MaintenanceAssetMachineLinkModel model, SqlConnection sqlcon, SqlTransaction sqlTran)
        {
            // Loads every link of the model's company, so the check costs one query plus a pass
            // over all of them.
            List<MaintenanceAssetMachineLinkModel> list = MaintenanceAssetMachineLinkDAL.SelectAll(model.GCompanyID, sqlcon, sqlTran);
            foreach (MaintenanceAssetMachineLinkModel item in list)
            {
                // The skip by ID lets an Update keep its own machine and asset without clashing
                // with itself.
                if (item.GMaintenanceAssetMachineLinkID == model.GMaintenanceAssetMachineLinkID)
                    continue;

                if (item.GMachineID == model.GMachineID)
                    throw new InvalidOperationException("این ماشین قبلاً به یک دارایی ثابت مرتبط شده است.");

                if (model.IsActive && item.IsActive && item.GChattelsID == model.GChattelsID)
                    throw new InvalidOperationException("این دارایی ثابت در حال حاضر به یک ماشین دیگر مرتبط است.");
            }
        }
    }
}

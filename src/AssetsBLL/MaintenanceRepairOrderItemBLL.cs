/*
 * Handles the line items of a repair order by forwarding to the static
 * MaintenanceRepairOrderItemDAL. Insert and Update run MaintenanceBusinessRules.Validate first.
 * Update, Delete, SelectAll and SelectSerialsForKala also check their ids. The lookup queries by
 * order, status, Chattels id, serial id or serial number pass their arguments straight through
 * with no checks. SelectSerialsForKala differs from the rest: it takes no company id and returns
 * serial lookup models rather than order items. Optional connection c and transaction t go to the
 * DAL unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
namespace DORSANEX.AssetsBLL
{
    [DataObject(true)]
    public class MaintenanceRepairOrderItemBLL
    {
        /// <summary>
        /// Validate must return without throwing before the DAL insert; its Guid is returned as is.
        /// </summary>
        public Guid Insert(MaintenanceRepairOrderItemModel m, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { MaintenanceBusinessRules.Validate(m); return MaintenanceRepairOrderItemDAL.Insert(m, c, t); }

        /// <summary>
        /// An empty id returns null at once; otherwise the DAL does the lookup.
        /// </summary>
        public MaintenanceRepairOrderItemModel Select(Guid id, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { return id == Guid.Empty ? null : MaintenanceRepairOrderItemDAL.Select(id, c, t); }

        public List<MaintenanceRepairOrderItemModel> SelectAll(Guid company, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { MaintenanceBusinessRules.RequireCompany(company); return MaintenanceRepairOrderItemDAL.SelectAll(company, c, t); }

        /// <summary>
        /// The company and order ids are forwarded without the RequireCompany or RequireGuid checks
        /// that SelectAll applies.
        /// </summary>
        public List<MaintenanceRepairOrderItemModel> SelectByRepairOrder(Guid company, Guid order, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { return MaintenanceRepairOrderItemDAL.SelectByRepairOrder(company, order, c, t); }
        /// <summary>
        /// status is an int forwarded with no range check, so which values match is decided by the
        /// DAL query.
        /// </summary>
        public List<MaintenanceRepairOrderItemModel> SelectByCurrentStatus(
    Guid company,
    int status,
    System.Data.SqlClient.SqlConnection c = null,
    System.Data.SqlClient.SqlTransaction t = null)
        {
            return MaintenanceRepairOrderItemDAL.SelectByCurrentStatus(company, status, c, t);
        }
        /// <summary>
        /// Forwards company and the Chattels id unchecked.
        /// </summary>
        public List<MaintenanceRepairOrderItemModel> SelectByChattels(Guid company, Guid ch, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { return MaintenanceRepairOrderItemDAL.SelectByChattels(company, ch, c, t); }

        public List<MaintenanceRepairOrderItemModel> SelectBySerial(Guid company, Guid serial, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { return MaintenanceRepairOrderItemDAL.SelectBySerial(company, serial, c, t); }

        /// <summary>
        /// The serial number string goes to the DAL as given, null or empty included; matching is
        /// left to the DAL.
        /// </summary>
        public List<MaintenanceRepairOrderItemModel> SelectBySerialNo(Guid company, string no, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { return MaintenanceRepairOrderItemDAL.SelectBySerialNo(company, no, c, t); }
        /// <summary>
        /// The only query here without a company argument: just the Kala id is checked before the
        /// DAL call.
        /// </summary>
        public List<MaintenanceSerialLookupModel> SelectSerialsForKala(Guid gKalaID, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null) { MaintenanceBusinessRules.RequireGuid(gKalaID, "GKalaID"); return MaintenanceRepairOrderItemDAL.SelectSerialsForKala(gKalaID, c, t); }
        /// <summary>
        /// Order of checks is Validate, then a non-empty item id, then the DAL update.
        /// </summary>
        public void Update(MaintenanceRepairOrderItemModel m, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        {
            MaintenanceBusinessRules.Validate(m);
            MaintenanceBusinessRules.RequireGuid(m.GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");
            MaintenanceRepairOrderItemDAL.Update(m, c, t);
        }
        /// <summary>
        /// The item id must be non-empty before the DAL delete runs.
        /// </summary>
        public void Delete(Guid id, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        {
            MaintenanceBusinessRules.RequireGuid(id, "GMaintenanceRepairOrderItemID");
            MaintenanceRepairOrderItemDAL.Delete(id, c, t);
        }
    }
}

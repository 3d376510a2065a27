/*
 * Handles repair order headers. It guards calls, then forwards them to the static
 * MaintenanceRepairOrderDAL along with the optional connection c and transaction t. It has only
 * Guid-based Select and Delete overloads. It also exposes numbering helpers: GetNextRepairOrderNo
 * returns a candidate order number for a company, year and prefix, and ExistsRepairOrderNo tells
 * whether a number is already used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
namespace DORSANEX.AssetsBLL
{
    [DataObject(true)]
    public class MaintenanceRepairOrderBLL
    {
        /// <summary>
        /// The DAL insert runs only if Validate returns without throwing; the DAL's Guid is
        /// returned.
        /// </summary>
        public Guid Insert(MaintenanceRepairOrderModel m, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { MaintenanceBusinessRules.Validate(m); return MaintenanceRepairOrderDAL.Insert(m, c, t); }

        /// <summary>
        /// Guid.Empty returns null without a database call; any other id is looked up by the DAL.
        /// </summary>
        public MaintenanceRepairOrderModel Select(Guid id, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { return id == Guid.Empty ? null : MaintenanceRepairOrderDAL.Select(id, c, t); }

        public List<MaintenanceRepairOrderModel> SelectAll(Guid company, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { MaintenanceBusinessRules.RequireCompany(company); return MaintenanceRepairOrderDAL.SelectAll(company, c, t); }

        /// <summary>
        /// Validate runs before the id check, so a model failing both is reported by Validate.
        /// </summary>
        public void Update(MaintenanceRepairOrderModel m, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        {
            MaintenanceBusinessRules.Validate(m);
            MaintenanceBusinessRules.RequireGuid(m.GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");
            MaintenanceRepairOrderDAL.Update(m, c, t);
        }
        /// <summary>
        /// The id must be non-empty; the DAL delete runs only after RequireGuid returns.
        /// </summary>
        public void Delete(Guid id, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        {
            MaintenanceBusinessRules.RequireGuid(id, "GMaintenanceRepairOrderID");
            MaintenanceRepairOrderDAL.Delete(id, c, t);
        }

        /// <summary>
        /// The company must be non-empty and year must be positive. Example: year 0 or -5 throws
        /// ArgumentOutOfRangeException("year"), while any value from 1 up goes on. The prefix is
        /// passed as given, including null, and the DAL builds the number.
        /// </summary>
        public string GetNextRepairOrderNo(Guid company, int year, string prefix, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        {
            MaintenanceBusinessRules.RequireCompany(company);
            if (year <= 0) throw new ArgumentOutOfRangeException("year");
            return MaintenanceRepairOrderDAL.GetNextRepairOrderNo(company, year, prefix, c, t);
        }

        /// <summary>
        /// No checks happen here. excludeID is passed so the DAL can leave one order out of the
        /// duplicate test, for example the order being edited.
        /// </summary>
        public bool ExistsRepairOrderNo(Guid company, int year, string no, Guid excludeID, System.Data.SqlClient.SqlConnection c = null, System.Data.SqlClient.SqlTransaction t = null)
        { return MaintenanceRepairOrderDAL.ExistsRepairOrderNo(company, year, no, excludeID, c, t); }
    }
}

/*
 * The header of a document that takes assets out of the organ: its number and letter number,
 * dates, GcbID and GstID, status, sale flag, financial year and GSanadID. It holds two account
 * sets, one plain and one with the CB suffix, each an account id and three tafzil ids. Its lines
 * travel in lstAssetsExitFromOrgans, which stays null until it is set.
 */
using System;
using System.Collections.Generic;
using DORSANEX.CommonLibrary;

namespace DORSANEX.AssetsModel
{
    public class AssetsExitFromOrganModel
    {
        public Guid GAssetsExitFromOrganID { get; set; }
        public string AssetsExitFromOrganNo { get; set; }
        public string AssetsExitFromOrganLetterNo { get; set; }
        public DateTime DateRegister { get; set; }
        public DateTime DateLetter { get; set; }
        public Guid GcbID { get; set; }
        public Guid GstID { get; set; }
        /// <summary>
        /// MaintenanceWorkshopReceiveDAL.CloseAssetReturn writes 2 to this column when the asset
        /// comes back from a workshop.
        /// </summary>
        public int ExitStatusCode { get; set; }
        public Guid GExitOfOrganizationID { get; set; }
        public bool ForSale { get; set; }
        public Guid GAccID { get; set; }
        public Guid GTafzilId { get; set; }
        public Guid GTafzil5Id { get; set; }
        public Guid GTafzil6Id { get; set; }
        public Guid GAccIDCB { get; set; }
        public Guid GTafzilIdCB { get; set; }
        public Guid GTafzil5IdCB { get; set; }
        public Guid GTafzil6IdCB { get; set; }
        public Guid GSanadID { get; set; }
        public int FinancialYear { get; set; }
        public string ExitOfOrganization { get; set; }
        public List<AssetsExitFromOrganDetailModel> lstAssetsExitFromOrgans { get; set; }
        /// <summary>
        /// Computed from DateRegister by AHelper.ToShamsi on every read; there is no such value for
        /// DateLetter.
        /// </summary>
        public string ShamsiDateRegister => AHelper.ToShamsi(DateRegister);
    }
}

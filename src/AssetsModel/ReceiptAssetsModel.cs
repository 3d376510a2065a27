/*
 * An assets receipt header with number, date and description, inventory, creator, company,
 * GSanadID, GMoinId, customer, two tafzil ids and financial year. It holds a master TakmilDetail
 * and lists of items and other costs, and both lists are null until assigned.
 */
using System;
using System.Collections.Generic;

namespace DORSANEX.AssetsModel
{
    public class ReceiptAssetsModel
    {
        public Guid GReceiptAssetsID { get; set; }
        public string ReceiptAssetsNo { get; set; }
        public string ReceiptAssetsDate { get; set; }
        public string ReceiptAssetsDesc { get; set; }
        public Guid GInvID { get; set; }
        public Guid GCreatedBy { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GSanadID { get; set; }
        public Guid GMoinId { get; set; }
        public Guid GCustID { get; set; }
        public Guid GTafzil5Id { get; set; }
        public Guid GTafzil6Id { get; set; }
        public int FinancialYear { get; set; }
        public TakmilDetailModel MasterTakmilDetail { get; set; }
        public List<ReceiptAssetsItemModel> lstReceiptAssetsItem { get; set; }
        public List<OtherCostAssetsModel> lstOtherCostAssets { get; set; }
    }
}

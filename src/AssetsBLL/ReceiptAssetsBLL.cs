/*
 * Saves asset receipts and every record that depends on them, each inside one SqlTransaction.
 * Insert, Update and Delete follow the same pattern: get a connection from the connection manager,
 * begin a transaction, and pass both into every DAL call. They then commit and close, or roll
 * back, close and rethrow. On the way they write the receipt header, its master takmil detail, the
 * items with their own takmil details, the other-cost rows and one ChattelsInfo record per unit.
 * They also write the accounting voucher (sanad), which SaveSanad deletes and rebuilds from the
 * coding tables. The new ids are written back into the caller's model as rows are inserted, so
 * later steps can read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using System.Data.SqlClient;
using System.Transactions;
using JalnovoAccData;
using JalnovoAccModel;
using DORSANEX.CommonLibrary;
using BuyAndSale.Entity;
using BuyAndSale.Data;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// DataObject(true) from System.ComponentModel marks the class as a data object that
    /// design-time data-source tools can list.
    /// </summary>
    [DataObject(true)]
    public class ReceiptAssetsBLL
    {
        /// <summary>
        /// Returns the GReceiptAssetsID produced by the header insert. The header is inserted first
        /// because every child row takes its id. If any step throws, all writes under nTran roll
        /// back and the exception propagates, so the return value only reaches the caller after a
        /// commit. The passed model is mutated: the header, items and costs carry their new ids
        /// afterwards.
        /// </summary>
        public Guid Insert(ReceiptAssetsModel ReceiptAssets, string DatabaseName = "")
        {
            Guid retVal;
            // new Guid() equals Guid.Empty; the value is replaced by the id from the header insert
            // below.
            retVal = new Guid();

            SqlConnection nCon = DorsanexConnectionManager.GetConnection(DatabaseName);
            // Every DAL call below takes nCon and nTran, which ties all the writes of one receipt
            // to this single transaction.
            SqlTransaction nTran = nCon.BeginTransaction();

            try
            {
                retVal = ReceiptAssetsDAL.Insert(ReceiptAssets, nCon, nTran, DatabaseName);
                // The id is stored on the model because CreateChattelsInfo and SaveSanad read
                // GReceiptAssetsID from it instead of from retVal.
                ReceiptAssets.GReceiptAssetsID = retVal;

                // The master takmil detail is linked to the receipt through GOperID, the same key
                // that Update and Delete use to remove it.
                ReceiptAssets.MasterTakmilDetail.GOperID = retVal;
                TakmilDetailDAL.Insert(ReceiptAssets.MasterTakmilDetail, nCon, nTran, DatabaseName);

                foreach (ReceiptAssetsItemModel item in ReceiptAssets.lstReceiptAssetsItem)
                {
                    item.GReceiptAssetsID = retVal;
                    // An item with no inventory of its own falls back to the header's GInvID.
                    if (item.GInvId == Guid.Empty)
                        item.GInvId = ReceiptAssets.GInvID;
                    // The item must be inserted before its takmil detail, because the detail's
                    // GOperID is the item id that this insert returns.
                    item.GReceiptAssetsItemID = ReceiptAssetsItemDAL.Insert(item, nCon, nTran, DatabaseName);
                    item.TakmilDetail.GOperID = item.GReceiptAssetsItemID;
                    TakmilDetailDAL.Insert(item.TakmilDetail, nCon, nTran, DatabaseName);
                }

                foreach (OtherCostAssetsModel item in ReceiptAssets.lstOtherCostAssets)
                {
                    // Other-cost rows inherit the header's company and are linked to the new
                    // receipt id.
                    item.GCompanyID = ReceiptAssets.GCompanyID;
                    item.GRecieptAssetsId = retVal;
                    OtherCostAssetsDAL.Insert(item, nCon, nTran, DatabaseName);
                }

                // Generates one ChattelsInfo record per unit of each item, numbered on from the
                // last existing record.
                CreateChattelsInfo(ReceiptAssets, nCon, nTran, DatabaseName);
                // SaveStatus 1 builds the voucher. On insert the creator GCreatedBy is recorded as
                // the voucher user, while Update and Delete pass GuCode.
                SaveSanad(ReceiptAssets, 1, ReceiptAssets.GCreatedBy, nCon, nTran, DatabaseName);

                nTran.Commit();
                // nTran is cleared after Commit, so CloseConnection receives a null transaction on
                // the success path. The catch path does the same after Rollback.
                nTran = null;
                DorsanexConnectionManager.CloseConnection(nCon, nTran);
            }
            catch
            {
                // Rollback undoes every DAL write made under nTran in this call. The bare throw
                // then rethrows the original exception with its stack trace.
                nTran.Rollback();
                nTran = null;
                DorsanexConnectionManager.CloseConnection(nCon, nTran);
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Reloads a receipt by the GReceiptAssetsID of the passed model, then attaches its items
        /// and other costs. It returns the model produced by the DAL, not the passed instance, and
        /// returns null when the argument is null. It passes no connection or transaction, so these
        /// three reads are not grouped here. The takmil details are not loaded.
        /// </summary>
        public ReceiptAssetsModel Select(ReceiptAssetsModel ReceiptAssets, string DatabaseName = "")
        {
            /* At first we should make sure that the ReceiptAssets model is Valid */
            if (ReceiptAssets != null)
            {
                ReceiptAssets = ReceiptAssetsDAL.Select(ReceiptAssets.GReceiptAssetsID, null, null, DatabaseName);
                ReceiptAssets.lstReceiptAssetsItem = ReceiptAssetsItemDAL.SelectByGReceiptAssetsID(ReceiptAssets.GReceiptAssetsID, null, null, DatabaseName);
                ReceiptAssets.lstOtherCostAssets = OtherCostAssetsDAL.SelectByGRecieptAssetsId_OtherCostTypeCode(ReceiptAssets.GReceiptAssetsID, null, null, DatabaseName);
            }

            return ReceiptAssets;
        }

        /// <summary>
        /// Rewrites a stored receipt in one transaction, replacing its children by
        /// delete-then-reinsert. GuCode is passed to SaveSanad as the user who updated the voucher.
        /// When AssetDelete is false, the existing ChattelsInfo records are kept unchanged even if
        /// item quantities or prices changed.
        /// </summary>
        public void Update(ReceiptAssetsModel ReceiptAssets, Guid GuCode, bool AssetDelete, string DatabaseName = "")
        {
            {
                SqlConnection nCon = DorsanexConnectionManager.GetConnection(DatabaseName);
                SqlTransaction nTran = nCon.BeginTransaction();

                try
                {
                    ReceiptAssetsDAL.Update(ReceiptAssets, nCon, nTran, DatabaseName);
                    // The old master takmil detail, keyed by the receipt id, is removed first so
                    // that the insert below does not add a second one.
                    TakmilDetailDAL.Delete(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                    ReceiptAssets.MasterTakmilDetail.GOperID = ReceiptAssets.GReceiptAssetsID;
                    TakmilDetailDAL.Insert(ReceiptAssets.MasterTakmilDetail, nCon, nTran, DatabaseName);
                    // All item rows of the receipt are deleted and each item is re-inserted, so
                    // every item gets a new GReceiptAssetsItemID on each update.
                    ReceiptAssetsItemDAL.DeleteByGReceiptAssetsID(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                    foreach (ReceiptAssetsItemModel item in ReceiptAssets.lstReceiptAssetsItem)
                    {
                        TakmilDetailDAL.Delete(item.GReceiptAssetsItemID, nCon, nTran, DatabaseName);
                        item.GReceiptAssetsID = ReceiptAssets.GReceiptAssetsID;
                        if (item.GInvId == Guid.Empty)
                            item.GInvId = ReceiptAssets.GInvID;
                        item.GReceiptAssetsItemID = ReceiptAssetsItemDAL.Insert(item, nCon, nTran, DatabaseName);
                        item.TakmilDetail.GOperID = item.GReceiptAssetsItemID;
                        TakmilDetailDAL.Insert(item.TakmilDetail, nCon, nTran, DatabaseName);
                    }

                    if (AssetDelete)
                    {
                        // The receipt's assets are deleted and regenerated, continuing from the
                        // last ChattelsInfo numbers. The regenerated records therefore get new
                        // ChattelsNo and PlaqueNo values rather than their previous ones.
                        ChattelsInfoDAL.DeleteByGReceiptAssetsID(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                        CreateChattelsInfo(ReceiptAssets, nCon, nTran, DatabaseName);
                    }

                    // Other costs are replaced the same way: delete all rows for the receipt, then
                    // insert the model's list again with the header's company and id.
                    OtherCostAssetsDAL.DeleteByGRecieptAssetsId(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                    foreach (OtherCostAssetsModel item in ReceiptAssets.lstOtherCostAssets)
                    {
                        item.GCompanyID = ReceiptAssets.GCompanyID;

                        item.GRecieptAssetsId = ReceiptAssets.GReceiptAssetsID;
                        OtherCostAssetsDAL.Insert(item, nCon, nTran, DatabaseName);
                    }
                    // The voucher is rebuilt last, so it reflects the item and cost lists just
                    // saved.
                    SaveSanad(ReceiptAssets, 1, GuCode, nCon, nTran, DatabaseName);
                    nTran.Commit();
                    nTran = null;
                    DorsanexConnectionManager.CloseConnection(nCon, nTran);
                }
                catch
                {
                    nTran.Rollback();
                    nTran = null;
                    DorsanexConnectionManager.CloseConnection(nCon, nTran);
                    throw;
                }
            }
        }

        /// <summary>
        /// Removes a receipt in one transaction: the voucher first, then the takmil details,
        /// optionally the assets, then the items, other costs and payment rows, and the header
        /// last. Item takmil details are deleted using the ids in the passed item list. The model
        /// must therefore carry the stored item ids, as Select returns them, or those details
        /// remain.
        /// </summary>
        public void Delete(ReceiptAssetsModel ReceiptAssets, Guid GuCode, bool AssetDelete, string DatabaseName = "")
        {
            SqlConnection nCon = DorsanexConnectionManager.GetConnection(DatabaseName);
            SqlTransaction nTran = nCon.BeginTransaction();
            try
            {
                // SaveStatus 2 deletes the voucher lines and the voucher and clears GSanadID on
                // the header before the header itself is deleted.
                SaveSanad(ReceiptAssets, 2, GuCode, nCon, nTran, DatabaseName);
                TakmilDetailDAL.Delete(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                foreach (ReceiptAssetsItemModel item in ReceiptAssets.lstReceiptAssetsItem)
                {
                    TakmilDetailDAL.Delete(item.GReceiptAssetsItemID, nCon, nTran, DatabaseName);
                }
                // When AssetDelete is false, the ChattelsInfo records created from this receipt
                // are left in place after the receipt is gone.
                if (AssetDelete)
                    ChattelsInfoDAL.DeleteByGReceiptAssetsID(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                ReceiptAssetsItemDAL.DeleteByGReceiptAssetsID(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                OtherCostAssetsDAL.DeleteByGRecieptAssetsId(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                ReceiptNahvePardakhtDAL.Delete(ReceiptAssets.GReceiptAssetsID, nCon, nTran, DatabaseName);
                // The header is deleted last, after every row that refers to its id.
                ReceiptAssetsDAL.Delete(ReceiptAssets.GReceiptAssetsID, GuCode, nCon, nTran, DatabaseName);
                nTran.Commit();
                nTran = null;
                DorsanexConnectionManager.CloseConnection(nCon, nTran);
            }
            catch
            {
                nTran.Rollback();
                nTran = null;
                DorsanexConnectionManager.CloseConnection(nCon, nTran);
                throw;
            }
        }


        /// <summary>
        /// Creates one ChattelsInfo record per unit. It starts from the last record returned by
        /// SelectLast and increments its ChattelsNo and PlaqueNo in memory, so the counters carry
        /// across items. Example: last ChattelsNo "000041" and two items with Quantityv1 2 and 1
        /// produce "000042", "000043" and "000044". A number that long.Parse cannot read throws and
        /// rolls back the caller's transaction.
        /// </summary>
        private void CreateChattelsInfo(
            ReceiptAssetsModel ReceiptAssets, SqlConnection SqlCon, SqlTransaction SqlTran, string DatabaseName)
        {
            ChattelsInfoModel data = ChattelsInfoDAL.SelectLast(SqlCon, SqlTran, DatabaseName);
            foreach (ReceiptAssetsItemModel item in ReceiptAssets.lstReceiptAssetsItem)
            {
                // A Quantityv1 of zero or less runs no iterations, so such an item creates no
                // records and its division below is never evaluated.
                for (int i = 0; i < item.Quantityv1; i++)
                {
                    // PadLeft(6, '0') keeps at least six digits and never truncates: 41 + 1 gives
                    // "000042", while 999999 + 1 gives "1000000".
                    data.ChattelsNo = (long.Parse(data.ChattelsNo) + 1).ToString().PadLeft(6, '0');
                    data.PlaqueNo = (long.Parse(data.PlaqueNo) + 1).ToString().PadLeft(6, '0'); ;

                    ChattelsInfoModel newItem = new ChattelsInfoModel();

                    newItem.ChattelsNo = data.ChattelsNo;
                    newItem.ChattelsName = item.KalaName;
                    newItem.PlaqueNo = data.PlaqueNo;
                    newItem.GReceiptAssetsID = ReceiptAssets.GReceiptAssetsID;
                    newItem.DemolTypeCode = 1;
                    newItem.GDivisionID = Guid.Empty;
                    newItem.TransferableCode = 1;
                    newItem.GCreatTypeID = Guid.Empty;
                    newItem.Bime = 0;
                    newItem.Description = item.Descript;
                    newItem.GarantyDate = "";
                    newItem.BarCode = "";
                    newItem.DemolTypeYear = 0;
                    // Unit price is the item total split evenly over its units: TotalPrice 3000
                    // with Quantityv1 3 gives 1000. The same value is used for BuyPrice, MaxPrice
                    // and PayPrice.
                    newItem.BuyPrice = (item.TotalPrice / item.Quantityv1);
                    newItem.FixDemolPrice = 0;
                    newItem.MaxPrice = (item.TotalPrice / item.Quantityv1);
                    newItem.GKalaID = Guid.Empty;
                    newItem.KalaName = item.KalaName;
                    newItem.BuyDate = ReceiptAssets.ReceiptAssetsDate;
                    newItem.FixDemolYear = "";
                    newItem.PayPrice = (item.TotalPrice / item.Quantityv1);
                    newItem.ChattelsBuyDate = ReceiptAssets.ReceiptAssetsDate;
                    newItem.ChattelsSaleDate = "";
                    newItem.ProjectName = "";
                    newItem.GProjectId = Guid.Empty;
                    newItem.GcbID = Guid.Empty;
                    newItem.GstID = Guid.Empty;
                    newItem.AssetsStatusCode = 3;
                    newItem.GChattelsKindID = item.GChattelsKindID;
                    newItem.GBranchID = item.GBranchID;
                    // These item values override the DemolTypeCode, DemolTypeYear and GDivisionID
                    // defaults assigned earlier in the block.
                    newItem.DemolTypeCode = item.DemolTypeCode;
                    newItem.DemolTypeYear = item.DemolTypeYear;
                    newItem.GDivisionID = item.GDivisionID;
                    ChattelsInfoDAL.Insert(newItem, SqlCon, SqlTran);
                }
            }
        }

        /// <summary>
        /// Rebuilds or removes the receipt's voucher inside the caller's transaction. SaveStatus 2
        /// removes it; any other value rebuilds it unless the items total zero or no coding rows
        /// exist. On rebuild, each item with a positive net amount gets a debit line on the asset
        /// account that matches its chattels kind. When VAT coding exists, a separate VAT debit
        /// line is added. Every other cost gets a credit line, and one balancing credit goes to the
        /// receipt's own account and customer. The resulting voucher id is stored on the header.
        /// </summary>
        private void SaveSanad(ReceiptAssetsModel ReceiptAssets, int SaveStatus, Guid GuCode, SqlConnection SqlCon, SqlTransaction SqlTran, string DatabaseName)
        {
            // The existing voucher lines are always deleted first, so both branches start from a
            // voucher with no lines, and a rebuild never keeps stale lines.
            JalnovoAccData.SanadradData.DeleteBySanadID(ReceiptAssets.GSanadID, SqlCon, SqlTran, DatabaseName);

            List<AssetCodingSanadModel> lstData = AssetCodingSanadDAL.SelectByData(1, 1, SqlCon, SqlTran, DatabaseName);
            // lstMaliyat supplies the accounts for VAT lines. lstArzeshAfzoodeh is only counted
            // when setting HasVat and is never used to build a line.
            List<AssetCodingSanadModel> lstMaliyat = AssetCodingSanadDAL.SelectByData(9, 1, SqlCon, SqlTran, DatabaseName);
            List<AssetCodingSanadModel> lstArzeshAfzoodeh = AssetCodingSanadDAL.SelectByData(10, 1, SqlCon, SqlTran, DatabaseName);
            decimal totalprice = 0;
            foreach (ReceiptAssetsItemModel item in ReceiptAssets.lstReceiptAssetsItem)
                totalprice += item.TotalPrice;
            // Example: a receipt whose item totals sum to 0 loses its voucher even on Insert.
            // GSanadID becomes Guid.Empty and is saved on the header.
            if (SaveStatus == 2 || totalprice == 0 || lstData.Count == 0)
            {
                JalnovoAccData.SanadData.Delete(ReceiptAssets.GSanadID, GuCode, SqlCon, SqlTran, DatabaseName);
                ReceiptAssets.GSanadID = Guid.Empty;
                ReceiptAssetsDAL.UpdateSanad(ReceiptAssets, SqlCon, SqlTran, DatabaseName);
            }
            else
            {
                // An existing voucher is reused and marked as last updated by GuCode. When none is
                // found, a new header is filled with creator, creation date, financial year and
                // the current time.
                SanadModel nSanad = JalnovoAccData.SanadData.Select(ReceiptAssets.GSanadID, SqlCon, SqlTran, DatabaseName);
                if (nSanad == null)
                {
                    nSanad = new SanadModel();
                    nSanad.CreatedBy = GuCode;
                    nSanad.CreatedDate = AHelper.ToShamsi(DateTime.Now);
                    nSanad.FinancialYear = ReceiptAssets.FinancialYear;
                    nSanad.LastUpdatedBy = Guid.Empty;
                    nSanad.LastUpdatedDate = "";
                    nSanad.OkBy = Guid.Empty;
                    nSanad.OkDate = "";
                    // SanadTime is written as hours and minutes padded to two digits, for example
                    // 9:05 becomes "09:05".
                    nSanad.SanadTime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0');
                }
                else
                {
                    nSanad.LastUpdatedBy = GuCode;
                    nSanad.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);
                    // Approval fields are cleared on every rebuild of an existing voucher.
                    nSanad.OkBy = Guid.Empty;
                    nSanad.OkDate = "";
                }
                nSanad.GOperID = ReceiptAssets.GReceiptAssetsID;
                nSanad.OperKind = 181;
                nSanad.SanadDate = ReceiptAssets.ReceiptAssetsDate;
                nSanad.SanadDesc = ReceiptAssets.ReceiptAssetsDesc;
                nSanad.SanadMosalsal = 1;
                nSanad.SanadNo = "";
                nSanad.SanadNote1 = "";
                nSanad.SanadNote2 = "";
                nSanad.SanadNote3 = "";
                // The line list starts empty and is filled in order: item debits and VAT debits
                // per item, then the other-cost credits, then the balancing credit.
                nSanad.lstSanadrad = new List<SanadradModel>();


                // Branches, chattels kinds and divisions are loaded once per call and searched
                // linearly to resolve sub-detail ids for each line.
                List<BranchesModel> lstBranches = BranchesDAL.SelectAll(SqlCon, SqlTran);
                List<ChattelsKindModel> lstChattelsKind = ChattelsKindDAL.SelectAll(SqlCon, SqlTran);
                List<AssetsDivisionModel> lstDivision = AssetsDivisionDAL.SelectAll(SqlCon, SqlTran);
                bool HasVat = false;
                // VAT is treated as present when either VAT coding list has at least one row. This
                // decides whether VATPrice is split out of the item total.
                if (lstMaliyat.Count + lstArzeshAfzoodeh.Count > 0)
                    HasVat = true;
                foreach (ReceiptAssetsItemModel item in ReceiptAssets.lstReceiptAssetsItem)
                {
                    // The asset debit is the net amount: TotalPrice without VAT coding, or
                    // TotalPrice minus VATPrice with it. Example: TotalPrice 1100 and VATPrice 100
                    // give a 1000 asset debit and a separate 100 VAT debit. An item whose net
                    // amount is zero or less gets no asset line.
                    if ((!HasVat && item.TotalPrice > 0) || (HasVat && (item.TotalPrice - item.VATPrice) > 0))
                    {
                        // Only the first coding row whose GKindId equals the item's
                        // GChattelsKindID is used (see the break after the Add). If no row
                        // matches, the item gets no asset debit line.
                        foreach (AssetCodingSanadModel data in lstData)
                        {
                            if (data.GKindId == item.GChattelsKindID)
                            {
                                SanadradModel mSanadrad = new SanadradModel();
                                mSanadrad.AccKind = 1;
                                mSanadrad.Credit = 0;
                                mSanadrad.Debit = HasVat ? item.TotalPrice - item.VATPrice : item.TotalPrice;
                                mSanadrad.Description = "بابت خرید اموال به شماره " + ReceiptAssets.ReceiptAssetsNo + " تاریخ " + ReceiptAssets.ReceiptAssetsDate + " گروه " + item.ChattelsKindName;
                                mSanadrad.GAccID = data.GAccId;
                                // Tafzil4Kind chooses where GSubDetailID comes from: 3 the item's
                                // branch, 4 its chattels kind, 5 its division, 6 and 7 the
                                // receipt's GCustID, and any other value the coding row's fixed
                                // TafzilID4. If a lookup finds no match, the field keeps the
                                // default of the new SanadradModel.
                                switch (data.Tafzil4Kind)
                                {
                                    case 3:
                                        foreach (BranchesModel mBranch in lstBranches)
                                        {
                                            if (mBranch.GBranchId == item.GBranchID)
                                            {
                                                mSanadrad.GSubDetailID = mBranch.GSubDetailID;
                                                break;
                                            }
                                        }
                                        break;
                                    case 4:
                                        foreach (ChattelsKindModel mChattelsKind in lstChattelsKind)
                                        {
                                            if (mChattelsKind.GChattelsKindID == item.GChattelsKindID)
                                            {
                                                mSanadrad.GSubDetailID = mChattelsKind.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 5:
                                        foreach (AssetsDivisionModel mDivision in lstDivision)
                                        {
                                            if (mDivision.GAssetsDivisionID == item.GDivisionID)
                                            {
                                                mSanadrad.GSubDetailID = mDivision.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 6:
                                        mSanadrad.GSubDetailID = ReceiptAssets.GCustID;
                                        break;
                                    case 7:
                                        mSanadrad.GSubDetailID = ReceiptAssets.GCustID;
                                        break;
                                    default:
                                        mSanadrad.GSubDetailID = data.TafzilID4;
                                        break;
                                }
                                // Same rule as for level 4, except that kind 7 takes the receipt's
                                // GTafzil5Id instead of the customer.
                                switch (data.Tafzil5Kind)
                                {
                                    case 3:
                                        foreach (BranchesModel mBranch in lstBranches)
                                        {
                                            if (mBranch.GBranchId == item.GBranchID)
                                            {
                                                mSanadrad.GSubDetailID5 = mBranch.GSubDetailID;
                                                break;
                                            }
                                        }
                                        break;
                                    case 4:
                                        foreach (ChattelsKindModel mChattelsKind in lstChattelsKind)
                                        {
                                            if (mChattelsKind.GChattelsKindID == item.GChattelsKindID)
                                            {
                                                mSanadrad.GSubDetailID5 = mChattelsKind.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 5:
                                        foreach (AssetsDivisionModel mDivision in lstDivision)
                                        {
                                            if (mDivision.GAssetsDivisionID == item.GDivisionID)
                                            {
                                                mSanadrad.GSubDetailID5 = mDivision.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 6:
                                        mSanadrad.GSubDetailID5 = ReceiptAssets.GCustID;
                                        break;
                                    case 7:
                                        mSanadrad.GSubDetailID5 = ReceiptAssets.GTafzil5Id;
                                        break;
                                    default:
                                        mSanadrad.GSubDetailID5 = data.TafzilID5;
                                        break;
                                }
                                // Same rule again for level 6, with kind 7 taking the receipt's
                                // GTafzil6Id.
                                switch (data.Tafzil6Kind)
                                {
                                    case 3:
                                        foreach (BranchesModel mBranch in lstBranches)
                                        {
                                            if (mBranch.GBranchId == item.GBranchID)
                                            {
                                                mSanadrad.GSubDetailID6 = mBranch.GSubDetailID;
                                                break;
                                            }
                                        }
                                        break;
                                    case 4:
                                        foreach (ChattelsKindModel mChattelsKind in lstChattelsKind)
                                        {
                                            if (mChattelsKind.GChattelsKindID == item.GChattelsKindID)
                                            {
                                                mSanadrad.GSubDetailID6 = mChattelsKind.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 5:
                                        foreach (AssetsDivisionModel mDivision in lstDivision)
                                        {
                                            if (mDivision.GAssetsDivisionID == item.GDivisionID)
                                            {
                                                mSanadrad.GSubDetailID6 = mDivision.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 6:
                                        mSanadrad.GSubDetailID6 = ReceiptAssets.GCustID;
                                        break;
                                    case 7:
                                        mSanadrad.GSubDetailID6 = ReceiptAssets.GTafzil6Id;
                                        break;
                                    default:
                                        mSanadrad.GSubDetailID6 = data.TafzilID6;
                                        break;
                                }
                                nSanad.lstSanadrad.Add(mSanadrad);
                                // This break leaves the coding-row loop after the first match, so
                                // each item yields at most one asset debit line.
                                break;
                            }
                        }
                    }
                    // The VAT debit is posted only when VAT coding exists and the item has a
                    // positive VATPrice, using the first matching row in lstMaliyat. Without VAT
                    // coding, VATPrice is not separated and the full TotalPrice was debited above.
                    if (HasVat && item.VATPrice > 0)
                    {
                        foreach (AssetCodingSanadModel data in lstMaliyat)
                        {
                            if (data.GKindId == item.GChattelsKindID)
                            {
                                SanadradModel mSanadrad = new SanadradModel();
                                mSanadrad.AccKind = 1;
                                mSanadrad.Credit = 0;
                                mSanadrad.Debit = item.VATPrice;
                                mSanadrad.Description = "بابت مالیات خرید اموال به شماره " + ReceiptAssets.ReceiptAssetsNo + " تاریخ " + ReceiptAssets.ReceiptAssetsDate + " گروه " + item.ChattelsKindName;
                                mSanadrad.GAccID = data.GAccId;
                                // Sub-detail resolution repeats the asset-line rules: kinds 3 to 5
                                // look up branch, chattels kind or division; 6 uses the customer;
                                // 7 uses the customer at level 4 and the receipt's own ids at
                                // levels 5 and 6.
                                switch (data.Tafzil4Kind)
                                {
                                    case 3:
                                        foreach (BranchesModel mBranch in lstBranches)
                                        {
                                            if (mBranch.GBranchId == item.GBranchID)
                                            {
                                                mSanadrad.GSubDetailID = mBranch.GSubDetailID;
                                                break;
                                            }
                                        }
                                        break;
                                    case 4:
                                        foreach (ChattelsKindModel mChattelsKind in lstChattelsKind)
                                        {
                                            if (mChattelsKind.GChattelsKindID == item.GChattelsKindID)
                                            {
                                                mSanadrad.GSubDetailID = mChattelsKind.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 5:
                                        foreach (AssetsDivisionModel mDivision in lstDivision)
                                        {
                                            if (mDivision.GAssetsDivisionID == item.GDivisionID)
                                            {
                                                mSanadrad.GSubDetailID = mDivision.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 6:
                                        mSanadrad.GSubDetailID = ReceiptAssets.GCustID;
                                        break;
                                    case 7:
                                        mSanadrad.GSubDetailID = ReceiptAssets.GCustID;
                                        break;
                                    default:
                                        mSanadrad.GSubDetailID = data.TafzilID4;
                                        break;
                                }
                                switch (data.Tafzil5Kind)
                                {
                                    case 3:
                                        foreach (BranchesModel mBranch in lstBranches)
                                        {
                                            if (mBranch.GBranchId == item.GBranchID)
                                            {
                                                mSanadrad.GSubDetailID5 = mBranch.GSubDetailID;
                                                break;
                                            }
                                        }
                                        break;
                                    case 4:
                                        foreach (ChattelsKindModel mChattelsKind in lstChattelsKind)
                                        {
                                            if (mChattelsKind.GChattelsKindID == item.GChattelsKindID)
                                            {
                                                mSanadrad.GSubDetailID5 = mChattelsKind.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 5:
                                        foreach (AssetsDivisionModel mDivision in lstDivision)
                                        {
                                            if (mDivision.GAssetsDivisionID == item.GDivisionID)
                                            {
                                                mSanadrad.GSubDetailID5 = mDivision.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 6:
                                        mSanadrad.GSubDetailID5 = ReceiptAssets.GCustID;
                                        break;
                                    case 7:
                                        mSanadrad.GSubDetailID5 = ReceiptAssets.GTafzil5Id;
                                        break;
                                    default:
                                        mSanadrad.GSubDetailID5 = data.TafzilID5;
                                        break;
                                }
                                switch (data.Tafzil6Kind)
                                {
                                    case 3:
                                        foreach (BranchesModel mBranch in lstBranches)
                                        {
                                            if (mBranch.GBranchId == item.GBranchID)
                                            {
                                                mSanadrad.GSubDetailID6 = mBranch.GSubDetailID;
                                                break;
                                            }
                                        }
                                        break;
                                    case 4:
                                        foreach (ChattelsKindModel mChattelsKind in lstChattelsKind)
                                        {
                                            if (mChattelsKind.GChattelsKindID == item.GChattelsKindID)
                                            {
                                                mSanadrad.GSubDetailID6 = mChattelsKind.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 5:
                                        foreach (AssetsDivisionModel mDivision in lstDivision)
                                        {
                                            if (mDivision.GAssetsDivisionID == item.GDivisionID)
                                            {
                                                mSanadrad.GSubDetailID6 = mDivision.GSubDetailId;
                                                break;
                                            }
                                        }
                                        break;
                                    case 6:
                                        mSanadrad.GSubDetailID6 = ReceiptAssets.GCustID;
                                        break;
                                    case 7:
                                        mSanadrad.GSubDetailID6 = ReceiptAssets.GTafzil6Id;
                                        break;
                                    default:
                                        mSanadrad.GSubDetailID6 = data.TafzilID6;
                                        break;
                                }
                                nSanad.lstSanadrad.Add(mSanadrad);
                                break;
                            }
                        }
                    }
                }
                // Each other cost becomes a credit line for its Price, posted to the account and
                // sub-details stored on the cost row itself. Its prices are summed so the
                // balancing credit can exclude them.
                decimal totalotherprice = 0;
                foreach (OtherCostAssetsModel item in ReceiptAssets.lstOtherCostAssets)
                {
                    totalotherprice += item.Price;
                    SanadradModel mSanadrad = new SanadradModel();
                    mSanadrad.AccKind = 1;
                    mSanadrad.Credit = item.Price;
                    mSanadrad.Debit = 0;
                    mSanadrad.Description = "بابت خرید اموال به شماره " + ReceiptAssets.ReceiptAssetsNo + " تاریخ " + ReceiptAssets.ReceiptAssetsDate + " توضیح: " + item.Description;
                    mSanadrad.GAccID = item.GMoinId;
                    mSanadrad.GSubDetailID = item.GTafzilId;
                    mSanadrad.GSubDetailID5 = item.GTafzil5Id;
                    mSanadrad.GSubDetailID6 = item.GTafzil6Id;
                    nSanad.lstSanadrad.Add(mSanadrad);
                }
                {
                    // The balancing credit is the item total minus the other costs. Example: items
                    // totaling 1100 and one 200 cost give credits of 200 and 900, which equal the
                    // 1000 + 100 debits. The two sides match only when every item with a positive
                    // amount found a matching coding row.
                    SanadradModel mSanadrad = new SanadradModel();
                    mSanadrad.AccKind = 1;
                    mSanadrad.Credit = totalprice - totalotherprice;
                    mSanadrad.Debit = 0;
                    mSanadrad.Description = "بابت خرید اموال به شماره " + ReceiptAssets.ReceiptAssetsNo + " تاریخ " + ReceiptAssets.ReceiptAssetsDate;
                    mSanadrad.GAccID = ReceiptAssets.GMoinId;
                    mSanadrad.GSubDetailID = ReceiptAssets.GCustID;
                    mSanadrad.GSubDetailID5 = ReceiptAssets.GTafzil5Id;
                    mSanadrad.GSubDetailID6 = ReceiptAssets.GTafzil6Id;
                    nSanad.lstSanadrad.Add(mSanadrad);
                }
                // The id returned by SanadData.Insert replaces the voucher's GSanadID. It is then
                // passed to ConvertTajmieSanad and saved on the receipt header.
                nSanad.GSanadID = JalnovoAccData.SanadData.Insert(nSanad, SqlCon, SqlTran, DatabaseName);
                JalnovoAccData.SanadData.ConvertTajmieSanad(nSanad.GSanadID, SqlCon, SqlTran, DatabaseName);
                ReceiptAssets.GSanadID = nSanad.GSanadID;
                // UpdateSanad saves the new GSanadID on the receipt header, so the next rebuild or
                // delete finds this voucher.
                ReceiptAssetsDAL.UpdateSanad(ReceiptAssets, SqlCon, SqlTran, DatabaseName);
            }
        }
    }
}

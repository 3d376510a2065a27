/*
 * Handles asset exit-from-organization records at the business layer. It passes header inserts,
 * updates, deletes and reads to AssetsExitFromOrganDAL, and it builds the accounting Sanad that
 * records the exit. SaveSanad does most of the work. It clears the Sanad's existing rows, then
 * either deletes the Sanad or rebuilds it. A rebuilt Sanad has a debit row per item's demolition
 * total, a credit row per item's buy price, one debit row for the total exit price and a balancing
 * profit-or-loss row. Every write method runs on the caller's SqlConnection and SqlTransaction,
 * and SaveSanad writes the resulting Sanad ID back onto the header through UpdateSanad inside that
 * same transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using System.Data.SqlClient;
using System.Transactions;
using DORSANEX.CommonLibrary;
using JalnovoAccModel;
using JalnovoAccData;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; DataObjectAttribute marks
    /// the class as a data source for ObjectDataSource-style binding.
    /// </summary>
    [DataObject]
    public class AssetsExitFromOrganBLL
    {
        #region Constructor

        public AssetsExitFromOrganBLL()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Flattens the model into the DAL's positional parameters and returns the ID the DAL gives
        /// back. The values include the account and sub-detail IDs for the sale row (GAccID,
        /// GTafzil*) and for the profit-or-loss row (the CB variants), which SaveSanad later reads
        /// from the same model.
        /// </summary>
        public Guid Insert(AssetsExitFromOrganModel AssetsExitFromOrgan, SqlConnection SqlCon, SqlTransaction SqlTran)
        {
            return AssetsExitFromOrganDAL.Insert(AssetsExitFromOrgan.AssetsExitFromOrganNo, AssetsExitFromOrgan.AssetsExitFromOrganLetterNo,
                AssetsExitFromOrgan.DateRegister, AssetsExitFromOrgan.DateLetter, AssetsExitFromOrgan.GcbID, AssetsExitFromOrgan.GstID,
                AssetsExitFromOrgan.ExitStatusCode, AssetsExitFromOrgan.GExitOfOrganizationID, AssetsExitFromOrgan.ForSale,
                AssetsExitFromOrgan.GAccID, AssetsExitFromOrgan.GTafzilId, AssetsExitFromOrgan.GTafzil5Id, AssetsExitFromOrgan.GTafzil6Id,
                AssetsExitFromOrgan.GAccIDCB, AssetsExitFromOrgan.GTafzilIdCB, AssetsExitFromOrgan.GTafzil5IdCB, AssetsExitFromOrgan.GTafzil6IdCB, 
                AssetsExitFromOrgan.GSanadID, AssetsExitFromOrgan.FinancialYear, SqlCon, SqlTran);
        }

        /// <summary>
        /// Only GAssetsExitFromOrganID is read from the model, and the delete runs inside the
        /// caller's connection and transaction.
        /// </summary>
        public void Delete(AssetsExitFromOrganModel assetsexitfromorganModel, SqlConnection SqlCon, SqlTransaction SqlTran)
        {
            AssetsExitFromOrganDAL.Delete(assetsexitfromorganModel.GAssetsExitFromOrganID, SqlCon, SqlTran);
        }

        /// <summary>
        /// Rebuilds the Sanad for this exit from scratch. GuCode is stamped as creator or last
        /// updater and is passed to SanadData.Delete; SaveStatus 2 forces the delete path. The
        /// passed model is changed in place: GSanadID is overwritten, and so is each detail's
        /// FixDemolPrice when the Sanad is rebuilt.
        /// </summary>
        public void SaveSanad(AssetsExitFromOrganModel AssetsExitFrom, int SaveStatus, Guid GuCode, SqlConnection SqlCon, SqlTransaction SqlTran, string DatabaseName)
        {
            // Rows are removed before either branch runs, so rows from an earlier save never mix
            // with rebuilt ones and the delete path starts from an empty row set.
            SanadradData.DeleteBySanadID(AssetsExitFrom.GSanadID, SqlCon, SqlTran, DatabaseName);
            // Coding rows are fetched per category code. List 1 maps chattel kinds to accounts for
            // the buy-price credit rows, list 3 does the same for the demolition debit rows, and
            // list 7 is only checked for emptiness below.
            List<AssetCodingSanadModel> lstAssetCodingSanad1 = AssetCodingSanadDAL.SelectByData(1, 1, SqlCon, SqlTran, DatabaseName);
            List<AssetCodingSanadModel> lstAssetCodingSanad7 = AssetCodingSanadDAL.SelectByData(7, 1, SqlCon, SqlTran, DatabaseName);
            List<AssetCodingSanadModel> lstAssetCodingSanad3 = AssetCodingSanadDAL.SelectByData(3, 1, SqlCon, SqlTran, DatabaseName);
            List<AssetCodingSanadModel> lstAssetCodingSanad9 = AssetCodingSanadDAL.SelectByData(9, 1, SqlCon, SqlTran, DatabaseName);
            List<AssetCodingSanadModel> lstAssetCodingSanad10 = AssetCodingSanadDAL.SelectByData(10, 1, SqlCon, SqlTran, DatabaseName);
            // forSalePrice sums every item's exit price. forchBuyPrice and forchDemolPrice grow
            // only when a row is actually written, which keeps the balancing row consistent with
            // the rows emitted.
            decimal forSalePrice = 0;
            decimal forchBuyPrice = 0;
            decimal forchDemolPrice = 0;
            decimal forSaleRevaluationPrice = 0;
            foreach (AssetsExitFromOrganDetailModel assetsEx in AssetsExitFrom.lstAssetsExitFromOrgans)
                forSalePrice += assetsEx.AssetsExitPrice;

            // The delete path is taken when the caller asks for it (SaveStatus 2), when the exit
            // prices total exactly 0 (for example, every AssetsExitPrice is 0), or when category 7
            // has no coding rows. A negative total still goes to the rebuild path.
            if ((SaveStatus == 2 || forSalePrice == 0 ) || lstAssetCodingSanad7.Count == 0)
            {

                SanadData.Delete(AssetsExitFrom.GSanadID, GuCode, SqlCon, SqlTran, DatabaseName);
                // new Guid() equals Guid.Empty; UpdateSanad then persists the cleared link on the
                // header.
                AssetsExitFrom.GSanadID = new Guid();
                AssetsExitFromOrganDAL.UpdateSanad(AssetsExitFrom, SqlCon, SqlTran, DatabaseName);

            }
            else
            {

                // Reuses the stored Sanad header if one exists under GSanadID; otherwise a new one
                // gets creation stamps. Both branches clear OkBy and OkDate, so any earlier
                // approval is dropped whenever the Sanad is rebuilt.
                SanadModel sanad = SanadData.Select(AssetsExitFrom.GSanadID, SqlCon, SqlTran, DatabaseName);
                if (sanad == null)
                {
                    sanad = new SanadModel();
                    sanad.CreatedBy = GuCode;
                    sanad.CreatedDate = AHelper.ToShamsi(DateTime.Now);
                    sanad.FinancialYear = AssetsExitFrom.FinancialYear;
                    sanad.LastUpdatedBy = new Guid();
                    sanad.LastUpdatedDate = "";
                    sanad.OkBy = new Guid();
                    sanad.OkDate = "";
                    
                    // Builds a zero-padded HH:mm time from the local clock: at 9:05 the hour "9"
                    // pads to "09" and the minute "5" to "05", giving "09:05".
                    sanad.SanadTime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0');
                }
                else
                {
                    sanad.LastUpdatedBy = GuCode;
                    sanad.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);
                    sanad.OkBy = new Guid();
                    sanad.OkDate = "";
                }
                // These header fields are overwritten on every save. GOperID ties the Sanad back
                // to this exit record, and SanadDesc joins the exit number, the Shamsi register
                // date and the ExitOfOrganization text. The row list restarts empty.
                sanad.GOperID = AssetsExitFrom.GAssetsExitFromOrganID;
                sanad.OperKind = 182;
                sanad.SanadDate = AssetsExitFrom.ShamsiDateRegister;
                sanad.SanadDesc = "خروج اموال از سازمان شماره " + AssetsExitFrom.AssetsExitFromOrganNo +
                        " تاریخ " + AssetsExitFrom.ShamsiDateRegister + " / " + AssetsExitFrom.ExitOfOrganization;
                sanad.SanadMosalsal = 1;
                sanad.SanadNo = "";
                sanad.SanadNote1 = "";
                sanad.SanadNote2 = "";
                sanad.SanadNote3 = "";
                sanad.lstSanadrad = new List<SanadradModel>();


                // Lookup tables are loaded once before the item loops, so each sub-detail
                // resolution below is an in-memory linear scan instead of a query per item.
                List<BuyAndSale.Entity.BranchesModel> lstBranches = BuyAndSale.Data.BranchesDAL.SelectAll(SqlCon, SqlTran, "");
                List<ChattelsKindModel> lstchKind = ChattelsKindDAL.SelectAll(SqlCon, SqlTran);
                List<AssetsDivisionModel> lstassetdiv = AssetsDivisionDAL.SelectAll(SqlCon, SqlTran);
                List<CenterProjectModel> lstcenter = CenterBaseDAL.SelectAllCenterProject(new Guid(), null, null, "");

                // Demolition pass: each item gets at most one debit row, equal to its summed
                // demolition amount.
                foreach (AssetsExitFromOrganDetailModel chModel in AssetsExitFrom.lstAssetsExitFromOrgans)
                {
                    // Sums DemolPrice over every row DemolitionDAL returns for the item's
                    // GChattelsID and stores the total on the caller's model. No rows gives 0,
                    // which the next check skips along with negative sums.
                    List<DemolitionDetailSanadModel> lstDetailModel = DemolitionDAL.SelectByChattelsIDs(chModel.GChattelsID , SqlCon,SqlTran);
                    chModel.FixDemolPrice = lstDetailModel.Sum(p => p.DemolPrice);

                    if (chModel.FixDemolPrice <=0)
                        continue;




                    // Only the first list-3 coding row whose GKindId equals the item's
                    // GChattelsKindID is used. An item whose kind has no coding row gets no row,
                    // and its amount is not added to forchDemolPrice.
                    foreach (AssetCodingSanadModel sanadcod in lstAssetCodingSanad3)
                    {
                        if (sanadcod.GKindId == chModel.GChattelsKindID)
                        {
                            forchDemolPrice += chModel.FixDemolPrice;
                            SanadradModel sanadrad = new SanadradModel();
                            sanadrad.AccKind = 1;
                            sanadrad.Credit = 0;
                            sanadrad.Debit = chModel.FixDemolPrice;
                            sanadrad.Description = "بابت استهلاک اموال به شماره " + AssetsExitFrom.AssetsExitFromOrganNo +
                                       " تاریخ " + AssetsExitFrom.ShamsiDateRegister +
                                       " گروه " + chModel.ChattelsKindName;
                            sanadrad.GAccID = sanadcod.GAccId;

                            // Each sub-detail slot is resolved by its own kind field on the coding
                            // row. Kind 2 takes the center project whose GID equals the item's
                            // GcbID, 3 the branch matching GBranchID, 4 the chattels kind matching
                            // GChattelsKindID, and 5 the division matching GDivisionID. Any other
                            // value takes the fixed ID stored on the coding row. A scan that finds
                            // no match leaves the slot at its default value.
                            switch (sanadcod.Tafzil4Kind)
                            {
                                case 2:
                                    foreach (CenterProjectModel center in lstcenter)
                                    {
                                        if (center.GID == chModel.GcbID)
                                        {
                                            sanadrad.GSubDetailID = center.GSubDetailID;
                                            // This break leaves only the foreach and keeps the
                                            // first match; the break after the loop ends the
                                            // switch case.
                                            break;
                                        }
                                    }
                                    break;
                                case 3:
                                    foreach (BuyAndSale.Entity.BranchesModel branch in lstBranches)
                                    {
                                        if (branch.GBranchId == chModel.GBranchID)
                                        {
                                            sanadrad.GSubDetailID = branch.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;
                                case 4:
                                    foreach (ChattelsKindModel ch in lstchKind)
                                    {
                                        if (ch.GChattelsKindID == chModel.GChattelsKindID)
                                        {
                                            sanadrad.GSubDetailID = ch.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                case 5:
                                    foreach (AssetsDivisionModel assetdiv in lstassetdiv)
                                    {
                                        if (assetdiv.GAssetsDivisionID == chModel.GDivisionID)
                                        {
                                            sanadrad.GSubDetailID = assetdiv.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                default:
                                    sanadrad.GSubDetailID = sanadcod.TafzilID4;
                                    break;
                            }
                            // Same resolution for the fifth-level slot, driven by Tafzil5Kind,
                            // with TafzilID5 as the fallback.
                            switch (sanadcod.Tafzil5Kind)
                            {
                                case 2:
                                    foreach (CenterProjectModel center in lstcenter)
                                    {
                                        if (center.GID == chModel.GcbID)
                                        {
                                            sanadrad.GSubDetailID5 = center.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;
                                case 3:
                                    foreach (BuyAndSale.Entity.BranchesModel branch in lstBranches)
                                    {
                                        if (branch.GBranchId == chModel.GBranchID)
                                        {
                                            sanadrad.GSubDetailID5 = branch.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;
                                case 4:
                                    foreach (ChattelsKindModel ch in lstchKind)
                                    {
                                        if (ch.GChattelsKindID == chModel.GChattelsKindID)
                                        {
                                            sanadrad.GSubDetailID5 = ch.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                case 5:
                                    foreach (AssetsDivisionModel assetdiv in lstassetdiv)
                                    {
                                        if (assetdiv.GAssetsDivisionID == chModel.GDivisionID)
                                        {
                                            sanadrad.GSubDetailID5 = assetdiv.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                default:
                                    sanadrad.GSubDetailID5 = sanadcod.TafzilID5;
                                    break;
                            }
                            // Same resolution for the sixth-level slot, driven by Tafzil6Kind,
                            // with TafzilID6 as the fallback.
                            switch (sanadcod.Tafzil6Kind)
                            {
                                case 2:
                                    foreach (CenterProjectModel center in lstcenter)
                                    {
                                        if (center.GID == chModel.GcbID)
                                        {
                                            sanadrad.GSubDetailID6 = center.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;
                                case 3:
                                    foreach (BuyAndSale.Entity.BranchesModel branch in lstBranches)
                                    {
                                        if (branch.GBranchId == chModel.GBranchID)
                                        {
                                            sanadrad.GSubDetailID6 = branch.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;
                                case 4:
                                    foreach (ChattelsKindModel ch in lstchKind)
                                    {
                                        if (ch.GChattelsKindID == chModel.GChattelsKindID)
                                        {
                                            sanadrad.GSubDetailID6 = ch.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                case 5:
                                    foreach (AssetsDivisionModel assetdiv in lstassetdiv)
                                    {
                                        if (assetdiv.GAssetsDivisionID == chModel.GDivisionID)
                                        {
                                            sanadrad.GSubDetailID6 = assetdiv.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                default:
                                    sanadrad.GSubDetailID6 = sanadcod.TafzilID6;
                                    break;
                            }

                            // The break after adding stops the scan of further coding rows, which
                            // is what limits each item to one row.
                            sanad.lstSanadrad.Add(sanadrad);
                            break;
                        }
                    }
                }

                // Buy-price pass: an item with a positive BuyPrice gets one credit row on the
                // account of the first list-1 coding row matching its kind. Its BuyPrice is added
                // to forchBuyPrice only when that row is written.
                foreach (AssetsExitFromOrganDetailModel chmodel in AssetsExitFrom.lstAssetsExitFromOrgans)
                {
                    // The receipt record is read for every item, before the BuyPrice check, and
                    // feeds the row description and sub-detail kinds 6 and 7. The description uses
                    // null-conditional access, so when no receipt is returned the number and date
                    // parts concatenate as empty text.
                    ReceiptAssetsModel rcModel = ReceiptAssetsDAL.Select(chmodel.GReceiptAssetsID, SqlCon, SqlTran, "");

                    if (chmodel.BuyPrice <=0)
                        continue;


                    foreach (AssetCodingSanadModel sanadcod in lstAssetCodingSanad1)
                    {

                        if (sanadcod.GKindId == chmodel.GChattelsKindID)
                        {
                            forchBuyPrice += chmodel.BuyPrice;
                            SanadradModel sanadrad = new SanadradModel();
                            sanadrad.AccKind = 1;
                            sanadrad.Credit = chmodel.BuyPrice;
                            sanadrad.Debit = 0;
                            sanadrad.Description = "بابت فروش اموال به شماره " + rcModel?.ReceiptAssetsNo +
                                       " تاریخ " + rcModel?.ReceiptAssetsDate +
                                       " گروه " + chmodel.ChattelsKindName;
                            sanadrad.GAccID = sanadcod.GAccId;
                            // This pass has no kind 2, so a center-project kind falls to the
                            // default and takes TafzilID4. For this slot, kinds 6 and 7 both take
                            // the receipt's GCustID.
                            switch (sanadcod.Tafzil4Kind)
                            {
                 
                                case 3:
                                    foreach (BuyAndSale.Entity.BranchesModel branch in lstBranches)
                                    {
                                        if (branch.GBranchId == chmodel.GBranchID)
                                        {
                                            sanadrad.GSubDetailID = branch.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;
                                case 4:
                                    foreach (ChattelsKindModel ch in lstchKind)
                                    {
                                        if (ch.GChattelsKindID == chmodel.GChattelsKindID)
                                        {
                                            sanadrad.GSubDetailID = ch.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                case 5:
                                    foreach (AssetsDivisionModel assetdiv in lstassetdiv)
                                    {
                                        if (assetdiv.GAssetsDivisionID == chmodel.GDivisionID)
                                        {
                                            sanadrad.GSubDetailID = assetdiv.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                  
                                case 6:
                                    sanadrad.GSubDetailID = rcModel.GCustID;
                                    break;
                                case 7:
                                    sanadrad.GSubDetailID = rcModel.GCustID;
                                    break;
                                default:
                                    sanadrad.GSubDetailID = sanadcod.TafzilID4;
                                    break;
                            }
                            // For the fifth slot, kind 6 takes the receipt's GCustID and kind 7
                            // its GTafzil5Id; kinds 3 to 5 resolve as in the fourth slot.
                            switch (sanadcod.Tafzil5Kind)
                            {
                              
                                case 3:
                                    foreach (BuyAndSale.Entity.BranchesModel branch in lstBranches)
                                    {
                                        if (branch.GBranchId == chmodel.GBranchID)
                                        {
                                            sanadrad.GSubDetailID5 = branch.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;
                                case 4:
                                    foreach (ChattelsKindModel ch in lstchKind)
                                    {
                                        if (ch.GChattelsKindID == chmodel.GChattelsKindID)
                                        {
                                            sanadrad.GSubDetailID5 = ch.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                case 5:
                                    foreach (AssetsDivisionModel assetdiv in lstassetdiv)
                                    {
                                        if (assetdiv.GAssetsDivisionID == chmodel.GDivisionID)
                                        {
                                            sanadrad.GSubDetailID5 = assetdiv.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                  
                                case 6:
                                    sanadrad.GSubDetailID5 = rcModel.GCustID;
                                    break;
                                case 7:
                                    sanadrad.GSubDetailID5 = rcModel.GTafzil5Id;
                                    break;
                                default:
                                    sanadrad.GSubDetailID5 = sanadcod.TafzilID5;
                                    break;
                            }
                            // The sixth slot mirrors the fifth, with kind 7 taking the receipt's
                            // GTafzil6Id.
                            switch (sanadcod.Tafzil6Kind)
                            {
               
                                case 3:
                                    foreach (BuyAndSale.Entity.BranchesModel branch in lstBranches)
                                    {
                                        if (branch.GBranchId == chmodel.GBranchID)
                                        {
                                            sanadrad.GSubDetailID6 = branch.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;
                                case 4:
                                    foreach (ChattelsKindModel ch in lstchKind)
                                    {
                                        if (ch.GChattelsKindID == chmodel.GChattelsKindID)
                                        {
                                            sanadrad.GSubDetailID6 = ch.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                case 5:
                                    foreach (AssetsDivisionModel assetdiv in lstassetdiv)
                                    {
                                        if (assetdiv.GAssetsDivisionID == chmodel.GDivisionID)
                                        {
                                            sanadrad.GSubDetailID6 = assetdiv.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;
                                case 6:
                                    sanadrad.GSubDetailID6 = rcModel.GCustID;
                                    break;
                                case 7:
                                    sanadrad.GSubDetailID6 = rcModel.GTafzil6Id;
                                    break;
                                default:
                                    sanadrad.GSubDetailID6 = sanadcod.TafzilID6;
                                    break;
                            }
                            sanad.lstSanadrad.Add(sanadrad);
                            break;
                        }
                    }
                }

                // Sale row: a single debit for the total exit price of all items, posted to the
                // account and sub-details chosen on the header. It is written even when no
                // demolition or buy rows matched.
                SanadradModel sanadrad1 = new SanadradModel();
                sanadrad1.AccKind = 1;
                sanadrad1.Credit = 0;
                sanadrad1.Debit = forSalePrice;
                sanadrad1.Description = "بابت فروش اموال به شماره " + AssetsExitFrom.AssetsExitFromOrganNo +
                       " تاریخ " + AssetsExitFrom.ShamsiDateRegister;
                sanadrad1.GAccID = AssetsExitFrom.GAccID;
                sanadrad1.GSubDetailID = AssetsExitFrom.GTafzilId;
                sanadrad1.GSubDetailID5 = AssetsExitFrom.GTafzil5Id;
                sanadrad1.GSubDetailID6 = AssetsExitFrom.GTafzil6Id;
                sanad.lstSanadrad.Add(sanadrad1);

                // Debits so far are forSalePrice plus forchDemolPrice, and credits are
                // forchBuyPrice, so the difference balances the Sanad. Example: exit price 100,
                // demolition 30 and buy price 120 give 100 + 30 - 120 = 10, a credit of 10, and
                // both sides total 130. With a buy price of 150 the result is -20, so a debit of
                // 20 is written and both sides total 150.
                decimal profitOrLoss = forSalePrice + forchDemolPrice - (forchBuyPrice + forSaleRevaluationPrice);
                // When the sides already match, no balancing row is added.
                if (profitOrLoss != 0)
                {
                    SanadradModel sanadrad2 = new SanadradModel();
                    sanadrad2.AccKind = 1;
                    sanadrad2.Credit = profitOrLoss > 0 ? profitOrLoss : 0;
                    sanadrad2.Debit = profitOrLoss < 0 ? Math.Abs(profitOrLoss) : 0;
                    // The description prefix is one of two fixed texts, chosen by the sign of
                    // profitOrLoss.
                    sanadrad2.Description = (profitOrLoss > 0 ? "سود حاصل از فروش اموال به شماره " : "ضرر حاصل از فروش اموال به شماره ") + AssetsExitFrom.AssetsExitFromOrganNo +
                           " تاریخ " + AssetsExitFrom.ShamsiDateRegister;
                    // The balancing row posts to the CB account and sub-details stored on the
                    // header, which are separate from the sale row's.
                    sanadrad2.GAccID = AssetsExitFrom.GAccIDCB;
                    sanadrad2.GSubDetailID = AssetsExitFrom.GTafzilIdCB;
                    sanadrad2.GSubDetailID5 = AssetsExitFrom.GTafzil5IdCB;
                    sanadrad2.GSubDetailID6 = AssetsExitFrom.GTafzil6IdCB;

                    sanad.lstSanadrad.Add(sanadrad2);
                }

                // SanadData.Insert stores the Sanad with its rows and returns an ID, which becomes
                // the Sanad's GSanadID. That ID is then passed to ConvertTajmieSanad, copied onto
                // the exit model and persisted with UpdateSanad, so the header points at the Sanad
                // just written.
                sanad.GSanadID = SanadData.Insert(sanad, SqlCon, SqlTran, DatabaseName);
                SanadData.ConvertTajmieSanad(sanad.GSanadID, SqlCon, SqlTran, DatabaseName);
                AssetsExitFrom.GSanadID = sanad.GSanadID;
                AssetsExitFromOrganDAL.UpdateSanad(AssetsExitFrom, SqlCon, SqlTran, DatabaseName);

            }

        }

        /// <summary>
        /// Reads by GAssetsExitFromOrganID, passing null for both connection and transaction
        /// instead of a caller's.
        /// </summary>
        public AssetsExitFromOrganModel Select(AssetsExitFromOrganModel assetsexitfromorganModel)
        {
            return AssetsExitFromOrganDAL.Select(assetsexitfromorganModel.GAssetsExitFromOrganID, null, null);
        }

        /// <summary>
        /// Returns the DAL's full list, again passing null for connection and transaction.
        /// </summary>
        public List<AssetsExitFromOrganModel> SelectAll()
        {
            return AssetsExitFromOrganDAL.SelectAll(null, null);
        }

        /// <summary>
        /// Mirrors Insert with the record ID first. GSanadID is written from the model, so calling
        /// this after SaveSanad writes the link SaveSanad just set.
        /// </summary>
        public void Update(AssetsExitFromOrganModel AssetsExit, SqlConnection SqlCon, SqlTransaction SqlTran)
        {
            AssetsExitFromOrganDAL.Update(AssetsExit.GAssetsExitFromOrganID, AssetsExit.AssetsExitFromOrganNo, AssetsExit.AssetsExitFromOrganLetterNo,
                AssetsExit.DateRegister, AssetsExit.DateLetter, AssetsExit.GcbID, AssetsExit.GstID,
                AssetsExit.ExitStatusCode, AssetsExit.GExitOfOrganizationID, AssetsExit.ForSale,
                AssetsExit.GAccID, AssetsExit.GTafzilId, AssetsExit.GTafzil5Id, AssetsExit.GTafzil6Id,
                AssetsExit.GAccIDCB, AssetsExit.GTafzilIdCB, AssetsExit.GTafzil5IdCB, AssetsExit.GTafzil6IdCB,
                AssetsExit.GSanadID, AssetsExit.FinancialYear, SqlCon, SqlTran);
        }

        #endregion
    }
}

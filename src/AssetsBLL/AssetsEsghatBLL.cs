/*
 * Builds the records for an AssetsEsghat and the accounting voucher (Sanad) that goes with it.
 * Insert, Select, SelectAll and Update hand the model's fields straight to AssetsEsghatDAL.
 * SaveSanad does the main work. It first removes the old voucher rows, the voucher link and the
 * demolition records. It then turns each detail line whose last demolition price is above 1 into a
 * new demolition record plus one debit and one credit voucher row. Finally it inserts the voucher
 * and links it back to the AssetsEsghat. Delete removes the chattel, demolition, detail and
 * voucher data before the AssetsEsghat header itself.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using JalnovoAccData;
using JalnovoAccModel;
using System.Transactions;
using BuyAndSale.Entity;
using BuyAndSale.Data;
using DORSANEX.CommonLibrary;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// The DataObject attribute lets ASP.NET design-time tools such as ObjectDataSource offer this
    /// class as a data source.
    /// </summary>
    [System.ComponentModel.DataObject]
    public class AssetsEsghatBLL
    {
        public AssetsEsghatBLL()
        {
        }
        /// <summary>
        /// Only the number, letter number, both dates, GcbID and GstID are sent, so the key and
        /// GSanadID on the model play no part. The result is the Guid returned by
        /// AssetsEsghatDAL.Insert.
        /// </summary>
        public Guid Insert(AssetsEsghatModel AssetsEsghat)
        {
            return AssetsEsghatDAL.Insert(AssetsEsghat.AssetsEsghatNo, AssetsEsghat.AssetsEsghatLetterNo, AssetsEsghat.DateRegister, AssetsEsghat.DateLetter, AssetsEsghat.GcbID, AssetsEsghat.GstID);


        }
        /// <summary>
        /// Only GAssetsEsghatID is read from the argument, and other fields are ignored. There is
        /// no null check, so a null model throws NullReferenceException before the DAL is called.
        /// </summary>
        public AssetsEsghatModel Select(AssetsEsghatModel AssetsEsghat)
        {
            return AssetsEsghatDAL.Select(AssetsEsghat.GAssetsEsghatID);

        }
        public List<AssetsEsghatModel> SelectAll()
        {
            return AssetsEsghatDAL.SelectAll();

        }
        /// <summary>
        /// Writes the same fields as Insert, keyed by GAssetsEsghatID. GSanadID is not touched here
        /// and changes only through the UpdateSanad calls in SaveSanad.
        /// </summary>
        public void Update(AssetsEsghatModel AssetsEsghat)
        {
            AssetsEsghatDAL.Update(AssetsEsghat.GAssetsEsghatID, AssetsEsghat.AssetsEsghatNo, AssetsEsghat.AssetsEsghatLetterNo, AssetsEsghat.DateRegister, AssetsEsghat.DateLetter, AssetsEsghat.GcbID, AssetsEsghat.GstID);

        }


        /// <summary>
        /// Returns nothing, but it leaves the model's GSanadID pointing at the new voucher and
        /// replaces its LstAssetsEsghatDetail. Every data call receives SqlCon, SqlTran and
        /// DatabaseName, so a caller can run the whole rebuild on one connection and transaction.
        /// </summary>
        public void SaveSanad(AssetsEsghatModel AssetsEsghat, int FinancialYear, Guid GuCode, SqlConnection SqlCon = null, SqlTransaction SqlTran = null, string DatabaseName = "")
        {
            // The old voucher rows are cleared first, so running SaveSanad again rebuilds the rows
            // instead of adding a second set.
            SanadradData.DeleteBySanadID(AssetsEsghat.GSanadID, SqlCon, SqlTran, DatabaseName);
            // The link is set to Guid.Empty here. It is restored only in the last step, with the
            // Guid returned by SanadData.Insert.
            AssetsEsghatDAL.UpdateSanad(AssetsEsghat.GAssetsEsghatID, Guid.Empty, SqlCon, SqlTran, DatabaseName);
            // Removes the demolition records of this AssetsEsghat, so the loop below does not
            // duplicate them when SaveSanad runs again.
            DemolitionDAL.DeleteByAssetsEsghatID(AssetsEsghat, SqlCon, SqlTran, DatabaseName);

            // lst_Dasteh supplies the account for each debit row and lst_MoeinKol the account for
            // each credit row. Both are matched to a detail line by chattel kind.
            List<AssetCodingSanadModel> lst_Dasteh = AssetCodingSanadDAL.SelectByData(2, 1, SqlCon, SqlTran, DatabaseName);
            List<AssetCodingSanadModel> lst_MoeinKol = AssetCodingSanadDAL.SelectByData(3, 1, SqlCon, SqlTran, DatabaseName);

            // Reuses the existing header if GSanadID finds one, and otherwise builds a new header
            // below.
            SanadModel Sanad = SanadData.Select(AssetsEsghat.GSanadID, SqlCon, SqlTran, DatabaseName);
            if (Sanad == null)
            {
                // A new header gets its creator, a Shamsi creation date from AHelper.ToShamsi and
                // an hour:minute time. Its update and approval fields start out blank.
                Sanad = new SanadModel();
                Sanad.CreatedBy = GuCode;
                Sanad.CreatedDate = AHelper.ToShamsi(DateTime.Now);
                Sanad.FinancialYear = FinancialYear;
                Sanad.LastUpdatedBy = Guid.Empty;
                Sanad.LastUpdatedDate = "";
                Sanad.OkBy = Guid.Empty;
                Sanad.OkDate = "";
                // Hour and minute are padded to two digits, so 9:05 becomes "09:05".
                Sanad.SanadTime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0');

            }
            else
            {
                // An existing header keeps its creation fields and records who updated it and
                // when. Its approval is cleared, so a rebuilt voucher is unapproved again.
                Sanad.LastUpdatedBy = GuCode;
                Sanad.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);
                Sanad.OkBy = Guid.Empty;
                Sanad.OkDate = "";
            }

            // The fields from here on are set the same way for new and existing headers. GOperID
            // ties the voucher to this AssetsEsghat, and OperKind is a fixed code.
            Sanad.GOperID = AssetsEsghat.GAssetsEsghatID;
            Sanad.OperKind = 183;
            // The voucher is dated by the letter date (ShamsiDateLetter), not by the register
            // date.
            Sanad.SanadDate = AssetsEsghat.ShamsiDateLetter;
            Sanad.SanadDesc = "اسقاط دارائی ثابت";
            Sanad.SanadMosalsal = 1;
            Sanad.SanadNo = "";
            Sanad.SanadNote1 = "";
            Sanad.SanadNote2 = "";
            Sanad.SanadNote3 = "";


            // Any rows held by a loaded header are dropped in memory; their database copies were
            // already deleted at the start.
            Sanad.lstSanadrad = new List<SanadradModel>();
            // The lookup lists are loaded once, before the loop, and searched again for every
            // detail line and every sub-detail field.
            List<BranchesModel> lst_Branch = BranchesDAL.SelectAll(SqlCon, SqlTran, DatabaseName);
            List<ChattelsKindModel> lst_ChattelsKind = ChattelsKindDAL.SelectAll(SqlCon, SqlTran);
            List<AssetsDivisionModel> lst_AssetsDivision = AssetsDivisionDAL.SelectAll(SqlCon, SqlTran);
            List<CenterProjectModel> lst_CenterProject = CenterBaseDAL.SelectAllCenterProject(Guid.Empty, SqlCon, SqlTran, DatabaseName);

            // The detail lines are reloaded from the database and stored on the model, replacing
            // whatever the caller had there.
            AssetsEsghat.LstAssetsEsghatDetail = AssetsEsghatDetailDAL.SelectAllByAssetsEsghatID(AssetsEsghat.GAssetsEsghatID, SqlCon, SqlTran);
            foreach (AssetsEsghatDetailModel model in AssetsEsghat.LstAssetsEsghatDetail)
            {

                // The price is looked up per chattel, and the same amount is used for the
                // demolition detail, the debit row and the credit row.
                decimal demolPrice = DemolitionDAL.SelectLastPrice(model.GChattelsID, SqlCon, SqlTran, DatabaseName);

                // A price of 1 or less (for example 0, 1 or a negative value) skips the line
                // completely: no demolition record and no voucher rows. A price of 1.5 goes ahead.
                if (demolPrice <= 1)
                    continue;

                DemolitionModel dm = new DemolitionModel();
                // Month comes from characters 5–6 and year from characters 0–3 of
                // ShamsiDateLetter. A string shorter than 7 characters throws
                // ArgumentOutOfRangeException.
                dm.DemolMonth = AssetsEsghat.ShamsiDateLetter.Substring(5, 2);
                dm.DemolYear = AssetsEsghat.ShamsiDateLetter.Substring(0, 4);


                // Each kept detail line gets its own demolition header. The returned Guid becomes
                // the parent key for the single detail inserted next.
                Guid gDemolition = DemolitionDAL.Insert(dm, SqlCon, SqlTran, DatabaseName);

                List<DemolitionDetailModel> ddList = new List<DemolitionDetailModel>();
                // FromDate takes DateLetter, while month and year above come from the Shamsi form
                // of the letter date.
                ddList.Add(new DemolitionDetailModel()
                {
                    DemolPrice = demolPrice,
                    GChattelsId = model.GChattelsID,
                    GcbID = model.GcbID,
                    FromDate = (AssetsEsghat.DateLetter)
                });

                DemolitionDAL.InsertDetail(gDemolition, ddList, SqlCon, SqlTran, DatabaseName);

                // Takes the first coding row whose GKindId equals the chattel kind. Because of the
                // break after Add, a line gets at most one debit row, and a line with no matching
                // kind gets none.
                foreach (var item in lst_Dasteh)
                {

                    if (item.GKindId == model.GChattelsKindID)
                    {
                        // Debit row for demolPrice with zero credit. Its description joins the
                        // AssetsEsghat number, ShamsiDateRegister and the kind name.
                        SanadradModel SR = new SanadradModel();
                        SR.AccKind = 1;
                        SR.Credit = 0;
                        SR.Debit = demolPrice;
                        SR.Description = "بابت اسقاط دارائی ثابت به شماره " + AssetsEsghat.AssetsEsghatNo + " تاریخ " + AssetsEsghat.ShamsiDateRegister + " گروه " + model.ChattelsKindName;
                        SR.GAccID = item.GAccId;
                        // Tafzil4Kind picks where GSubDetailID comes from. Kind 2 searches center
                        // projects by GcbID, 3 branches by GBranchID, 4 chattel kinds, and 5 asset
                        // divisions. Any other kind copies TafzilID4 from the coding row. If no
                        // lookup entry matches, the field keeps the value the new SanadradModel
                        // started with.
                        switch (item.Tafzil4Kind)
                        {
                            case 2://مرکز هزینه و طرح
                                foreach (CenterProjectModel item2 in lst_CenterProject)
                                {
                                    if (item2.GID == model.GcbID)
                                    {
                                        SR.GSubDetailID = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 3://شعب
                                foreach (BranchesModel item2 in lst_Branch)
                                {
                                    if (item2.GBranchId == model.GBranchID)
                                    {
                                        SR.GSubDetailID = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 4://گروه کالا
                                foreach (ChattelsKindModel item2 in lst_ChattelsKind)
                                {
                                    if (item2.GChattelsKindID == model.GChattelsKindID)
                                    {
                                        SR.GSubDetailID = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            case 5://تقسیمات دارائی
                                foreach (AssetsDivisionModel item2 in lst_AssetsDivision)
                                {
                                    if (item2.GAssetsDivisionID == model.GDivisionID)
                                    {
                                        SR.GSubDetailID = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            default:
                                SR.GSubDetailID = item.TafzilID4;
                                break;
                        }

                        // The fifth sub-detail field is resolved the same way, with TafzilID5 as
                        // the fixed fallback.
                        switch (item.Tafzil5Kind)
                        {
                            case 2://مرکز هزینه و طرح
                                foreach (CenterProjectModel item2 in lst_CenterProject)
                                {
                                    if (item2.GID == model.GcbID)
                                    {
                                        SR.GSubDetailID5 = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 3://شعب
                                foreach (BranchesModel item2 in lst_Branch)
                                {
                                    if (item2.GBranchId == model.GBranchID)
                                    {
                                        SR.GSubDetailID5 = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 4://گروه کالا
                                foreach (ChattelsKindModel item2 in lst_ChattelsKind)
                                {
                                    if (item2.GChattelsKindID == model.GChattelsKindID)
                                    {
                                        SR.GSubDetailID5 = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            case 5://تقسیمات دارائی
                                foreach (AssetsDivisionModel item2 in lst_AssetsDivision)
                                {
                                    if (item2.GAssetsDivisionID == model.GDivisionID)
                                    {
                                        SR.GSubDetailID5 = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            default:
                                SR.GSubDetailID5 = item.TafzilID5;
                                break;
                        }
                        // The sixth sub-detail field is resolved the same way, with TafzilID6 as
                        // the fixed fallback.
                        switch (item.Tafzil6Kind)
                        {
                            case 2://مرکز هزینه و طرح
                                foreach (CenterProjectModel item2 in lst_CenterProject)
                                {
                                    if (item2.GID == model.GcbID)
                                    {
                                        SR.GSubDetailID6 = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 3://شعب
                                foreach (BranchesModel item2 in lst_Branch)
                                {
                                    if (item2.GBranchId == model.GBranchID)
                                    {
                                        SR.GSubDetailID6 = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 4://گروه کالا
                                foreach (ChattelsKindModel item2 in lst_ChattelsKind)
                                {
                                    if (item2.GChattelsKindID == model.GChattelsKindID)
                                    {
                                        SR.GSubDetailID6 = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            case 5://تقسیمات دارائی
                                foreach (AssetsDivisionModel item2 in lst_AssetsDivision)
                                {
                                    if (item2.GAssetsDivisionID == model.GDivisionID)
                                    {
                                        SR.GSubDetailID6 = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            default:
                                SR.GSubDetailID6 = item.TafzilID6;
                                break;
                        }


                        // The row is added, and the break stops the scan so no further coding rows
                        // for this kind are used.
                        Sanad.lstSanadrad.Add(SR);
                        break;
                    }

                }

                // The credit side mirrors the debit search. For example, a price of 2500 gives a
                // 2500 debit on the lst_Dasteh account and a 2500 credit on the lst_MoeinKol
                // account, so the two sides balance only when both lists contain the kind.
                foreach (var item in lst_MoeinKol)
                {

                    if (item.GKindId == model.GChattelsKindID)
                    {

                        SanadradModel SR = new SanadradModel();
                        SR.AccKind = 1;
                        SR.Credit = demolPrice;
                        SR.Debit = 0;
                        SR.Description = "بابت اسقاط دارائی ثابت به شماره " + AssetsEsghat.AssetsEsghatNo + " تاریخ " + AssetsEsghat.ShamsiDateRegister + " گروه " + model.ChattelsKindName;
                        SR.GAccID = item.GAccId;

                        // The sub-detail fields of the credit row are resolved exactly as for the
                        // debit row, but from this coding row's kinds and fixed IDs.
                        switch (item.Tafzil4Kind)
                        {
                            case 2://مرکز هزینه و طرح
                                foreach (CenterProjectModel item2 in lst_CenterProject)
                                {
                                    if (item2.GID == model.GcbID)
                                    {
                                        SR.GSubDetailID = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 3://شعب
                                foreach (BranchesModel item2 in lst_Branch)
                                {
                                    if (item2.GBranchId == model.GBranchID)
                                    {
                                        SR.GSubDetailID = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 4://گروه کالا
                                foreach (ChattelsKindModel item2 in lst_ChattelsKind)
                                {
                                    if (item2.GChattelsKindID == model.GChattelsKindID)
                                    {
                                        SR.GSubDetailID = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            case 5://تقسیمات دارائی
                                foreach (AssetsDivisionModel item2 in lst_AssetsDivision)
                                {
                                    if (item2.GAssetsDivisionID == model.GDivisionID)
                                    {
                                        SR.GSubDetailID = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            default:
                                SR.GSubDetailID = item.TafzilID4;
                                break;
                        }

                        switch (item.Tafzil5Kind)
                        {
                            case 2://مرکز هزینه و طرح
                                foreach (CenterProjectModel item2 in lst_CenterProject)
                                {
                                    if (item2.GID == model.GcbID)
                                    {
                                        SR.GSubDetailID5 = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 3://شعب
                                foreach (BranchesModel item2 in lst_Branch)
                                {
                                    if (item2.GBranchId == model.GBranchID)
                                    {
                                        SR.GSubDetailID5 = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 4://گروه کالا
                                foreach (ChattelsKindModel item2 in lst_ChattelsKind)
                                {
                                    if (item2.GChattelsKindID == model.GChattelsKindID)
                                    {
                                        SR.GSubDetailID5 = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            case 5://تقسیمات دارائی
                                foreach (AssetsDivisionModel item2 in lst_AssetsDivision)
                                {
                                    if (item2.GAssetsDivisionID == model.GDivisionID)
                                    {
                                        SR.GSubDetailID5 = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            default:
                                SR.GSubDetailID5 = item.TafzilID5;
                                break;
                        }
                        switch (item.Tafzil6Kind)
                        {
                            case 2://مرکز هزینه و طرح
                                foreach (CenterProjectModel item2 in lst_CenterProject)
                                {
                                    if (item2.GID == model.GcbID)
                                    {
                                        SR.GSubDetailID6 = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 3://شعب
                                foreach (BranchesModel item2 in lst_Branch)
                                {
                                    if (item2.GBranchId == model.GBranchID)
                                    {
                                        SR.GSubDetailID6 = item2.GSubDetailID;
                                        break;
                                    }
                                }
                                break;
                            case 4://گروه کالا
                                foreach (ChattelsKindModel item2 in lst_ChattelsKind)
                                {
                                    if (item2.GChattelsKindID == model.GChattelsKindID)
                                    {
                                        SR.GSubDetailID6 = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            case 5://تقسیمات دارائی
                                foreach (AssetsDivisionModel item2 in lst_AssetsDivision)
                                {
                                    if (item2.GAssetsDivisionID == model.GDivisionID)
                                    {
                                        SR.GSubDetailID6 = item2.GSubDetailId;
                                        break;
                                    }
                                }
                                break;
                            default:
                                SR.GSubDetailID6 = item.TafzilID6;
                                break;
                        }


                        Sanad.lstSanadrad.Add(SR);
                        break;
                    }
                }
            }


            // Insert runs for both new and loaded headers, and GSanadID is replaced by the
            // returned value. If every line was skipped, the header is still inserted, with an
            // empty row list.
            Sanad.GSanadID = SanadData.Insert(Sanad, SqlCon, SqlTran, DatabaseName);
            // ConvertTajmieSanad is called on the newly inserted voucher id before that id is
            // linked to the AssetsEsghat.
            SanadData.ConvertTajmieSanad(Sanad.GSanadID, SqlCon, SqlTran, DatabaseName); 

            // The model is updated in memory as well, so the caller sees the new voucher id
            // without reloading.
            AssetsEsghat.GSanadID = Sanad.GSanadID;
            AssetsEsghatDAL.UpdateSanad(AssetsEsghat.GAssetsEsghatID, Sanad.GSanadID, SqlCon, SqlTran, DatabaseName);

        }

        /// <summary>
        /// Uses the GSanadID carried on the model as passed. GuCode goes only to SanadData.Delete.
        /// Unlike SaveSanad, none of these calls receives a connection, transaction or database
        /// name.
        /// </summary>
        public void Delete(AssetsEsghatModel AssetsEsghat, Guid GuCode)
        {

            // Runs while the detail rows still exist, because those rows are deleted only two
            // steps later.
            ChattelsInfoDAL.ReturnFromEsghat(AssetsEsghat.GAssetsEsghatID);
            DemolitionDAL.DeleteByAssetsEsghatID(AssetsEsghat);
            AssetsEsghatDetailDAL.DeleteByAssetsEsghatID(AssetsEsghat.GAssetsEsghatID);
            // The voucher rows are removed before the voucher header, and the AssetsEsghat header
            // is removed last.
            JalnovoAccData.SanadradData.DeleteBySanadID(AssetsEsghat.GSanadID);
            JalnovoAccData.SanadData.Delete(AssetsEsghat.GSanadID, GuCode);
            AssetsEsghatDAL.Delete(AssetsEsghat.GAssetsEsghatID);

        }
    }
}

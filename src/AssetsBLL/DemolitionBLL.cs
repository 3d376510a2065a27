/*
 * Builds a SanadModel from the DemolitionDetailSanadModel rows of one year and month, inserts it,
 * and records its ID against that year and month under kind 2. DeleteSanad reverses this by
 * looking up that ID and removing the rows, the header and the year/month link. Algo 1 takes the
 * account and the three tafzil levels from AssetCodingSanad templates matched by chattels kind;
 * any other Algo value reads them from account fields on each detail row. The returned string is
 * empty on success, holds a refusal message when no rows could be built, or holds warnings when an
 * account is missing or debit and credit differ.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;

using System.Transactions;
using DORSANEX.CommonLibrary;
using JalnovoAccModel;
using DORSANEX.AssetsModel;
using JalnovoAccData;
using DORSANEX.AssetsDAL;
using System.Data;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class DemolitionBLL
    {
        public DemolitionBLL()
        {
        }


        /// <summary>
        /// year must parse with Int32.Parse and month with Byte.Parse, so a non-numeric month or a
        /// value such as "300" throws before anything is read or written. Tajmi asks for
        /// ConvertTajmieSanad to run after the insert.
        /// </summary>
        public string SaveSanad(string year, string month,int Algo,Guid GuCode, bool Tajmi, string SanadDate)
        {

            List<DemolitionDetailSanadModel> LstDemolitionDetailSanadModel = DemolitionDAL.SelectByYearMonth(year, month);

            // Kind 2 is the same key that InsertGSanadIDByYearMonth and DeleteSanad use below, so
            // all three work on the same year/month link.
            Guid GSanadID = DemolitionDAL.SelectGSanadIDByYearMonth(Int32.Parse(year), Byte.Parse(month), 2);

            SanadModel SanadModel = SanadData.Select(GSanadID, null, null, "");

            // When no Sanad is found for the period, a fresh model is used; in both cases the
            // header fields below are overwritten.
            if (SanadModel == null)
                SanadModel = new JalnovoAccModel.SanadModel();
            SanadModel.Count = 0;
            SanadModel.FinancialYear = Int32.Parse(year);
            SanadModel.GOperID = Guid.Empty;
            SanadModel.OperKind = 0xfc;
            SanadModel.OperKindName = "استهلاک اموال";
            SanadModel.SanadDate = SanadDate;
            // month is padded to two digits, so month "7" ends the description with "/07"; every
            // row copies this text as its Description.
            SanadModel.SanadDesc = " سند استهلاک اموال " + year + "/" + month.PadLeft(2, '0');
            SanadModel.SanadNo = "";
            SanadModel.Status = "0";
            SanadModel.CreatedBy = GuCode;
            // CreatedDate is the string AHelper.ToShamsi returns for the current time, not a
            // DateTime.
            SanadModel.CreatedDate = AHelper.ToShamsi(System.DateTime.Now);

            // Replaces any row list on a loaded model, so only the rows built below are inserted.
            SanadModel.lstSanadrad = new List<SanadradModel>();


            // NoAccSanadradCnt, Jame and Warning are filled only by the checks after the row
            // building.
            int NoAccSanadradCnt;
            decimal Jame;
            string Warning;

            if (Algo == 1)
            {
                // Each lookup is loaded once before the loop. Template set 2 supplies the debit
                // rows and set 3 the credit rows.
                List<JalnovoAccModel.CenterProjectModel> LstCenterProjectModel = CenterBaseDAL.SelectAllCenterProject(default(Guid), null, null, "");

                List<AssetsModel.ChattelsKindModel> LstChattelsKindModel = ChattelsKindDAL.SelectAllForSanad();
                List<AssetsModel.AssetsDivisionModel> LstAssetsDivisionModel = AssetsDivisionDAL.SelectAll();


                List<DORSANEX.AssetsModel.AssetCodingSanadModel> LstAssetCodingSanadModel = AssetCodingSanadDAL.SelectByData(2, 1, null, null, "");

                List<DORSANEX.AssetsModel.AssetCodingSanadModel> LstAssetCodingSanadModel2 = AssetCodingSanadDAL.SelectByData(3, 1, null, null, "");

                foreach (DemolitionDetailSanadModel detail in LstDemolitionDetailSanadModel)
                {
                    // A zero DemolPrice produces no rows for that detail.
                    if (detail.DemolPrice == 0)
                        continue;

                    // Only the first template whose GKindId matches the detail's chattels kind is
                    // used, because of the break after Add. If no template matches, no debit row
                    // is made, and the voucher can end up unbalanced.
                    foreach (AssetCodingSanadModel item in LstAssetCodingSanadModel)
                    {
                        if (item.GKindId == detail.GChattelsKindID)
                        {
                            SanadradModel SanadradModel = new SanadradModel();

                            SanadradModel.AccCode = "";
                            SanadradModel.Credit = 0;
                            SanadradModel.Debit = detail.DemolPrice;
                            SanadradModel.Description = SanadModel.SanadDesc;

                            SanadradModel.GAccID = item.GAccId;

                            // Tafzil kind 2 uses the GSubDetailID of the center/project whose GID
                            // equals detail.GcbID (unset if none matches). Kind 3 uses the
                            // detail's GSubDetailID5, kind 4 its GSubDetailID6, and any other kind
                            // the template's fixed TafzilID4.
                            switch (item.Tafzil4Kind)
                            {
                                case 2:
                                    foreach (JalnovoAccModel.CenterProjectModel ice in LstCenterProjectModel)
                                    {
                                        if (ice.GID == detail.GcbID)
                                        {
                                            SanadradModel.GSubDetailID = ice.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;

                                case 3:
                                    SanadradModel.GSubDetailID = detail.GSubDetailID5;
                                    break;

                                case 4:
                                    SanadradModel.GSubDetailID = detail.GSubDetailID6;
                                    break;

                                default:
                                    SanadradModel.GSubDetailID = item.TafzilID4;
                                    break;
                            }


                            // Level 5 follows the same kind rules as level 4, with the template's
                            // TafzilID5 as the fixed fallback.
                            switch (item.Tafzil5Kind)
                            {
                                case 2:
                                    foreach (JalnovoAccModel.CenterProjectModel ice in LstCenterProjectModel)
                                    {
                                        if (ice.GID == detail.GcbID)
                                        {
                                            SanadradModel.GSubDetailID5 = ice.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;

                                case 3:
                                    SanadradModel.GSubDetailID5 = detail.GSubDetailID5;
                                    break;

                                case 4:
                                    SanadradModel.GSubDetailID5 = detail.GSubDetailID6;
                                    break;

                                default:
                                    SanadradModel.GSubDetailID5 = item.TafzilID5;
                                    break;
                            }


                            // Level 6 follows the same kind rules, with the template's TafzilID6
                            // as the fixed fallback.
                            switch (item.Tafzil6Kind)
                            {
                                case 2:
                                    foreach (JalnovoAccModel.CenterProjectModel ice in LstCenterProjectModel)
                                    {
                                        if (ice.GID == detail.GcbID)
                                        {
                                            SanadradModel.GSubDetailID6 = ice.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;

                                case 3:
                                    SanadradModel.GSubDetailID6 = detail.GSubDetailID5;
                                    break;

                                case 4:
                                    SanadradModel.GSubDetailID6 = detail.GSubDetailID6;
                                    break;

                                default:
                                    SanadradModel.GSubDetailID6 = item.TafzilID6;
                                    break;
                            }

                            SanadModel.lstSanadrad.Add(SanadradModel);
                            break;
                        }
                    }

                    // The credit side mirrors the debit side with template set 3, posting the same
                    // DemolPrice as Credit.
                    foreach (AssetCodingSanadModel item in LstAssetCodingSanadModel2)
                    {
                        if (item.GKindId == detail.GChattelsKindID)
                        {
                            SanadradModel SanadradModel = new SanadradModel();

                            SanadradModel.AccCode = "";
                            SanadradModel.Credit = detail.DemolPrice;
                            SanadradModel.Debit = 0;
                            SanadradModel.Description = SanadModel.SanadDesc;

                            SanadradModel.GAccID = item.GAccId;

                            switch (item.Tafzil4Kind)
                            {
                                case 2:
                                    foreach (JalnovoAccModel.CenterProjectModel ice in LstCenterProjectModel)
                                    {
                                        if (ice.GID == detail.GcbID)
                                        {
                                            SanadradModel.GSubDetailID = ice.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;

                                case 3:
                                    SanadradModel.GSubDetailID = detail.GSubDetailID5;
                                    break;

                                // Unlike every other level-4 case 4, the credit side takes the
                                // GSubDetailId of the ChattelsKindModel whose kind matches the
                                // detail, not detail.GSubDetailID6.
                                case 4:
                                    foreach (ChattelsKindModel ice in LstChattelsKindModel)
                                    {
                                        if (ice.GChattelsKindID == detail.GChattelsKindID)
                                        {
                                            SanadradModel.GSubDetailID = ice.GSubDetailId;
                                            break;
                                        }
                                    }
                                    break;

                                default:
                                    SanadradModel.GSubDetailID = item.TafzilID4;
                                    break;
                            }


                            switch (item.Tafzil5Kind)
                            {
                                case 2: //مرکز هزینه طرح
                                    foreach (JalnovoAccModel.CenterProjectModel ice in LstCenterProjectModel)
                                    {
                                        if (ice.GID == detail.GcbID)
                                        {
                                            SanadradModel.GSubDetailID5 = ice.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;

                                case 3:
                                    SanadradModel.GSubDetailID5 = detail.GSubDetailID5;
                                    break;

                                case 4:
                                    SanadradModel.GSubDetailID5 = detail.GSubDetailID6;
                                    break;

                                default:
                                    SanadradModel.GSubDetailID5 = item.TafzilID5;
                                    break;
                            }


                            switch (item.Tafzil6Kind)
                            {
                                case 2:
                                    foreach (JalnovoAccModel.CenterProjectModel ice in LstCenterProjectModel)
                                    {
                                        if (ice.GID == detail.GcbID)
                                        {
                                            SanadradModel.GSubDetailID6 = ice.GSubDetailID;
                                            break;
                                        }
                                    }
                                    break;

                                case 3:
                                    SanadradModel.GSubDetailID6 = detail.GSubDetailID5;
                                    break;

                                case 4:
                                    SanadradModel.GSubDetailID6 = detail.GSubDetailID6;
                                    break;

                                default:
                                    SanadradModel.GSubDetailID6 = item.TafzilID6;
                                    break;
                            }

                            SanadModel.lstSanadrad.Add(SanadradModel);
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (DemolitionDetailSanadModel detail in LstDemolitionDetailSanadModel)
                {
                    // A detail needs a price and both a cost account and an EA account. Every
                    // detail that passes therefore yields exactly two rows of equal amount, one
                    // debit and one credit.
                    if (detail.DemolPrice == 0 ||
                        detail.CostGAccID == default(Guid) ||
                        detail.EAGAccID == default(Guid))
                        continue;

                    SanadradModel SanadradModel = new SanadradModel();


                    SanadradModel.AccCode = "";
                    SanadradModel.Credit = 0;
                    SanadradModel.Debit = detail.DemolPrice;
                    SanadradModel.Description = SanadModel.SanadDesc;

                    SanadradModel.GAccID = detail.CostGAccID;

                    // Kind 1 uses the fixed ID stored on the detail for this side and level. Kind
                    // 2 uses the detail's VcpSubDetailID, kinds 3 and 4 use GSubDetailID5 and
                    // GSubDetailID6, and any other kind clears the level to Guid.Empty.
                    switch (detail.CostTafzil4Kind)
                    {
                        case 1: //شناور
                            SanadradModel.GSubDetailID = detail.CostTafzilID4;
                            break;
                        case 2: //مرکز هزینه / طرح
                            SanadradModel.GSubDetailID = detail.VcpSubDetailID;
                            break;
                        case 3: //مرکز هزینه تخصیصی اموال
                            SanadradModel.GSubDetailID = detail.GSubDetailID5;
                            break;
                        case 4: //واحد مسئول تخصیص اموال
                            SanadradModel.GSubDetailID = detail.GSubDetailID6;
                            break;
                        default:
                            SanadradModel.GSubDetailID = default(Guid);
                            break;
                    }

                    switch (detail.CostTafzil5Kind)
                    {
                        case 1: //شناور
                            SanadradModel.GSubDetailID5 = detail.CostTafzilID5;
                            break;
                        case 2: //مرکز هزینه / طرح
                            SanadradModel.GSubDetailID5 = detail.VcpSubDetailID;
                            break;
                        case 3: //مرکز هزینه تخصیصی اموال
                            SanadradModel.GSubDetailID5 = detail.GSubDetailID5;
                            break;
                        case 4: //واحد مسئول تخصیص اموال
                            SanadradModel.GSubDetailID5 = detail.GSubDetailID6;
                            break;
                        default:
                            SanadradModel.GSubDetailID5 = default(Guid);
                            break;
                    }

                    switch (detail.CostTafzil6Kind)
                    {
                        case 1: //شناور
                            SanadradModel.GSubDetailID6 = detail.CostTafzilID6;
                            break;
                        case 2: //مرکز هزینه / طرح
                            SanadradModel.GSubDetailID6 = detail.VcpSubDetailID;
                            break;
                        case 3: //مرکز هزینه تخصیصی اموال
                            SanadradModel.GSubDetailID6 = detail.GSubDetailID5;
                            break;
                        case 4: //واحد مسئول تخصیص اموال
                            SanadradModel.GSubDetailID6 = detail.GSubDetailID6;
                            break;
                        default:
                            SanadradModel.GSubDetailID6 = default(Guid);
                            break;
                    }


                    SanadModel.lstSanadrad.Add(SanadradModel);






                    // The variable is reused for a new object, so the debit row already added
                    // stays unchanged. This row credits the EA account with the same amount.
                    SanadradModel = new SanadradModel();

                    SanadradModel.AccCode = "";
                    SanadradModel.Credit = detail.DemolPrice;
                    SanadradModel.Debit = 0;
                    SanadradModel.Description = SanadModel.SanadDesc;

                    SanadradModel.GAccID = detail.EAGAccID;

                    switch (detail.EATafzil4Kind)
                    {
                        case 1: //شناور
                            SanadradModel.GSubDetailID = detail.EATafzilID4;
                            break;
                        case 2: //مرکز هزینه / طرح
                            SanadradModel.GSubDetailID = detail.VcpSubDetailID;
                            break;
                        case 3: //مرکز هزینه تخصیصی اموال
                            SanadradModel.GSubDetailID = detail.GSubDetailID5;
                            break;
                        case 4: //واحد مسئول تخصیص اموال
                            SanadradModel.GSubDetailID = detail.GSubDetailID6;
                            break;
                        default:
                            SanadradModel.GSubDetailID = default(Guid);
                            break;
                    }

                    switch (detail.EATafzil5Kind)
                    {
                        case 1: //شناور
                            SanadradModel.GSubDetailID5 = detail.EATafzilID5;
                            break;
                        case 2: //مرکز هزینه / طرح
                            SanadradModel.GSubDetailID5 = detail.VcpSubDetailID;
                            break;
                        case 3: //مرکز هزینه تخصیصی اموال
                            SanadradModel.GSubDetailID5 = detail.GSubDetailID5;
                            break;
                        case 4: //واحد مسئول تخصیص اموال
                            SanadradModel.GSubDetailID5 = detail.GSubDetailID6;
                            break;
                        default:
                            SanadradModel.GSubDetailID5 = default(Guid);
                            break;
                    }

                    switch (detail.EATafzil6Kind)
                    {
                        case 1: //شناور
                            SanadradModel.GSubDetailID6 = detail.EATafzilID6;
                            break;
                        case 2: //مرکز هزینه / طرح
                            SanadradModel.GSubDetailID6 = detail.VcpSubDetailID;
                            break;
                        case 3: //مرکز هزینه تخصیصی اموال
                            SanadradModel.GSubDetailID6 = detail.GSubDetailID5;
                            break;
                        case 4: //واحد مسئول تخصیص اموال
                            SanadradModel.GSubDetailID6 = detail.GSubDetailID6;
                            break;
                        default:
                            SanadradModel.GSubDetailID6 = default(Guid);
                            break;
                    }


                    SanadModel.lstSanadrad.Add(SanadradModel);                    
                }
            }



            // When no rows were built, nothing is inserted and any existing year/month link is
            // left as it is.
            if (SanadModel.lstSanadrad.Count == 0)
                return "هیچ آیتمی برای ثبت سند نیست. ممکن است که تنظیمات ثبت سند انجام نشده باشد و الگوی ثبت سند موجود نباشد.";
            else
            {
                // Counts rows with no account and sums Debit minus Credit. For example, a detail
                // of 500 that matched only a debit template leaves Jame at 500, and the imbalance
                // warning is added.
                NoAccSanadradCnt = 0;
                Jame = 0;
                Warning = "";
                foreach (var item in SanadModel.lstSanadrad)
                {
                    if (item.GAccID == default(Guid))
                        NoAccSanadradCnt += 1;

                    Jame += item.Debit - item.Credit;
                }
                // Neither warning stops the insert; the Sanad is still stored. If only the
                // imbalance warning applies, the returned text starts with a line break.
                if (NoAccSanadradCnt > 0)
                    Warning = "الگوی ثبت سند ناقص می باشد و برخی آیتمها، دارای حساب مشخص نمی باشند. لطفا پس از بررسی الگوی سند، مجددا سعی نمائید!";

                if (Jame != 0)
                    Warning += "\r\nسند استهلاک تراز نمی باشد و بصورت یادداشت ثبت میگردد. لطفا پس از بررسی الگوی سند، مجددا سعی نمائید!";

                // GSanadID now holds the ID of the newly inserted Sanad, not the one looked up
                // earlier.
                GSanadID = SanadData.Insert(SanadModel);

                // Stores the link so that a later SaveSanad or DeleteSanad for this year and month
                // finds this Sanad.
                DemolitionDAL.InsertGSanadIDByYearMonth(Int32.Parse(year), Byte.Parse(month), 2, GSanadID);
                if (Tajmi)
                    SanadData.ConvertTajmieSanad(GSanadID);

                // An empty string means rows were inserted with every account set and debit equal
                // to credit.
                return Warning;
            }
        }

        /// <summary>
        /// Works from the kind 2 year/month link. The rows are deleted first, then the header with
        /// GuCode, then the link itself. year and month parse the same way as in SaveSanad.
        /// </summary>
        public void DeleteSanad(string year, string month,Guid GuCode)
        {
            Guid GSanadID = DemolitionDAL.SelectGSanadIDByYearMonth(Int32.Parse(year), Byte.Parse(month), 2);

            SanadradData.DeleteBySanadID(GSanadID);

            SanadData.Delete(GSanadID,GuCode);

            DemolitionDAL.DeleteGSanadIDInYearMonthSanad(GSanadID);
        }
    }
}

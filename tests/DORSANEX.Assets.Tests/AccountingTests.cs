/*
 * Each test drives the asset business layer against the test database from DbTest and checks the
 * vouchers (Sanad rows) it posts for purchase receipts, scrapping, exits from the organisation and
 * monthly depreciation. The constructor makes an asset kind, and Coding links a coding type of
 * that kind to an account. Asset and Depreciate seed assets with a buy price and depreciation
 * rows. Each test then reads a voucher back and uses Side to sum its debits and credits per
 * account, while Vouchers counts every voucher present.
 */
using DORSANEX.AssetsBLL;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
using DORSANEX.CommonLibrary;
using JalnovoAccData;
using JalnovoAccModel;
using Xunit;

namespace DORSANEX.Assets.Tests
{
    public class AccountingTests : DbTest
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own kind; every
        /// coding, asset and receipt item below is attached to it.
        /// </summary>
        private readonly Guid kind;
        private readonly Guid user = Guid.NewGuid();
        /// <summary>
        /// Random account ids: nothing here creates matching account rows, and the tests only
        /// compare them with GAccID on voucher rows.
        /// </summary>
        private readonly Guid cost = Guid.NewGuid(), expense = Guid.NewGuid(), accumulated = Guid.NewGuid();

        public AccountingTests()
        {
            kind = new ChattelsKindBLL().Insert(new ChattelsKindModel { ChattelsKindName = "cars", GSubDetailId = Guid.NewGuid() });
        }

        /// <summary>
        /// The type number selects which role the account takes in a voucher; the tests pair types
        /// with the accounts they later look up, such as 1 with cost, 2 with expense and 3 with
        /// accumulated. tafzil4Kind defaults to 0, and the tests vary it to pick which sub-detail a
        /// voucher row carries.
        /// </summary>
        private Guid Coding(int type, Guid account, int tafzil4Kind = 0)
        {
            return new AssetCodingSanadBLL().Insert(new AssetCodingSanadModel { CodingType = type, IsActive = 1, GKindId = kind, GAccId = account, Tafzil4Kind = tafzil4Kind, TafzilID4 = Guid.NewGuid() });
        }

        /// <summary>
        /// Leaving GcbID or GBranchID at default stores Guid.Empty. For example, Asset(1000, 300)
        /// gives a buy price of 1000 and one depreciation row of 300 in month 02 of 1404, so its
        /// book value is 700.
        /// </summary>
        private Guid Asset(decimal price, decimal depreciated, Guid GcbID = default, Guid GBranchID = default)
        {
            Guid asset = ChattelsInfoDAL.Insert(new ChattelsInfoModel { ChattelsNo = "000001", PlaqueNo = "000001", GChattelsKindID = kind, BuyPrice = price, GcbID = GcbID, GBranchID = GBranchID });
            if (depreciated != 0)
                Depreciate(asset, depreciated, "1404", "02", GcbID);
            return asset;
        }

        /// <summary>
        /// Each call adds a separate demolition header with one detail row, whose FromDate is the
        /// first of the given month converted with AHelper.ToMiladi.
        /// </summary>
        private static void Depreciate(Guid asset, decimal price, string year, string month, Guid GcbID = default)
        {
            Guid demolition = DemolitionDAL.Insert(new DemolitionModel { DemolYear = year, DemolMonth = month });
            DemolitionDAL.InsertDetail(demolition, new List<DemolitionDetailModel> { new DemolitionDetailModel { DemolPrice = price, GChattelsId = asset, GcbID = GcbID, FromDate = AHelper.ToMiladi(year + "/" + month + "/01") } });
        }

        /// <summary>
        /// This counts the whole Sanad table, not only the vouchers of one step.
        /// </summary>
        private static int Vouchers() => Convert.ToInt32(SqlHelper.Scalar("SELECT COUNT(*) FROM Sanad"));

        /// <summary>
        /// Returns (debit total, credit total) over every row posted to the account; an account
        /// with no rows gives (0, 0).
        /// </summary>
        private static (decimal, decimal) Side(SanadModel sanad, Guid account) =>
            (sanad.lstSanadrad.Where(r => r.GAccID == account).Sum(r => r.Debit), sanad.lstSanadrad.Where(r => r.GAccID == account).Sum(r => r.Credit));

        /// <summary>
        /// The given items are changed in place: each gets this kind and an empty TakmilDetail. The
        /// date is the first of month 03 of the year. GMoinId is a fresh id, and the tests find the
        /// supplier's credit under it.
        /// </summary>
        private ReceiptAssetsModel Receipt(int year, params ReceiptAssetsItemModel[] items)
        {
            foreach (ReceiptAssetsItemModel item in items)
            {
                item.GChattelsKindID = kind;
                item.TakmilDetail = new TakmilDetailModel();
            }
            return new ReceiptAssetsModel { ReceiptAssetsNo = "7", ReceiptAssetsDate = year + "/03/01", ReceiptAssetsDesc = "purchase", GCreatedBy = user, GMoinId = Guid.NewGuid(),
                GCustID = Guid.NewGuid(), FinancialYear = year, MasterTakmilDetail = new TakmilDetailModel(), lstReceiptAssetsItem = items.ToList(), lstOtherCostAssets = new List<OtherCostAssetsModel>() };
        }

        [Fact]
        public void AssetKindCodingsKeepTheirRows()
        {
            AssetCodingSanadBLL bll = new AssetCodingSanadBLL();
            Guid id = Coding(2, expense, 4);
            AssetCodingSanadModel read = bll.Select(new AssetCodingSanadModel { AssetCodingSanadId = id });
            Assert.Equal(expense, read.GAccId);
            Assert.Single(bll.SelectAll());
            Assert.Single(bll.SelectAllByDataSet().Tables[0].Rows);
            read.GAccId = accumulated;
            bll.Update(read);
            Assert.Equal(accumulated, AssetCodingSanadDAL.SelectByData(2, 1).Single().GAccId);
            bll.Delete(read);
            Assert.Empty(bll.SelectAll());
        }

        [Fact]
        public void ReceiptCreatesNumberedAssetsAndItsPurchaseVoucher()
        {
            // An existing asset is renumbered to 000007 with plaque 000020, so the receipt's three
            // new assets are expected to continue from those numbers: 000008 to 000010 and plaques
            // 000021 to 000023.
            Asset(1, 0);
            SqlHelper.Execute("UPDATE ChattelsInfo SET ChattelsNo = '000007', PlaqueNo = '000020'");
            Coding(1, cost);
            ReceiptAssetsBLL bll = new ReceiptAssetsBLL();
            // Quantities 2 and 1 create three assets. The van's TotalPrice of 2000 splits into
            // 1000 per unit, which is the order checked in the price assertion.
            ReceiptAssetsModel receipt = Receipt(1404, new ReceiptAssetsItemModel { KalaName = "van", Quantityv1 = 2, TotalPrice = 2000 }, new ReceiptAssetsItemModel { KalaName = "car", Quantityv1 = 1, TotalPrice = 500 });
            Guid id = bll.Insert(receipt);

            List<ChattelsInfoModel> assets = ChattelsInfoDAL.SelectAll().Where(c => c.GReceiptAssetsID == id).ToList();
            Assert.Equal(new[] { "000008", "000009", "000010" }, assets.Select(c => c.ChattelsNo));
            Assert.Equal(new[] { "000021", "000022", "000023" }, assets.Select(c => c.PlaqueNo));
            Assert.Equal(new[] { 1000m, 1000m, 500m }, assets.Select(c => c.BuyPrice));
            // Every asset that the receipt creates is expected to have status code 3.
            Assert.All(assets, c => Assert.Equal(3, c.AssetsStatusCode));
            ReceiptAssetsModel read = bll.Select(new ReceiptAssetsModel { GReceiptAssetsID = id });
            Assert.Equal(2, read.lstReceiptAssetsItem.Count);
            Assert.Equal("cars", read.lstReceiptAssetsItem[0].ChattelsKindName);
            SanadModel sanad = SanadData.Select(read.GSanadID);
            Assert.Equal(181, sanad.OperKind);
            // Cost is debited with 2000 + 500 = 2500, and the supplier account is credited with
            // the same amount.
            Assert.Equal((2500m, 0m), Side(sanad, cost));
            Assert.Equal((0m, 2500m), Side(sanad, receipt.GMoinId));

            // The read model gets fresh empty TakmilDetail objects, the same as Receipt gives on
            // insert.
            read.MasterTakmilDetail = new TakmilDetailModel();
            read.lstReceiptAssetsItem.ForEach(i => i.TakmilDetail = new TakmilDetailModel());
            read.lstReceiptAssetsItem.RemoveAll(i => i.KalaName == "van");
            read.lstOtherCostAssets.Add(new OtherCostAssetsModel { GMoinId = expense, Price = 100, Description = "carriage" });
            // After the van is removed, only the car's 500 remains. The 100 of carriage is
            // credited to expense, which leaves 500 - 100 = 400 credited to the supplier.
            bll.Update(read, user, true);
            // Both van assets are expected to be gone, and the car is the receipt's only asset.
            Assert.Single(ChattelsInfoDAL.SelectAll(), c => c.GReceiptAssetsID == id);
            sanad = SanadData.Select(read.GSanadID);
            Assert.Equal((0m, 100m), Side(sanad, expense));
            Assert.Equal((0m, 400m), Side(sanad, receipt.GMoinId));
            Assert.Single(bll.Select(read).lstOtherCostAssets);

            // Deleting takes back the header, its items, the car asset and the voucher; only the
            // renumbered seed asset remains.
            bll.Delete(bll.Select(read), user, true);
            Assert.Null(ReceiptAssetsDAL.Select(id));
            Assert.Empty(ReceiptAssetsItemDAL.SelectByGReceiptAssetsID(id));
            Assert.Single(ChattelsInfoDAL.SelectAll());
            Assert.Equal(0, Vouchers());
        }

        [Fact]
        public void ReceiptVoucherWithVatBalancesAndItsOtherCostIsKept()
        {
            Guid tax = Guid.NewGuid();
            Coding(1, cost);
            Coding(9, tax);
            Coding(10, Guid.NewGuid());
            // A TotalPrice of 1090 includes 90 of VAT, so cost is debited 1000 and tax 90. With 50
            // credited to expense, the other credits must total 1040 for the voucher to balance.
            ReceiptAssetsModel receipt = Receipt(1404, new ReceiptAssetsItemModel { KalaName = "van", Quantityv1 = 1, TotalPrice = 1090, VATPrice = 90 });
            receipt.lstOtherCostAssets.Add(new OtherCostAssetsModel { GMoinId = expense, Price = 50, Description = "carriage" });
            Guid id = new ReceiptAssetsBLL().Insert(receipt);

            SanadModel sanad = SanadData.Select(ReceiptAssetsDAL.Select(id).GSanadID);
            Assert.Equal(sanad.lstSanadrad.Sum(r => r.Debit), sanad.lstSanadrad.Sum(r => r.Credit));
            Assert.Equal((1000m, 0m), Side(sanad, cost));
            Assert.Equal((90m, 0m), Side(sanad, tax));
            Assert.Equal((0m, 50m), Side(sanad, expense));
            Assert.Equal(50m, new ReceiptAssetsBLL().Select(new ReceiptAssetsModel { GReceiptAssetsID = id }).lstOtherCostAssets.Single().Price);
        }

        /// <summary>
        /// Sets the asset to status 4 through the DAL, because the header and detail are inserted
        /// directly here.
        /// </summary>
        private AssetsEsghatModel Scrap(Guid asset)
        {
            AssetsEsghatBLL bll = new AssetsEsghatBLL();
            DateTime date = AHelper.ToMiladi("1404/05/10");
            Guid id = bll.Insert(new AssetsEsghatModel { AssetsEsghatNo = "12", AssetsEsghatLetterNo = "L-12", DateRegister = date, DateLetter = date });
            AssetsEsghatDetailDAL.Insert(id, asset);
            ChattelsInfoDAL.ChangeStatusCode(asset, 4);
            return bll.Select(new AssetsEsghatModel { GAssetsEsghatID = id });
        }

        [Fact]
        public void ScrapPostsTheRemainingValueAndDeleteTakesItBack()
        {
            Guid centre = Guid.NewGuid(), centreDetail = Guid.NewGuid();
            // The centre row supplies centreDetail, which the test expects on the expense row
            // because the asset's GcbID and depreciation point at this centre.
            SqlHelper.Execute("INSERT INTO CenterProject (GID, CenterProjectName, GSubDetailID) VALUES (@centre, 'workshop', @centreDetail)", new { centre, centreDetail });
            Coding(2, expense, 2);
            Coding(3, accumulated, 4);
            Guid asset = Asset(1000, 300, centre);
            AssetsEsghatBLL bll = new AssetsEsghatBLL();
            AssetsEsghatModel esghat = Scrap(asset);

            // Book value 1000 - 300 = 700 is expected as an expense debit under the centre's
            // sub-detail and an accumulated credit under the kind's sub-detail. The asset's last
            // depreciation price then reads 0.
            bll.SaveSanad(esghat, 1404, user);
            SanadModel sanad = SanadData.Select(bll.Select(esghat).GSanadID);
            Assert.Equal(183, sanad.OperKind);
            Assert.Equal("1404/05/10", sanad.SanadDate);
            Assert.Equal((700m, 0m), Side(sanad, expense));
            Assert.Equal(centreDetail, sanad.lstSanadrad.Single(r => r.GAccID == expense).GSubDetailID);
            Assert.Equal((0m, 700m), Side(sanad, accumulated));
            Assert.Equal(ChattelsKindDAL.Select(kind).GSubDetailId, sanad.lstSanadrad.Single(r => r.GAccID == accumulated).GSubDetailID);
            Assert.Equal(0m, DemolitionDAL.SelectLastPrice(asset));

            // Deleting the scrap is expected to restore status 0 and the 700 last price, and to
            // remove the voucher.
            bll.Delete(bll.Select(esghat), user);
            Assert.Equal(0, ChattelsInfoDAL.Select(asset).AssetsStatusCode);
            Assert.Equal(700m, DemolitionDAL.SelectLastPrice(asset));
            Assert.Equal(0, Vouchers());
            Assert.Empty(bll.SelectAll());
        }

        [Fact]
        public void ScrapVoucherSavedTwiceIsOneVoucher()
        {
            Coding(2, expense);
            Coding(3, accumulated);
            Guid asset = Asset(1000, 0);
            AssetsEsghatModel esghat = Scrap(asset);
            new AssetsEsghatBLL().SaveSanad(esghat, 1404, user);
            // The second save passes a freshly selected model, so it already carries the voucher
            // id from the first save. The count assertion expects that voucher to be replaced, not
            // duplicated.
            new AssetsEsghatBLL().SaveSanad(new AssetsEsghatBLL().Select(esghat), 1404, user);
            Assert.Equal(1, Vouchers());
            // With no depreciation, the whole buy price of 1000 is expected on expense.
            Assert.Equal((1000m, 0m), Side(SanadData.Select(new AssetsEsghatBLL().Select(esghat).GSanadID), expense));
            Assert.Equal(0m, DemolitionDAL.SelectLastPrice(asset));
        }

        /// <summary>
        /// Adds an exit reason named sold, a sale header with its sale and result accounts for
        /// 1404, and one detail row giving the exit price of this asset.
        /// </summary>
        private AssetsExitFromOrganModel Exit(Guid asset, decimal price, Guid sale, Guid result)
        {
            Guid reason = new ExitOfOrganizationBLL().Insert(new ExitOfOrganizationModel { ExitOfOrganizationName = "sold" });
            AssetsExitFromOrganBLL bll = new AssetsExitFromOrganBLL();
            Guid id = bll.Insert(new AssetsExitFromOrganModel { AssetsExitFromOrganNo = "5", DateRegister = AHelper.ToMiladi("1404/06/01"), DateLetter = AHelper.ToMiladi("1404/06/01"),
                GExitOfOrganizationID = reason, ForSale = true, GAccID = sale, GAccIDCB = result, FinancialYear = 1404 }, null, null);
            new AssetsExitFromOrganDetailBLL().Insert(new AssetsExitFromOrganDetailModel { GAssetsExitFromOrganID = id, GChattelsID = asset, AssetsExitPrice = price });
            return bll.Select(new AssetsExitFromOrganModel { GAssetsExitFromOrganID = id });
        }

        [Fact]
        public void ExitPostsSaleCostDepreciationAndGainAndStatusTwoRemovesIt()
        {
            Guid sale = Guid.NewGuid(), result = Guid.NewGuid();
            Coding(1, cost);
            Coding(3, accumulated);
            Coding(7, Guid.NewGuid());
            AssetsExitFromOrganBLL bll = new AssetsExitFromOrganBLL();
            AssetsExitFromOrganModel exit = Exit(Asset(1000, 300), 800, sale, result);

            // Mode 1 posts: accumulated 300 debit, cost 1000 credit, sale price 800 debit. Book
            // value is 700, so the gain of 800 - 700 = 100 is credited to result, and 300 + 800 =
            // 1000 + 100.
            bll.SaveSanad(exit, 1, user, null, null, "");
            SanadModel sanad = SanadData.Select(bll.Select(exit).GSanadID);
            Assert.Equal(182, sanad.OperKind);
            Assert.EndsWith("sold", sanad.SanadDesc);
            Assert.Equal((300m, 0m), Side(sanad, accumulated));
            Assert.Equal((0m, 1000m), Side(sanad, cost));
            Assert.Equal((800m, 0m), Side(sanad, sale));
            Assert.Equal((0m, 100m), Side(sanad, result));

            // Mode 2 is expected to remove the voucher and clear GSanadID on the header.
            bll.SaveSanad(exit, 2, user, null, null, "");
            Assert.Equal(Guid.Empty, bll.Select(exit).GSanadID);
            Assert.Equal(0, Vouchers());
            new AssetsExitFromOrganDetailBLL().Delete(exit.lstAssetsExitFromOrgans[0]);
            Assert.Empty(bll.Select(exit).lstAssetsExitFromOrgans);
        }

        [Fact]
        public void ExitBelowBookValuePostsALossAndWithoutAnExitCodingNoVoucher()
        {
            Guid sale = Guid.NewGuid(), result = Guid.NewGuid();
            Coding(1, cost);
            AssetsExitFromOrganBLL bll = new AssetsExitFromOrganBLL();
            AssetsExitFromOrganModel exit = Exit(Asset(1000, 0), 600, sale, result);
            // Without a type 7 coding, no voucher is expected.
            bll.SaveSanad(exit, 1, user, null, null, "");
            Assert.Equal(0, Vouchers());

            Coding(7, Guid.NewGuid());
            bll.SaveSanad(exit, 1, user, null, null, "");
            // This reads GSanadID from the model that was passed in, so SaveSanad is expected to
            // write the voucher id back into it. Book value is 1000 and price 600, so a loss of
            // 400 is debited to result.
            Assert.Equal((400m, 0m), Side(SanadData.Select(exit.GSanadID), result));

            // This asset belongs to a kind with no codings and has no exit price. The voucher must
            // still balance, and result must stay at 400.
            Guid uncoded = ChattelsInfoDAL.Insert(new ChattelsInfoModel { ChattelsNo = "000002", PlaqueNo = "000002", GChattelsKindID = Guid.NewGuid(), BuyPrice = 500 });
            Depreciate(uncoded, 200, "1404", "02");
            new AssetsExitFromOrganDetailBLL().Insert(new AssetsExitFromOrganDetailModel { GAssetsExitFromOrganID = exit.GAssetsExitFromOrganID, GChattelsID = uncoded });
            bll.SaveSanad(bll.Select(exit), 1, user, null, null, "");
            SanadModel sanad = SanadData.Select(exit.GSanadID);
            Assert.Equal(sanad.lstSanadrad.Sum(r => r.Debit), sanad.lstSanadrad.Sum(r => r.Credit));
            Assert.Equal((400m, 0m), Side(sanad, result));
        }

        [Fact]
        public void MonthlyDepreciationVoucherIsPostedReplacedAndDeleted()
        {
            Guid centre = Guid.NewGuid(), centreDetail = Guid.NewGuid(), branch = Guid.NewGuid(), branchDetail = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO CenterProject (GID, CenterProjectName, GSubDetailID) VALUES (@centre, 'workshop', @centreDetail)", new { centre, centreDetail });
            SqlHelper.Execute("INSERT INTO Branches (GBranchId, BranchName, GSubDetailID) VALUES (@branch, 'north', @branchDetail)", new { branch, branchDetail });
            Coding(2, expense, 2);
            Coding(3, accumulated, 4);
            // The asset is bound to the centre and the branch, and its 100 of depreciation for
            // 1404/05 is tagged with the centre.
            Depreciate(Asset(1000, 0, centre, branch), 100, "1404", "05", centre);
            DemolitionBLL bll = new DemolitionBLL();

            // An empty string is the expected reply on success. The voucher gets OperKind 252, and
            // the expense row carries the centre's sub-detail.
            Assert.Equal("", bll.SaveSanad("1404", "5", 1, user, true, "1404/05/31"));
            Guid id = DemolitionDAL.SelectGSanadIDByYearMonth(1404, 5, 2);
            SanadModel sanad = SanadData.Select(id);
            Assert.Equal(252, sanad.OperKind);
            Assert.Equal((100m, 0m), Side(sanad, expense));
            Assert.Equal(centreDetail, sanad.lstSanadrad.Single(r => r.GAccID == expense).GSubDetailID);
            Assert.Equal(ChattelsKindDAL.Select(kind).GSubDetailId, sanad.lstSanadrad.Single(r => r.GAccID == accumulated).GSubDetailID);

            // Saving the month again with these arguments is expected to replace the same voucher
            // under the same id. The accumulated row now carries the branch's sub-detail instead
            // of the kind's.
            Assert.Equal("", bll.SaveSanad("1404", "5", 2, user, false, "1404/05/31"));
            Assert.Equal(id, DemolitionDAL.SelectGSanadIDByYearMonth(1404, 5, 2));
            Assert.Equal(1, Vouchers());
            sanad = SanadData.Select(id);
            Assert.Equal((0m, 100m), Side(sanad, accumulated));
            Assert.Equal(branchDetail, sanad.lstSanadrad.Single(r => r.GAccID == accumulated).GSubDetailID);

            // Deleting the month's voucher clears the stored id and leaves no vouchers.
            bll.DeleteSanad("1404", "5", user);
            Assert.Equal(Guid.Empty, DemolitionDAL.SelectGSanadIDByYearMonth(1404, 5, 2));
            Assert.Equal(0, Vouchers());
        }

        [Fact]
        public void MonthlyDepreciationWarnsOfAnEmptyMonthAndAnUnbalancedVoucher()
        {
            Coding(2, expense);
            Depreciate(Asset(1000, 0), 100, "1404", "05");
            DemolitionBLL bll = new DemolitionBLL();
            // Month 6 has no depreciation, so a message is expected and no voucher is posted.
            Assert.NotEqual("", bll.SaveSanad("1404", "6", 1, user, true, "1404/06/31"));
            Assert.Equal(0, Vouchers());
            // Only expense is coded, so a message is expected here too, yet a voucher is still
            // posted.
            Assert.NotEqual("", bll.SaveSanad("1404", "5", 1, user, true, "1404/05/31"));
            Assert.Equal(1, Vouchers());
        }

        [Fact]
        public void AssetVouchersAreListedByYear()
        {
            Coding(1, cost);
            // Two receipts in different years; the listing for 1404 must return only the 1404
            // voucher.
            new ReceiptAssetsBLL().Insert(Receipt(1404, new ReceiptAssetsItemModel { KalaName = "van", Quantityv1 = 1, TotalPrice = 100 }));
            new ReceiptAssetsBLL().Insert(Receipt(1403, new ReceiptAssetsItemModel { KalaName = "car", Quantityv1 = 1, TotalPrice = 100 }));
            AsnadAssetsModel voucher = new AsnadAssetsBLL().SelectAll(new AsnadAssetsModel(), 1404).Single();
            Assert.Equal(181, voucher.OperKind);
            Assert.Equal("1404/03/01", voucher.SanadDate);
        }
    }
}

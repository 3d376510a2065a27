/*
 * Each test stores one kind of asset document through its BLL class (sale, surplus, transfer,
 * revaluation, price change and order-stock link) and reads it back. Most go through the Crud
 * helper. Crud is handed a model, the BLL's insert, select, list, update and delete operations, a
 * way to set the new id, one change to apply and a way to read the changed field back, and it
 * returns a read model. The use-of-surplus tests check the side effects on asset rows: inserting
 * binds the assets to a unit, and deleting or updating releases them.
 */
using DORSANEX.AssetsBLL;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
using Xunit;

namespace DORSANEX.Assets.Tests
{
    public class AssetDocumentTests : DbTest
    {
        /// <summary>
        /// Two different fixed dates, so that setting DateLetter to Registered is a visible change.
        /// </summary>
        private static readonly DateTime Registered = new DateTime(2026, 3, 21), Lettered = new DateTime(2026, 3, 22);

        /// <summary>
        /// The name is used as the number, the name and the plaque of the asset.
        /// </summary>
        private static Guid Asset(string name, int status = 0)
        {
            return new ChattelsInfoBLL().Insert(new ChattelsInfoModel { ChattelsNo = name, ChattelsName = name, PlaqueNo = name, BuyPrice = 1000m, AssetsStatusCode = status });
        }

        private static ChattelsInfoModel Read(Guid asset)
        {
            return new ChattelsInfoBLL().Select(new ChattelsInfoModel { GChattelsID = asset });
        }

        [Fact]
        public void SaleDocumentKeepsItsHeaderAndAssetRows()
        {
            var sale = new AssetsSellingBLL();
            // The change moves DateLetter from Lettered to Registered.
            Crud(new AssetsSellingModel { AssetsSellingNo = "1", AssetsSellingLetterNo = "L-1", DateRegister = Registered, DateLetter = Lettered, GcbID = Guid.NewGuid() },
                sale.Insert, sale.Select, sale.SelectAll, sale.Update, sale.Delete,
                (m, id) => m.GAssetsSellingID = id, m => m.DateLetter = Registered, m => m.DateLetter);

            Guid desk = Asset("desk"), chair = Asset("chair");
            var detail = new AssetsSellingDetailBLL();
            // The parent id is random, so the detail rows are stored without a matching header in
            // this test.
            AssetsSellingDetailModel read = Crud(new AssetsSellingDetailModel { GAssetsSellingID = Guid.NewGuid(), GChattelsID = desk },
                detail.Insert, detail.Select, detail.SelectAll, detail.Update, detail.Delete,
                (m, id) => m.GAssetsSellingDetailID = id, m => m.GChattelsID = chair, m => m.GChattelsID);
            // The name read back belongs to the asset set by the update, so Select is expected to
            // fetch the asset's name through GChattelsID.
            Assert.Equal("chair", read.ChattelsName);
        }

        [Fact]
        public void SurplusDocumentKeepsItsHeaderAndAssetRows()
        {
            var surplus = new AssetsSurPlusBLL();
            Crud(new AssetsSurPlusModel { AssetsSurPlusNo = "1", DateRegister = Registered, DateLetter = Lettered, GstID = Guid.NewGuid() },
                surplus.Insert, surplus.Select, surplus.SelectAll, surplus.Update, surplus.Delete,
                (m, id) => m.GAssetsSurPlusID = id, m => m.AssetsSurPlusLetterNo = "L-2", m => m.AssetsSurPlusLetterNo);
            var detail = new AssetsSurPlusDetailBLL();
            // The change calls Asset("chair"), which inserts a new asset each time it runs.
            Crud(new AssetsSurPlusDetailModel { GAssetsSurPlusID = Guid.NewGuid(), GChattelsID = Asset("desk") },
                detail.Insert, detail.Select, detail.SelectAll, detail.Update, detail.Delete,
                (m, id) => m.GAssetsSurPlusDetailID = id, m => m.GChattelsID = Asset("chair"), m => m.GChattelsID);
        }

        [Fact]
        public void TransferDocumentKeepsItsFromToAndAssetRows()
        {
            var transfer = new AssetsTransferBLL();
            var row = new AssetsTransferModel { AssetsTransferNo = "1", Date = Registered, DateLetter = Lettered, GcbID = Guid.NewGuid(), GTocbID = Guid.NewGuid(),
                GstID = Guid.NewGuid(), GTostID = Guid.NewGuid(), TransferStatusCode = 1, GSubDetailID5 = Guid.NewGuid(), GSubDetailID6 = Guid.NewGuid() };
            // The change moves TransferStatusCode from 1 to 2.
            AssetsTransferModel read = Crud(row, transfer.Insert, transfer.Select, transfer.SelectAll, transfer.Update, transfer.Delete,
                (m, id) => m.GAssetsTransferID = id, m => m.TransferStatusCode = 2, m => m.TransferStatusCode);
            // The from and to fields and the date must come back as they were inserted.
            Assert.Equal((row.GcbID, row.GTocbID, row.GstID, row.GTostID, row.Date), (read.GcbID, read.GTocbID, read.GstID, read.GTostID, read.Date));

            var detail = new AssetsTransferDetailBLL();
            // The transfer detail is checked by raw SQL instead of Crud, reading the stored plaque
            // number directly.
            Guid id = detail.Insert(new AssetsTransferDetailModel { GAssetsTransferID = Guid.NewGuid(), GChattelsID = Asset("desk"), PlaqueNo = "000007" });
            Assert.Equal("000007", SqlHelper.Scalar("SELECT PlaqueNo FROM AssetsTransferDetail WHERE GAssetsTransferDetailID = @id", new { id }));
            detail.Delete(new AssetsTransferDetailModel { GAssetsTransferDetailID = id });
            // The expected count is written as 0L because an int 0 would not equal a boxed long.
            Assert.Equal(0L, SqlHelper.Scalar("SELECT COUNT(*) FROM AssetsTransferDetail"));
        }

        [Fact]
        public void RevaluationKeepsItsHeaderAndNewPrices()
        {
            var revaluation = new AssetsRevaluationBLL();
            Crud(new AssetsRevaluationModel { AssetsRevaluationNo = "1", DateRegister = Registered, DateLetter = Lettered },
                revaluation.Insert, revaluation.Select, revaluation.SelectAll, revaluation.Update, revaluation.Delete,
                (m, id) => m.GAssetsRevaluationID = id, m => m.AssetsRevaluationNo = "2", m => m.AssetsRevaluationNo);
            var detail = new AssetsRevaluationDetailBLL();
            // Prices with fractions (1200.50, then 1300.25) check that decimals survive the round
            // trip.
            Crud(new AssetsRevaluationDetailModel { GAssetsRevaluationID = Guid.NewGuid(), GChattelsID = Asset("desk"), BuyPrice = 1200.50m },
                detail.Insert, detail.Select, detail.SelectAll, detail.Update, detail.Delete,
                (m, id) => m.GAssetsRevaluationDetailID = id, m => m.BuyPrice = 1300.25m, m => m.BuyPrice);
        }

        [Fact]
        public void UseOfSurplusBindsItsAssetsToTheUnitAndDeleteUnbindsThem()
        {
            // The desk starts at status 1, and the insert is expected to set status 0 and the unit
            // and branch on the asset.
            Guid desk = Asset("desk", 1), cb = Guid.NewGuid(), branch = Guid.NewGuid();
            var bll = new AssetsUseSurPlusBLL();
            var use = new AssetsUseSurPlusModel { GcbID = cb, GBranchId = branch,
                LstAssetsUseSurPlusDetail = new List<AssetsUseSurPlusDetailModel> { new AssetsUseSurPlusDetailModel { GChattelsID = desk } } };
            Guid id = bll.Insert(use);
            Assert.Equal(branch, bll.Select(new AssetsUseSurPlusModel { GAssetsUseSurPlusID = id }).GBranchId);
            Assert.Single(AssetsUseSurPlusDetailDAL.SelectAllByAssetsUseSurPlusID(id));
            ChattelsInfoModel bound = Read(desk);
            Assert.Equal((0, cb, branch), (bound.AssetsStatusCode, bound.GcbID, bound.GBranchID));

            // Deleting is expected to return the desk to status 1 and clear the unit and branch to
            // Guid.Empty.
            bll.Delete(new AssetsUseSurPlusModel { GAssetsUseSurPlusID = id });
            Assert.Empty(bll.SelectAll());
            Assert.Empty(AssetsUseSurPlusDetailDAL.SelectAllByAssetsUseSurPlusID(id));
            ChattelsInfoModel unbound = Read(desk);
            Assert.Equal((1, Guid.Empty, Guid.Empty), (unbound.AssetsStatusCode, unbound.GcbID, unbound.GBranchID));
        }

        [Fact]
        public void UpdatingUseOfSurplusUnbindsTheOldRowsAndBindsTheNewOnes()
        {
            Guid desk = Asset("desk", 1), chair = Asset("chair", 1), cb = Guid.NewGuid();
            var bll = new AssetsUseSurPlusBLL();
            var use = new AssetsUseSurPlusModel { GcbID = Guid.NewGuid(), GBranchId = Guid.NewGuid(),
                LstAssetsUseSurPlusDetail = new List<AssetsUseSurPlusDetailModel> { new AssetsUseSurPlusDetailModel { GChattelsID = desk } } };
            // The id is read from use afterwards, so Insert is expected to write
            // GAssetsUseSurPlusID back into the model.
            bll.Insert(use);
            use.GcbID = cb;
            use.LstAssetsUseSurPlusDetail = new List<AssetsUseSurPlusDetailModel> { new AssetsUseSurPlusDetailModel { GChattelsID = chair } };
            // Updating replaces the desk row with a chair row. The desk is expected to go back to
            // status 1 with no unit, and the chair to be bound with status 0 under the new cb.
            bll.Update(use);
            Assert.Equal(cb, bll.Select(use).GcbID);
            Assert.Equal(chair, Assert.Single(AssetsUseSurPlusDetailDAL.SelectAllByAssetsUseSurPlusID(use.GAssetsUseSurPlusID)).GChattelsID);
            Assert.Equal((1, Guid.Empty), (Read(desk).AssetsStatusCode, Read(desk).GcbID));
            Assert.Equal((0, cb), (Read(chair).AssetsStatusCode, Read(chair).GcbID));
        }

        [Fact]
        public void PriceChangesOfAnAssetKeepTheirRows()
        {
            var bll = new ChangePayBLL();
            // No list operation is passed (null), and this model keeps its dates as strings,
            // unlike the DateTime fields above.
            ChangePayModel read = Crud(new ChangePayModel { ChangePayName = "rise", GChattelsID = Asset("desk"), ChangePayTypeCode = 1, ChangePayDate = "1405/01/01",
                    ChangePayPrice = 250.75m, FixDemolYear = "1405", OkNo = "7", OkDate = "1405/01/02", GOkPers = Guid.NewGuid() },
                bll.Insert, bll.Select, null, bll.Update, bll.Delete,
                (m, id) => m.GChangePayID = id, m => m.ChangePayPrice = 300m, m => m.ChangePayPrice);
            Assert.Equal(("rise", "1405/01/01", 1), (read.ChangePayName, read.ChangePayDate, read.ChangePayTypeCode));
        }

        [Fact]
        public void OrderStockLinkKeepsItsRows()
        {
            var bll = new Relation_orderStockItem_ChattelsInfoBLL();
            // The change gives the link a new order-stock item id.
            Crud(new Relation_orderStockItem_ChattelsInfoModel { GOrderStockItemsID = Guid.NewGuid(), GChattelsID = Asset("desk") },
                bll.Insert, bll.Select, bll.SelectAll, bll.Update, bll.Delete,
                (m, id) => m.GRelation_orderStockItem_ChattelsInfoID = id, m => m.GOrderStockItemsID = Guid.NewGuid(), m => m.GOrderStockItemsID);
        }
    }
}

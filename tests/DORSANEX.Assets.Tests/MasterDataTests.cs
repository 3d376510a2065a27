/*
 * Runs the shared Crud round trip over the asset-register master tables, then checks the
 * register's special updates and the read-only lookup BLLs. Here Insert, Select, SelectAll, Update
 * and Delete match Crud's delegate shapes, so method groups go in directly with no lambdas.
 * SelectAll takes no company key, so Crud's single-row check counts the whole table.
 */
using DORSANEX.AssetsBLL;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
using Xunit;

namespace DORSANEX.Assets.Tests
{
    public class MasterDataTests : DbTest
    {
        [Fact]
        public void NamedListsKeepTheirRows()
        {
            var act = new ChattelsActBLL();
            // Each named list is checked by renaming its row and reading the new name back.
            Crud(new ChattelsActModel { ChattelsActName = "a" }, act.Insert, act.Select, act.SelectAll, act.Update, act.Delete,
                (m, id) => m.GChattelsActID = id, m => m.ChattelsActName = "b", m => m.ChattelsActName);
            var creat = new ChattelsCreatTypeBLL();
            Crud(new ChattelsCreatTypeModel { CreatTypeName = "buy" }, creat.Insert, creat.Select, creat.SelectAll, creat.Update, creat.Delete,
                (m, id) => m.GCreatTypeID = id, m => m.CreatTypeName = "gift", m => m.CreatTypeName);
            var division = new ChattelsDivisionBLL();
            Crud(new ChattelsDivisionModel { DivisionName = "d" }, division.Insert, division.Select, division.SelectAll, division.Update, division.Delete,
                (m, id) => m.GDivisionID = id, m => m.DivisionName = "e", m => m.DivisionName);
            var document = new DocumentBLL();
            Crud(new DocumentModel { DocumentName = "invoice" }, document.Insert, document.Select, document.SelectAll, document.Update, document.Delete,
                (m, id) => m.GDocumentID = id, m => m.DocumentName = "deed", m => m.DocumentName);
            var exit = new ExitOfOrganizationBLL();
            Crud(new ExitOfOrganizationModel { ExitOfOrganizationName = "sold" }, exit.Insert, exit.Select, exit.SelectAll, exit.Update, exit.Delete,
                (m, id) => m.GExitOfOrganizationID = id, m => m.ExitOfOrganizationName = "lent", m => m.ExitOfOrganizationName);
        }

        [Fact]
        public void AccountMappingsAndDivisionsKeepTheirRows()
        {
            var type = new AssetsTypeBLL();
            // The depreciation account key is unset on insert, so the round trip checks that the
            // update adds it.
            Crud(new AssetsTypeModel { AssetsTypeName = "vehicles", GAssetsMoinID = Guid.NewGuid() }, type.Insert, type.Select, type.SelectAll, type.Update, type.Delete,
                (m, id) => m.GAssetsTypeID = id, m => m.GDepreciationCostMoinID = Guid.NewGuid(), m => m.GDepreciationCostMoinID);
            var kind = new ChattelsKindBLL();
            Crud(new ChattelsKindModel { ChattelsKindName = "cars" }, kind.Insert, kind.Select, kind.SelectAll, kind.Update, kind.Delete,
                (m, id) => m.GChattelsKindID = id, m => m.GSubDetailId = Guid.NewGuid(), m => m.GSubDetailId);
            var assetsDivision = new AssetsDivisionBLL();
            Crud(new AssetsDivisionModel { AssetsDivisionName = "it" }, assetsDivision.Insert, assetsDivision.Select, assetsDivision.SelectAll, assetsDivision.Update, assetsDivision.Delete,
                (m, id) => m.GAssetsDivisionID = id, m => m.AssetsDivisionName = "office", m => m.AssetsDivisionName);
            var toKala = new AssetsDivisionToKalaBLL();
            // Both keys are random with no rows behind them, and the kala key is replaced during
            // the update.
            Crud(new AssetsDivisionToKalaModel { GKalaID = Guid.NewGuid(), GAssetsDivisionID = Guid.NewGuid() }, toKala.Insert, toKala.Select, toKala.SelectAll, toKala.Update, toKala.Delete,
                (m, id) => m.GAssetsDivisionToKalaID = id, m => m.GKalaID = Guid.NewGuid(), m => m.GKalaID);
            var repair = new AssetsBasicRepairBLL();
            // DateTime and decimal columns go in here, and the cost change to 99.25 checks that
            // fractions are kept.
            Crud(new AssetsBasicRepairModel { AssetsBasicRepairNo = "1", DateRegister = new DateTime(2026, 3, 21), DateLetter = new DateTime(2026, 3, 22), Cost = 1500.50m },
                repair.Insert, repair.Select, repair.SelectAll, repair.Update, repair.Delete,
                (m, id) => m.GAssetsBasicRepairID = id, m => m.Cost = 99.25m, m => m.Cost);
        }

        [Fact]
        public void AssetRegisterKeepsItsRowsStatusPriceAndPlaque()
        {
            var bll = new ChattelsInfoBLL();
            Crud(new ChattelsInfoModel { ChattelsNo = "000001", ChattelsName = "desk", PlaqueNo = "000001", BuyPrice = 1000m, AssetsStatusCode = 3 },
                bll.Insert, bll.Select, bll.SelectAll, bll.Update, bll.Delete,
                (m, id) => m.GChattelsID = id, m => m.ChattelsName = "table", m => m.ChattelsName);

            // One row put through the three single-column updates, each checked after one reread.
            var asset = new ChattelsInfoModel { ChattelsNo = "000002", PlaqueNo = "000002", BuyPrice = 1000m, AssetsStatusCode = 3 };
            Guid id = bll.Insert(asset);
            bll.ChangeStatusCode(id, 0);
            // A BuyPrice of 1000 with -250 reads back as 750.
            bll.ReturnPriceToBase(id, -250m);
            bll.UpdatePlak(id, "000099");
            // Select is given the inserted model itself, and it finds the row.
            ChattelsInfoModel read = bll.Select(asset);
            Assert.Equal(0, read.AssetsStatusCode);
            Assert.Equal(750m, read.BuyPrice);
            Assert.Equal("000099", read.PlaqueNo);
        }

        [Fact]
        public void ReadOnlyLookupsFindTheirRows()
        {
            Guid st = Guid.NewGuid();
            // The lookup tables are filled directly because these BLLs are only used to read here.
            // Structures is keyed by a Guid, which is passed as a parameter.
            SqlHelper.Execute("INSERT INTO ChangePayType VALUES (1, 'increase'); INSERT INTO ChattelsTransferable VALUES (2, 'movable'); INSERT INTO DemolType VALUES (3, 'straight line');"
                + " INSERT INTO AssetsOperationType VALUES (4, 'scrap'); INSERT INTO Structures VALUES (@st, 'finance')", new { st });
            Assert.Equal("increase", new ChangePayTypeBLL().Select(new ChangePayTypeModel { ChangePayTypeCode = 1 }).ChangePayTypeName);
            Assert.Single(new ChangePayTypeBLL().SelectAll());
            Assert.Equal("movable", new ChattelsTransferableBLL().Select(new ChattelsTransferableModel { TransferableCode = 2 }).TransferableName);
            Assert.Single(new ChattelsTransferableBLL().SelectAll());
            Assert.Equal("straight line", new DemolTypeBLL().Select(new DemolTypeModel { DemolTypeCode = 3 }).DemolTypeName);
            Assert.Single(new DemolTypeBLL().SelectAll());
            Assert.Equal("finance", new StructuresBLL().Select(new StructuresModel { GstID = st }).StructuresName);
            Assert.Single(new StructuresBLL().SelectAll());
            Assert.Single(new AssetsOperationTypeBLL().SelectAll());
            // A code with no row returns null rather than throwing.
            Assert.Null(new DemolTypeBLL().Select(new DemolTypeModel { DemolTypeCode = 9 }));
        }
    }
}

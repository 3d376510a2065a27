/*
 * Exercises the maintenance BLL classes against the empty SQLite database that DbTest builds
 * before each test. Most entity checks first run the shared Crud round trip on a throwaway row.
 * Crud deletes that row and checks the list is empty, so the filtered queries that follow only
 * count the fresh rows inserted afterwards. Rows of outside tables (Inventory, Kala, KalaSerial,
 * Machine and the kind tables) go in directly through SqlHelper.Execute before a BLL reads them.
 * Every maintenance row uses the one company key Co, and NewOrder and Part build the orders and
 * items that child rows hang on.
 */
using DORSANEX.AssetsBLL;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
using Xunit;

namespace DORSANEX.Assets.Tests
{
    /// <summary>
    /// Derives from DbTest, and xUnit makes a new instance for each Fact, so every test starts from
    /// a newly created database file.
    /// </summary>
    public class MaintenanceTests : DbTest
    {
        /// <summary>
        /// One company key shared by all tests in the class. Rows never carry over because each
        /// test has its own database, so a query filtered by Co sees only that test's rows.
        /// </summary>
        private static readonly Guid Co = Guid.NewGuid();

        /// <summary>
        /// Inserts a repair order for Co and returns its new key. The date and year defaults let a
        /// test name only the number, while NewOrder("RO20", "1404/05/01", 1404) puts an order in
        /// another financial year.
        /// </summary>
        private static Guid NewOrder(string no, string date = "1405/01/10", int year = 1405)
        {
            return new MaintenanceRepairOrderBLL().Insert(new MaintenanceRepairOrderModel { GCompanyID = Co, RepairOrderNo = no, RepairOrderDate = date, FinancialYear = year });
        }

        /// <summary>
        /// Builds an unsaved item of subject type 1 that points at a kala and a serial, with serial
        /// text SN-1 and status code 20. Because the caller does the insert, the same helper can
        /// feed Crud and a later Insert.
        /// </summary>
        private static MaintenanceRepairOrderItemModel Part(Guid order, Guid kala, Guid serial)
        {
            return new MaintenanceRepairOrderItemModel { GCompanyID = Co, GMaintenanceRepairOrderID = order, MaintenanceSubjectTypeCode = 1, GKalaID = kala, GKalaSerialID = serial, SerialNo = "SN-1", Quantity = 1, CurrentStatusCode = 20 };
        }

        [Fact]
        public void SettingKeepsItsRowAndLooksUpInventoriesAndKinds()
        {
            Guid inv = Guid.NewGuid();
            // The VALUES lists have no column names, so they follow each table's column order. The
            // inventory key goes in as a parameter so the lookup assertion can compare against it.
            SqlHelper.Execute("INSERT INTO Inventory VALUES (@inv, '01', 'quarantine'); INSERT INTO ReciveKind VALUES (3, 'return from use'); INSERT INTO OrderKind VALUES (5, 'consumption')", new { inv });
            // A factory rather than one model, so the second insert below gets a new object
            // instead of the one Crud changed and deleted.
            Func<MaintenanceSettingModel> setting = () => new MaintenanceSettingModel { GCompanyID = Co, GRemovedPartInvID = inv, GWorkshopInvID = Guid.NewGuid(), GRepairedPartInvID = Guid.NewGuid(),
                GScrapInvID = Guid.NewGuid(), RemovedPartReciveKindCode = 3, InstallOrderKindCode = 5, RepairConsumeOrderKindCode = 5, ScrapOrderKindCode = 5, RepairOrderPrefix = "RO" };
            var bll = new MaintenanceSettingBLL();
            // Crud changes ScrapOrderKindCode from 5 to 6 and expects the reread row to hold 6.
            // SelectAll(Co) must see exactly one row before the delete and none after it.
            Crud(setting(), m => bll.Insert(m), k => bll.Select(k), () => bll.SelectAll(Co), m => bll.Update(m), k => bll.Delete(k), (k, id) => k.GMaintenanceSettingID = id,
                m => m.ScrapOrderKindCode = 6, m => m.ScrapOrderKindCode);

            // After Crud the company has no setting, so this insert leaves exactly one, and
            // SelectByCompany returns it as a single model.
            Guid settingID = bll.Insert(setting());
            Assert.Equal(settingID, bll.SelectByCompany(Co).GMaintenanceSettingID);
            // Each outside table holds only the row inserted above, so Rows[0] is that row. The
            // three lookup calls take no company key.
            Assert.Equal(inv, bll.SelectInventoryLookup().Rows[0]["GInvID"]);
            Assert.Equal("return from use", bll.SelectReciveKindLookup().Rows[0]["ReciveKindName"]);
            Assert.Equal(5, bll.SelectOrderKindLookup().Rows[0]["OrderKindCode"]);
        }

        [Fact]
        public void StatusesAndTransitionsMakeTheStateMachine()
        {
            var statuses = new MaintenanceStatusBLL();
            // The status title changes from initial to registered during the round trip.
            Crud(new MaintenanceStatusModel { GCompanyID = Co, StatusTypeCode = 1, StatusCode = 10, StatusTitle = "initial" },
                m => statuses.Insert(m), k => statuses.Select(k), () => statuses.SelectAll(Co), m => statuses.Update(m), k => statuses.Delete(k), (k, id) => k.GMaintenanceStatusID = id,
                m => m.StatusTitle = "registered", m => m.StatusTitle);
            // Codes are inserted 30 then 20, but 20 is expected first, so SelectByStatusType
            // returns them sorted rather than in insert order. DisplayOrder and StatusCode agree
            // here, so either sort key gives 20, 30.
            statuses.Insert(new MaintenanceStatusModel { GCompanyID = Co, StatusTypeCode = 1, StatusCode = 30, StatusTitle = "waiting for inspection", DisplayOrder = 2 });
            statuses.Insert(new MaintenanceStatusModel { GCompanyID = Co, StatusTypeCode = 1, StatusCode = 20, StatusTitle = "waiting for removal", DisplayOrder = 1 });
            Assert.Equal(new[] { 20, 30 }, statuses.SelectByStatusType(Co, 1).Select(s => s.StatusCode));

            var transitions = new MaintenanceStatusTransitionBLL();
            // An edge is from status, to status and operation code for status type 1. The same
            // triples feed both the inserts and the allowed and refused checks.
            Func<int, int, int, MaintenanceStatusTransitionModel> edge = (from, to, op) =>
                new MaintenanceStatusTransitionModel { GCompanyID = Co, StatusTypeCode = 1, FromStatusCode = from, ToStatusCode = to, OperationCode = op };
            // The round trip moves the edge's target from 30 to 40.
            Crud(edge(20, 30, 202), m => transitions.Insert(m), k => transitions.Select(k), () => transitions.SelectAll(Co), m => transitions.Update(m), k => transitions.Delete(k), (k, id) => k.GMaintenanceStatusTransitionID = id,
                m => m.ToStatusCode = 40, m => m.ToStatusCode);
            // After Crud the table is empty again. These inserts leave one edge out of 20 and two
            // out of 30, added with target 140 before target 50.
            transitions.Insert(edge(20, 30, 202));
            transitions.Insert(edge(30, 140, 203));
            transitions.Insert(edge(30, 50, 203));
            // The expected order 50, 140 is the reverse of insert order, so SelectFromStatus sorts
            // the edges leaving a status.
            Assert.Equal(new[] { 50, 140 }, transitions.SelectFromStatus(Co, 1, 30).Select(t => t.ToStatusCode));
            // The whole triple must match: 20 to 30 exists only with operation 202, so the same
            // move with operation 203 is refused.
            Assert.True(transitions.IsTransitionAllowed(Co, 1, 20, 30, 202));
            Assert.False(transitions.IsTransitionAllowed(Co, 1, 20, 30, 203));
        }

        [Fact]
        public void WorkshopsTypesAndKalaSettingsKeepTheirRowsAndActiveLists()
        {
            var workshops = new MaintenanceWorkshopBLL();
            Func<string, bool, MaintenanceWorkshopModel> workshop = (code, active) =>
                new MaintenanceWorkshopModel { GCompanyID = Co, WorkshopCode = code, WorkshopName = "garage", WorkshopTypeCode = 2, GSubDetailID = Guid.NewGuid(), IsActive = active };
            // DefaultRepairDays is not set by the factory, so the round trip checks that an update
            // to 7 is stored.
            Crud(workshop("W1", true), m => workshops.Insert(m), k => workshops.Select(k), () => workshops.SelectAll(Co), m => workshops.Update(m), k => workshops.Delete(k), (k, id) => k.GMaintenanceWorkshopID = id,
                m => m.DefaultRepairDays = 7, m => m.DefaultRepairDays);
            // Code W1 can be reused because Crud already deleted its row. W2 is inactive, so
            // SelectAllActive must return W1 alone.
            workshops.Insert(workshop("W1", true));
            workshops.Insert(workshop("W2", false));
            Assert.Equal("W1", Assert.Single(workshops.SelectAllActive(Co)).WorkshopCode);

            var failures = new MaintenanceFailureTypeBLL();
            Func<string, bool, MaintenanceFailureTypeModel> failure = (code, active) =>
                new MaintenanceFailureTypeModel { GCompanyID = Co, FailureTypeCode = code, FailureTypeTitle = "leak", IsActive = active };
            // The title changes from leak to noise.
            Crud(failure("F1", true), m => failures.Insert(m), k => failures.Select(k), () => failures.SelectAll(Co), m => failures.Update(m), k => failures.Delete(k), (k, id) => k.GMaintenanceFailureTypeID = id,
                m => m.FailureTypeTitle = "noise", m => m.FailureTypeTitle);
            // One active and one inactive failure type, so only F1 passes the active filter.
            failures.Insert(failure("F1", true));
            failures.Insert(failure("F2", false));
            Assert.Equal("F1", Assert.Single(failures.SelectAllActive(Co)).FailureTypeCode);

            var repairs = new MaintenanceRepairTypeBLL();
            Func<string, bool, MaintenanceRepairTypeModel> repair = (code, active) =>
                new MaintenanceRepairTypeModel { GCompanyID = Co, RepairTypeCode = code, RepairTypeTitle = "overhaul", RepairCategoryCode = 2, IsActive = active };
            // Category 5 must pass Update; the business-rule test below shows that category 6 is
            // refused on Insert.
            Crud(repair("R1", true), m => repairs.Insert(m), k => repairs.Select(k), () => repairs.SelectAll(Co), m => repairs.Update(m), k => repairs.Delete(k), (k, id) => k.GMaintenanceRepairTypeID = id,
                m => m.RepairCategoryCode = 5, m => m.RepairCategoryCode);
            // R2 is inactive, so the active list holds only R1.
            repairs.Insert(repair("R1", true));
            repairs.Insert(repair("R2", false));
            Assert.Equal("R1", Assert.Single(repairs.SelectAllActive(Co)).RepairTypeCode);

            var kalaSettings = new MaintenanceKalaSettingBLL();
            Func<Guid, bool, MaintenanceKalaSettingModel> kalaSetting = (kala, active) =>
                new MaintenanceKalaSettingModel { GCompanyID = Co, GKalaID = kala, MaxRepairCount = 3, MaxRepairCost = 5000000m, IsActive = active };
            // The new cost keeps a fraction of .50, so the round trip also checks that decimals
            // survive storage.
            Crud(kalaSetting(Guid.NewGuid(), true), m => kalaSettings.Insert(m), k => kalaSettings.Select(k), () => kalaSettings.SelectAll(Co), m => kalaSettings.Update(m), k => kalaSettings.Delete(k), (k, id) => k.GMaintenanceKalaSettingID = id,
                m => m.MaxRepairCost = 750000.50m, m => m.MaxRepairCost);
            // The pump has an active setting and another kala has an inactive one. SelectByKala
            // must find the pump's row by its kala key, and the active list must hold only the
            // pump.
            Guid pump = Guid.NewGuid();
            Guid pumpSetting = kalaSettings.Insert(kalaSetting(pump, true));
            kalaSettings.Insert(kalaSetting(Guid.NewGuid(), false));
            Assert.Equal(pumpSetting, kalaSettings.SelectByKala(Co, pump).GMaintenanceKalaSettingID);
            Assert.Equal(pump, Assert.Single(kalaSettings.SelectAllActive(Co)).GKalaID);
        }

        [Fact]
        public void RepairOrdersKeepTheirRowsNumbersAndItems()
        {
            var orders = new MaintenanceRepairOrderBLL();
            // This BLL's Select and Delete take the order key rather than a model, so the lambdas
            // pass k.GMaintenanceRepairOrderID.
            Crud(new MaintenanceRepairOrderModel { GCompanyID = Co, RepairOrderNo = "RO1", RepairOrderDate = "1405/01/10", FinancialYear = 1405 },
                m => orders.Insert(m), k => orders.Select(k.GMaintenanceRepairOrderID), () => orders.SelectAll(Co), m => orders.Update(m), k => orders.Delete(k.GMaintenanceRepairOrderID), (k, id) => k.GMaintenanceRepairOrderID = id,
                m => m.RepairOrderDate = "1405/01/11", m => m.RepairOrderDate);

            Guid user = Guid.NewGuid();
            // The creating user is set only on insert.
            Guid order = orders.Insert(new MaintenanceRepairOrderModel { GCompanyID = Co, RepairOrderNo = "RO7", RepairOrderDate = "1405/01/10", FinancialYear = 1405, GCreatedBy = user });
            // X9 lacks the RO prefix and RO20 belongs to year 1404, so neither should affect
            // numbering in year 1405.
            NewOrder("X9");
            NewOrder("RO20", "1404/05/01", 1404);
            // The update model leaves GCreatedBy unset, yet the next assert reads back the
            // original user, so Update keeps that column as inserted.
            orders.Update(new MaintenanceRepairOrderModel { GMaintenanceRepairOrderID = order, GCompanyID = Co, RepairOrderNo = "RO7", RepairOrderDate = "1405/01/12", FinancialYear = 1405 });
            Assert.Equal(user, orders.Select(order).GCreatedBy);
            // RO7 is the only RO order in 1405, so the next number is 7 + 1, giving RO8. If RO20
            // from 1404 were counted, the result would be RO21.
            Assert.Equal("RO8", orders.GetNextRepairOrderNo(Co, 1405, "RO"));
            // With Guid.Empty no row is excluded, so RO7 is found. Passing RO7's own key excludes
            // it, as an edit of that order would, and no other 1405 order holds that number.
            Assert.True(orders.ExistsRepairOrderNo(Co, 1405, "RO7", Guid.Empty));
            Assert.False(orders.ExistsRepairOrderNo(Co, 1405, "RO7", order));

            Guid kala = Guid.NewGuid(), serial = Guid.NewGuid(), chattels = Guid.NewGuid();
            // The fourth Kala value here is 1, while the repair-case test inserts 0. The item read
            // back below reports SerialForce true although Part never sets it, so Select takes it
            // from this Kala row.
            SqlHelper.Execute("INSERT INTO Kala VALUES (@kala, 'K1', 'pump', 1); INSERT INTO KalaSerial VALUES (@serial, @kala, 'SN-1')", new { kala, serial });
            var items = new MaintenanceRepairOrderItemBLL();
            // Items also take their key in Select and Delete. The round trip moves the status from
            // 20 to 30.
            Crud(Part(order, kala, serial), m => items.Insert(m), k => items.Select(k.GMaintenanceRepairOrderItemID), () => items.SelectAll(Co), m => items.Update(m), k => items.Delete(k.GMaintenanceRepairOrderItemID), (k, id) => k.GMaintenanceRepairOrderItemID = id,
                m => m.CurrentStatusCode = 30, m => m.CurrentStatusCode);
            Guid part = items.Insert(Part(order, kala, serial));
            // A second item of subject type 2 points at an asset (chattels) instead of a kala, and
            // has status 30 where the part has 20.
            Guid asset = items.Insert(new MaintenanceRepairOrderItemModel { GCompanyID = Co, GMaintenanceRepairOrderID = order, MaintenanceSubjectTypeCode = 2, GChattelsID = chattels, Quantity = 1, CurrentStatusCode = 30 });
            Assert.True(items.Select(part).SerialForce);
            // Each filter below picks one of the two items. Status 30 and the chattels key find
            // the asset item, while the serial key and the text SN-1 find the part.
            Assert.Equal(2, items.SelectByRepairOrder(Co, order).Count);
            Assert.Equal(asset, Assert.Single(items.SelectByCurrentStatus(Co, 30)).GMaintenanceRepairOrderItemID);
            Assert.Equal(asset, Assert.Single(items.SelectByChattels(Co, chattels)).GMaintenanceRepairOrderItemID);
            Assert.Equal(part, Assert.Single(items.SelectBySerial(Co, serial)).GMaintenanceRepairOrderItemID);
            Assert.Equal(part, Assert.Single(items.SelectBySerialNo(Co, "SN-1")).GMaintenanceRepairOrderItemID);
            // This reads KalaSerial rather than items, so it returns the serial row inserted
            // above.
            Assert.Equal("SN-1", Assert.Single(items.SelectSerialsForKala(kala)).SerialNo);
        }

        [Fact]
        public void AttemptsInspectionsCostsAndUsedPartsKeepTheirRows()
        {
            // The kala and serial keys have no rows in Kala or KalaSerial, and the item insert
            // still succeeds.
            Guid item = new MaintenanceRepairOrderItemBLL().Insert(Part(NewOrder("RO1"), Guid.NewGuid(), Guid.NewGuid()));
            var attempts = new MaintenanceRepairAttemptBLL();
            Func<int, MaintenanceRepairAttemptModel> attemptNo = no =>
                new MaintenanceRepairAttemptModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item, AttemptNo = no, RepairLocationTypeCode = 1, StatusCode = 70 };
            // With no attempts for the item the first number is 1.
            Assert.Equal(1, attempts.GetNextAttemptNo(Co, item));
            Crud(attemptNo(1), m => attempts.Insert(m), k => attempts.Select(k), () => attempts.SelectAll(Co), m => attempts.Update(m), k => attempts.Delete(k), (k, id) => k.GMaintenanceRepairAttemptID = id,
                m => m.ActualCost = 1250000m, m => m.ActualCost);
            // Attempt 2 goes in before attempt 1. The list still comes back 1, 2, so it is ordered
            // by AttemptNo.
            attempts.Insert(attemptNo(2));
            // This attempt's key is the one that the inspections, costs and used parts below
            // attach to.
            Guid attempt = attempts.Insert(attemptNo(1));
            Assert.Equal(new[] { 1, 2 }, attempts.SelectByRepairOrderItem(Co, item).Select(a => a.AttemptNo));
            // After attempts 1 and 2 the next number is 3.
            Assert.Equal(3, attempts.GetNextAttemptNo(Co, item));

            var inspections = new MaintenanceInspectionBLL();
            Func<Guid, MaintenanceInspectionModel> inspection = onAttempt =>
                new MaintenanceInspectionModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item, GMaintenanceRepairAttemptID = onAttempt, InspectionTypeCode = 2, InspectionResultCode = 1 };
            Crud(inspection(attempt), m => inspections.Insert(m), k => inspections.Select(k), () => inspections.SelectAll(Co), m => inspections.Update(m), k => inspections.Delete(k), (k, id) => k.GMaintenanceInspectionID = id,
                m => m.AssetCounter = 1520.5m, m => m.AssetCounter);
            // One inspection names the attempt and one names Guid.Empty. Both belong to the item,
            // so the item query sees 2, while only the first matches the attempt.
            inspections.Insert(inspection(attempt));
            inspections.Insert(inspection(Guid.Empty));
            Assert.Equal(2, inspections.SelectByRepairOrderItem(Co, item).Count);
            Assert.Single(inspections.SelectByAttempt(Co, attempt));

            var costs = new MaintenanceRepairCostBLL();
            Func<Guid, MaintenanceRepairCostModel> cost = onAttempt =>
                new MaintenanceRepairCostModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item, GMaintenanceRepairAttemptID = onAttempt, CostTypeCode = 6, Amount = 800000m };
            Crud(cost(attempt), m => costs.Insert(m), k => costs.Select(k), () => costs.SelectAll(Co), m => costs.Update(m), k => costs.Delete(k), (k, id) => k.GMaintenanceRepairCostID = id,
                m => m.Amount = 950000.25m, m => m.Amount);
            // Same split as the inspections: the item sees two costs and the attempt sees one.
            costs.Insert(cost(attempt));
            costs.Insert(cost(Guid.Empty));
            Assert.Equal(2, costs.SelectByRepairOrderItem(Co, item).Count);
            Assert.Single(costs.SelectByAttempt(Co, attempt));

            var usedParts = new MaintenanceRepairUsedPartBLL();
            Func<Guid, MaintenanceRepairUsedPartModel> usedPart = onAttempt =>
                new MaintenanceRepairUsedPartModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item, GMaintenanceRepairAttemptID = onAttempt, GKalaID = Guid.NewGuid(), Quantity = 2, SourceTypeCode = 1 };
            // A quantity of 1.5 checks that fractional quantities are stored.
            Crud(usedPart(attempt), m => usedParts.Insert(m), k => usedParts.Select(k), () => usedParts.SelectAll(Co), m => usedParts.Update(m), k => usedParts.Delete(k), (k, id) => k.GMaintenanceRepairUsedPartID = id,
                m => m.Quantity = 1.5m, m => m.Quantity);
            // Again one row with the attempt and one without it.
            usedParts.Insert(usedPart(attempt));
            usedParts.Insert(usedPart(Guid.Empty));
            Assert.Equal(2, usedParts.SelectByRepairOrderItem(Co, item).Count);
            Assert.Single(usedParts.SelectByAttempt(Co, attempt));
        }

        [Fact]
        public void LinksAttachmentsHistoryAndInstallationsKeepTheirRows()
        {
            // The attempt key has no attempt row behind it; the attachments below still insert
            // with it.
            Guid order = NewOrder("RO1"), attempt = Guid.NewGuid(), chattels = Guid.NewGuid(), serial = Guid.NewGuid();
            Guid item = new MaintenanceRepairOrderItemBLL().Insert(Part(order, Guid.NewGuid(), serial));

            var stockLinks = new MaintenanceStockLinkBLL();
            Func<MaintenanceStockLinkModel> stockLink = () =>
                new MaintenanceStockLinkModel { GCompanyID = Co, GMaintenanceRepairOrderID = order, GMaintenanceRepairOrderItemID = item, StockOperationTypeCode = 1, GReceiptStockID = Guid.NewGuid() };
            Crud(stockLink(), m => stockLinks.Insert(m), k => stockLinks.Select(k), () => stockLinks.SelectAll(Co), m => stockLinks.Update(m), k => stockLinks.Delete(k), (k, id) => k.GMaintenanceStockLinkID = id,
                m => m.StockOperationTypeCode = 7, m => m.StockOperationTypeCode);
            // Crud removed its link, so this one is the only link for the order and for the item.
            stockLinks.Insert(stockLink());
            Assert.Single(stockLinks.SelectByRepairOrder(Co, order));
            Assert.Single(stockLinks.SelectByRepairOrderItem(Co, item));

            var assetLinks = new MaintenanceAssetOperationLinkBLL();
            Func<MaintenanceAssetOperationLinkModel> assetLink = () => new MaintenanceAssetOperationLinkModel { GCompanyID = Co, GMaintenanceRepairOrderID = order,
                GMaintenanceRepairOrderItemID = item, GChattelsID = chattels, GAssetOperationID = Guid.NewGuid(), AssetOperationTypeCode = 1 };
            Crud(assetLink(), m => assetLinks.Insert(m), k => assetLinks.Select(k), () => assetLinks.SelectAll(Co), m => assetLinks.Update(m), k => assetLinks.Delete(k), (k, id) => k.GMaintenanceAssetOperationLinkID = id,
                m => m.AssetOperationTypeCode = 2, m => m.AssetOperationTypeCode);
            // As with stock links, one link is left for both the order and the item filter.
            assetLinks.Insert(assetLink());
            Assert.Single(assetLinks.SelectByRepairOrder(Co, order));
            Assert.Single(assetLinks.SelectByRepairOrderItem(Co, item));

            var attachments = new MaintenanceAttachmentBLL();
            Func<Guid, Guid, MaintenanceAttachmentModel> attachment = (onItem, onAttempt) => new MaintenanceAttachmentModel { GCompanyID = Co, GMaintenanceRepairOrderID = order,
                GMaintenanceRepairOrderItemID = onItem, GMaintenanceRepairAttemptID = onAttempt, FileName = "invoice.pdf", FilePath = "/files/invoice.pdf" };
            Crud(attachment(item, attempt), m => attachments.Insert(m), k => attachments.Select(k), () => attachments.SelectAll(Co), m => attachments.Update(m), k => attachments.Delete(k), (k, id) => k.GMaintenanceAttachmentID = id,
                m => m.FileName = "photo.jpg", m => m.FileName);
            // The three attachments have item and attempt, item only, and neither. The order query
            // sees all 3, the item query 2, and the attempt query 1.
            attachments.Insert(attachment(item, attempt));
            attachments.Insert(attachment(item, Guid.Empty));
            attachments.Insert(attachment(Guid.Empty, Guid.Empty));
            Assert.Equal(3, attachments.SelectByRepairOrder(Co, order).Count);
            Assert.Equal(2, attachments.SelectByRepairOrderItem(Co, item).Count);
            Assert.Single(attachments.SelectByAttempt(Co, attempt));

            var history = new MaintenanceStatusHistoryBLL();
            // The model sets no OperationDateTime, yet the row read back has one, so the insert
            // path fills it.
            Guid historyID = history.Insert(new MaintenanceStatusHistoryModel { GCompanyID = Co, GMaintenanceRepairOrderID = order, GMaintenanceRepairOrderItemID = item,
                StatusTypeCode = 1, OldStatusCode = 0, NewStatusCode = 20, OperationCode = 201 });
            Assert.NotEqual(DateTime.MinValue, history.Select(historyID).OperationDateTime);
            Assert.Single(history.SelectAll(Co));
            Assert.Equal(20, Assert.Single(history.SelectByRepairOrder(Co, order)).NewStatusCode);
            Assert.Single(history.SelectByRepairOrderItem(Co, item));

            var installations = new MaintenanceAssetPartInstallationBLL();
            Func<string, bool, MaintenanceAssetPartInstallationModel> installation = (date, current) => new MaintenanceAssetPartInstallationModel { GCompanyID = Co,
                GChattelsID = chattels, GKalaID = Guid.NewGuid(), GKalaSerialID = serial, SerialNo = "SN-1", InstallDate = date, IsCurrent = current };
            Crud(installation("1404/01/01", true), m => installations.Insert(m), k => installations.Select(k), () => installations.SelectAll(Co), m => installations.Update(m), k => installations.Delete(k), (k, id) => k.GMaintenanceAssetPartInstallationID = id,
                m => m.IsCurrent = false, m => m.IsCurrent);
            // The 1405 installation is current and the 1404 one is not, and they are inserted
            // newest first.
            installations.Insert(installation("1405/01/01", true));
            installations.Insert(installation("1404/01/01", false));
            // The current-only query drops the 1404 row.
            Assert.Equal("1405/01/01", Assert.Single(installations.SelectCurrentByChattels(Co, chattels)).InstallDate);
            // Both history queries return both rows, and the serial-key query gives the older date
            // first despite insert order.
            Assert.Equal(new[] { "1404/01/01", "1405/01/01" }, installations.SelectHistoryBySerial(Co, serial).Select(i => i.InstallDate));
            Assert.Equal(2, installations.SelectHistoryBySerialNo(Co, "SN-1").Count);
        }

        [Fact]
        public void MachineLinksMapOneMachineToOneAsset()
        {
            Guid press = Guid.NewGuid(), lathe = Guid.NewGuid(), chattels = Guid.NewGuid();
            // Machine rows are positional like the other outside tables; SelectMachines reads them
            // back as M1, M2.
            SqlHelper.Execute("INSERT INTO Machine VALUES (@press, 'M1', 'press'); INSERT INTO Machine VALUES (@lathe, 'M2', 'lathe')", new { press, lathe });
            var links = new MaintenanceAssetMachineLinkBLL();
            Func<Guid, Guid, MaintenanceAssetMachineLinkModel> link = (asset, machine) =>
                new MaintenanceAssetMachineLinkModel { GCompanyID = Co, GChattelsID = asset, GMachineID = machine, IsActive = true };
            Crud(link(chattels, press), m => links.Insert(m), k => links.Select(k), () => links.SelectAll(Co), m => links.Update(m), k => links.Delete(k), (k, id) => k.GMaintenanceAssetMachineLinkID = id,
                m => m.IsActive = false, m => m.IsActive);

            // After Crud deleted its row, this becomes the one link between chattels and press,
            // found from either side.
            Guid linkID = links.Insert(link(chattels, press));
            Assert.Equal(linkID, links.SelectByChattels(Co, chattels).GMaintenanceAssetMachineLinkID);
            Assert.Equal(linkID, links.SelectByMachine(Co, press).GMaintenanceAssetMachineLinkID);
            Assert.Equal(new[] { "M1", "M2" }, links.SelectMachines().Select(m => m.MachineCode));
            // A second asset on press, or a second machine on chattels, is refused with
            // InvalidOperationException. Neither refused insert adds a row, so one link remains.
            Assert.Throws<InvalidOperationException>(() => links.Insert(link(Guid.NewGuid(), press)));
            Assert.Throws<InvalidOperationException>(() => links.Insert(link(chattels, lathe)));
            Assert.Single(links.SelectAll(Co));
        }

        [Fact]
        public void RepairCasesListTheItemsWithTheirOrders()
        {
            // This status row gives the case list a title to show for items at code 30.
            new MaintenanceStatusBLL().Insert(new MaintenanceStatusModel { GCompanyID = Co, StatusTypeCode = 1, StatusCode = 30, StatusTitle = "waiting for inspection" });
            Guid kala = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO Kala VALUES (@kala, 'K1', 'pump', 0)", new { kala });
            // The asset is created through its own BLL, and the returned key becomes the item's
            // chattels.
            Guid truck = new ChattelsInfoBLL().Insert(new ChattelsInfoModel { ChattelsNo = "000001", ChattelsName = "truck" });
            var items = new MaintenanceRepairOrderItemBLL();
            // RO1 is dated before RO2.
            Guid first = NewOrder("RO1", "1405/01/10"), second = NewOrder("RO2", "1405/02/01");
            // The asset item goes on RO1 and the part item on RO2.
            Guid assetItem = items.Insert(new MaintenanceRepairOrderItemModel { GCompanyID = Co, GMaintenanceRepairOrderID = first, MaintenanceSubjectTypeCode = 2, GChattelsID = truck, Quantity = 1, CurrentStatusCode = 30 });
            items.Insert(Part(second, kala, Guid.NewGuid()));
            // Both installations are on the truck, but only one names assetItem; the case's
            // installation list must hold only that one.
            new MaintenanceRepairAttemptBLL().Insert(new MaintenanceRepairAttemptModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = assetItem, AttemptNo = 1, RepairLocationTypeCode = 1 });
            foreach (Guid onItem in new[] { assetItem, Guid.NewGuid() })
                new MaintenanceAssetPartInstallationBLL().Insert(new MaintenanceAssetPartInstallationModel { GCompanyID = Co, GChattelsID = truck, GKalaID = kala, GMaintenanceRepairOrderItemID = onItem, IsCurrent = true });

            var cases = new MaintenanceRepairCaseBLL();
            List<MaintenanceRepairCaseListModel> list = cases.SelectAll(Co);
            // RO2 comes before RO1; it has both the later date and the higher number.
            Assert.Equal(new[] { "RO2", "RO1" }, list.Select(c => c.RepairOrderNo));
            // The part row shows its kala name, and the asset row shows the asset name and the
            // status title of code 30.
            Assert.Equal("pump", list[0].KalaName);
            Assert.Equal("truck", list[1].ChattelsName);
            Assert.Equal("waiting for inspection", list[1].StatusTitle);

            // A case is looked up by company, order and item together and carries both the order
            // and the item with its child lists.
            MaintenanceRepairCaseModel one = cases.Select(Co, first, assetItem);
            Assert.Equal("RO1", one.Order.RepairOrderNo);
            Assert.Equal(truck, one.Item.GChattelsID);
            Assert.Single(one.Item.LstMaintenanceRepairAttempt);
            Assert.Equal(assetItem, one.Item.LstMaintenanceAssetPartInstallation.Single().GMaintenanceRepairOrderItemID);
            // assetItem does not belong to the second order, so this pairing yields null rather
            // than a case.
            Assert.Null(cases.Select(Co, second, assetItem));
            // An empty company key is refused rather than treated as a filter.
            Assert.Throws<InvalidOperationException>(() => cases.SelectAll(Guid.Empty));
        }

        [Fact]
        public void BusinessRulesRefuseBadRows()
        {
            // Each refused insert throws before a row is written. A missing title gives
            // ArgumentException naming FailureTypeTitle, category 6 is out of range while 5 was
            // accepted earlier, and equal from and to codes give the message shown.
            ArgumentException missing = Assert.Throws<ArgumentException>(() =>
                new MaintenanceFailureTypeBLL().Insert(new MaintenanceFailureTypeModel { GCompanyID = Co, FailureTypeCode = "F1" }));
            Assert.Equal("FailureTypeTitle", missing.ParamName);
            ArgumentOutOfRangeException range = Assert.Throws<ArgumentOutOfRangeException>(() =>
                new MaintenanceRepairTypeBLL().Insert(new MaintenanceRepairTypeModel { GCompanyID = Co, RepairTypeCode = "R1", RepairTypeTitle = "overhaul", RepairCategoryCode = 6 }));
            Assert.Equal("RepairCategoryCode", range.ParamName);
            ArgumentException same = Assert.Throws<ArgumentException>(() => new MaintenanceStatusTransitionBLL().Insert(
                new MaintenanceStatusTransitionModel { GCompanyID = Co, StatusTypeCode = 1, FromStatusCode = 30, ToStatusCode = 30, OperationCode = 203 }));
            Assert.Equal("FromStatusCode and ToStatusCode cannot be equal.", same.Message);
            // The three empty lists confirm that none of the refused rows was stored.
            Assert.Empty(new MaintenanceFailureTypeBLL().SelectAll(Co));
            Assert.Empty(new MaintenanceRepairTypeBLL().SelectAll(Co));
            Assert.Empty(new MaintenanceStatusTransitionBLL().SelectAll(Co));
        }
    }
}

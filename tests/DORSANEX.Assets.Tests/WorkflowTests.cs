/*
 * Sets up a fresh company for each test and exercises the first stages of the repair workflow.
 * WorkflowTest seeds the inventory system's tables with raw SQL. It creates the workflow's
 * configuration through the BLL classes: statuses, allowed transitions as from, to and operation
 * triples, the setting that names inventories and order kinds, two workshops, a repair type and
 * two assets. Its helpers wrap each workflow call in a fixed request and read the next document
 * number just before the call. WorkflowTests covers order creation and editing, repair attempts,
 * manual status changes, part removal and technical inspection.
 */
using DORSANEX.AssetsBLL;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
using Xunit;

namespace DORSANEX.Assets.Tests
{
    /// <summary>
    /// A company set up for the repair workflow: its statuses, allowed transitions, setting, workshops and repair type
    /// through the project's BLL classes; the inventory system's inventories, kala, serial and kinds in its tables.
    /// </summary>
    public abstract class WorkflowTest : DbTest
    {
        /// <summary>
        /// Serves as the financial year of every order and as the year for which document numbers
        /// are read.
        /// </summary>
        protected const int Year = 1405;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own company and user ids.
        /// </summary>
        protected readonly Guid Co = Guid.NewGuid(), User = Guid.NewGuid();
        protected readonly Guid Quarantine = Guid.NewGuid(), WorkshopStore = Guid.NewGuid(), Repaired = Guid.NewGuid(), ScrapStore = Guid.NewGuid(), Store = Guid.NewGuid();
        protected readonly Guid Pump = Guid.NewGuid(), PumpSerial = Guid.NewGuid(), Valve = Guid.NewGuid(), Oil = Guid.NewGuid();
        /// <summary>
        /// Assigned in the constructor from the ids that the BLL Insert calls return.
        /// </summary>
        protected readonly Guid Internal, External, RepairType, Reason, Kind, Press, Truck;
        protected readonly MaintenanceRepairWorkflowBLL Workflow = new MaintenanceRepairWorkflowBLL();
        /// <summary>
        /// Counts the orders NewOrder builds, so each gets a new number: RO1, RO2 and so on.
        /// </summary>
        private int orders;

        protected WorkflowTest()
        {
            // Creates five inventories and three kala, with a serial row only for the pump. Adds
            // the receive and order kinds that the setting refers to, and a UserInventory row
            // giving the user the spares inventory only.
            SqlHelper.Execute("INSERT INTO Inventory VALUES (@Quarantine, '01', 'quarantine'); INSERT INTO Inventory VALUES (@WorkshopStore, '02', 'workshops');"
                + " INSERT INTO Inventory VALUES (@Repaired, '03', 'repaired'); INSERT INTO Inventory VALUES (@ScrapStore, '04', 'scrap'); INSERT INTO Inventory VALUES (@Store, '05', 'spares');"
                + " INSERT INTO Kala VALUES (@Pump, 'K1', 'pump', 1); INSERT INTO Kala VALUES (@Valve, 'K2', 'valve', 0); INSERT INTO Kala VALUES (@Oil, 'K3', 'oil', 0);"
                + " INSERT INTO KalaSerial VALUES (@PumpSerial, @Pump, 'P-100'); INSERT INTO ReciveKind VALUES (3, 'return from use');"
                + " INSERT INTO OrderKind VALUES (5, 'installation'); INSERT INTO OrderKind VALUES (6, 'repair use'); INSERT INTO OrderKind VALUES (7, 'scrap');"
                + " INSERT INTO UserInventory VALUES (@User, @Store)",
                new { Quarantine, WorkshopStore, Repaired, ScrapStore, Store, Pump, Valve, Oil, PumpSerial, User });

            // Lists every status the tests reach; the workflow checks each move against the
            // transition rows below.
            foreach (int status in new[] { 10, 20, 30, 50, 70, 90, 110, 120, 130, 140, 150 })
                new MaintenanceStatusBLL().Insert(new MaintenanceStatusModel { GCompanyID = Co, StatusTypeCode = 1, StatusCode = status, StatusTitle = "status " + status, DisplayOrder = status });
            // Each triple is from status, to status and operation code. A move not listed here,
            // such as 140 to 160, is refused.
            foreach (int[] edge in new[] { new[] { 20, 30, 202 }, new[] { 30, 50, 203 }, new[] { 30, 120, 203 }, new[] { 30, 130, 203 }, new[] { 30, 140, 203 }, new[] { 50, 70, 204 },
                new[] { 70, 90, 205 }, new[] { 90, 110, 206 }, new[] { 90, 120, 206 }, new[] { 90, 130, 206 }, new[] { 90, 140, 206 }, new[] { 110, 50, 206 }, new[] { 120, 130, 207 }, new[] { 140, 150, 209 } })
                new MaintenanceStatusTransitionBLL().Insert(new MaintenanceStatusTransitionModel { GCompanyID = Co, StatusTypeCode = 1, FromStatusCode = edge[0], ToStatusCode = edge[1], OperationCode = edge[2] });
            // Maps each workflow step to its inventory and to the receive or order kind seeded
            // above; RO is the order number prefix.
            new MaintenanceSettingBLL().Insert(new MaintenanceSettingModel { GCompanyID = Co, GRemovedPartInvID = Quarantine, GWorkshopInvID = WorkshopStore, GRepairedPartInvID = Repaired,
                GScrapInvID = ScrapStore, RemovedPartReciveKindCode = 3, InstallOrderKindCode = 5, RepairConsumeOrderKindCode = 6, ScrapOrderKindCode = 7, RepairOrderPrefix = "RO" });
            // The type 1 workshop is the one used as internal. The type 2 workshop has a
            // sub-detail and a default warranty of 30 days.
            Internal = new MaintenanceWorkshopBLL().Insert(new MaintenanceWorkshopModel { GCompanyID = Co, WorkshopCode = "W1", WorkshopName = "own workshop", WorkshopTypeCode = 1, IsActive = true });
            External = new MaintenanceWorkshopBLL().Insert(new MaintenanceWorkshopModel { GCompanyID = Co, WorkshopCode = "W2", WorkshopName = "pump service", WorkshopTypeCode = 2,
                GSubDetailID = Guid.NewGuid(), DefaultWarrantyDays = 30, IsActive = true });
            RepairType = new MaintenanceRepairTypeBLL().Insert(new MaintenanceRepairTypeModel { GCompanyID = Co, RepairTypeCode = "R1", RepairTypeTitle = "overhaul", RepairCategoryCode = 1, IsActive = true });

            // Reason, Kind, Press and Truck live in the asset system. Only the truck has a GcbID,
            // which the asset scrap test checks.
            Reason = new ExitOfOrganizationBLL().Insert(new ExitOfOrganizationModel { ExitOfOrganizationName = "repair" });
            Kind = new ChattelsKindBLL().Insert(new ChattelsKindModel { ChattelsKindName = "vehicles", GSubDetailId = Guid.NewGuid() });
            Press = new ChattelsInfoBLL().Insert(new ChattelsInfoModel { ChattelsNo = "000001", ChattelsName = "press", PlaqueNo = "000001", GChattelsKindID = Kind, BuyPrice = 5000 });
            Truck = new ChattelsInfoBLL().Insert(new ChattelsInfoModel { ChattelsNo = "000002", ChattelsName = "truck", PlaqueNo = "000002", GChattelsKindID = Kind, BuyPrice = 1000, GcbID = Guid.NewGuid() });
        }

        /// <summary>
        /// Subject type 1 is a stock part and 2 an asset. The pump part carries its serial, while
        /// the valve is counted by quantity only.
        /// </summary>
        protected MaintenanceRepairOrderItemModel PumpItem() =>
            new MaintenanceRepairOrderItemModel { MaintenanceSubjectTypeCode = 1, GKalaID = Pump, GKalaSerialID = PumpSerial, SerialNo = "P-100", Quantity = 1 };

        protected MaintenanceRepairOrderItemModel ValveItem() => new MaintenanceRepairOrderItemModel { MaintenanceSubjectTypeCode = 1, GKalaID = Valve, Quantity = 1 };

        protected MaintenanceRepairOrderItemModel TruckItem() => new MaintenanceRepairOrderItemModel { MaintenanceSubjectTypeCode = 2, GChattelsID = Truck, Quantity = 1 };

        protected MaintenanceRepairOrderModel NewOrder(params MaintenanceRepairOrderItemModel[] items)
        {
            // Incremented before use, so the first order is RO1, which the dispatch and exit
            // assertions expect.
            orders++;
            return new MaintenanceRepairOrderModel { GCompanyID = Co, RepairOrderNo = "RO" + orders, RepairOrderDate = "1405/02/01", FinancialYear = Year, LstMaintenanceRepairOrderItem = items.ToList() };
        }

        /// <summary>A repair order of one item; returns the item's id.</summary>
        protected Guid Register(MaintenanceRepairOrderItemModel item)
        {
            // CreateRepairOrder sets the item's id on the passed model, and that id is returned.
            Workflow.CreateRepairOrder(NewOrder(item), User);
            return item.GMaintenanceRepairOrderItemID;
        }

        protected static MaintenanceRepairOrderItemModel Item(Guid id) => MaintenanceRepairOrderItemDAL.Select(id);

        /// <summary>Net stock of the kala in the inventory, from the inventory system's document rows.</summary>
        protected static decimal Stock(Guid inv, Guid kala) =>
            InventoryDocumentDAL.Balance("m.GInvID = @inv AND m.GKalaID = @kala", new { inv, kala });

        protected void Remove(Guid item)
        {
            // Removes the part from the press at counter 1200 and receives it into stock under the
            // next free receipt number.
            Workflow.RemovePartAndReceiveToStock(new MaintenancePartRemovalModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item, GSourceChattelsID = Press,
                RemovalDate = "1405/02/02", RemoveAssetCounter = 1200, ReceiptStockNo = Workflow.GetNextRemovedPartReceiptNo(Co, Year) }, Year, User);
        }

        protected void Inspect(Guid item, int decision)
        {
            // A repair type is sent only for decisions 2 and 3, else an empty id. For decision 4
            // the inspection test shows the item keeps the empty type and a cost of 0 despite the
            // 400 passed.
            Workflow.RegisterTechnicalInspection(new MaintenanceTechnicalInspectionModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item, InspectionDate = "1405/02/03",
                DecisionCode = decision, GMaintenanceRepairTypeID = decision == 2 || decision == 3 ? RepairType : Guid.Empty, EstimatedCost = 400, Description = "checked" }, User);
        }

        protected MaintenanceWorkshopDispatchModel Send(Guid item, Guid workshop)
        {
            // Single throws unless the item is listed as ready for dispatch, so an item sent twice
            // or never inspected fails here.
            MaintenanceWorkshopDispatchModel request = Workflow.SelectReadyForWorkshopDispatch(Co).Single(r => r.GMaintenanceRepairOrderItemID == item);
            request.GMaintenanceWorkshopID = workshop;
            request.SendDate = "1405/02/05";
            request.RepairRequest = "repair it";
            request.TransferNo = Workflow.GetNextWorkshopTransferNo(Co, Year);
            // Reason is set on every dispatch, but only the external asset dispatch shows it on a
            // document.
            request.GExitOfOrganizationID = Reason;
            Workflow.SendToWorkshop(request, Year, User);
            return request;
        }

        protected MaintenanceWorkshopReceiveModel Receive(Guid item, decimal cost)
        {
            MaintenanceWorkshopReceiveModel request = Workflow.SelectAtWorkshopForReceive(Co).Single(r => r.GMaintenanceRepairOrderItemID == item);
            request.ReturnDate = "1405/02/20";
            request.RepairDescription = "seal replaced";
            request.WorkshopResult = "works";
            request.ActualCost = cost;
            request.WarrantyDays = 30;
            request.InvoiceNo = "INV-9";
            // The return is numbered apart from the dispatch, by its own next-number query.
            request.TransferNo = Workflow.GetNextWorkshopReturnTransferNo(Co, Year);
            Workflow.ReceiveFromWorkshop(request, Year, User);
            return request;
        }

        protected MaintenanceFinalInspectionModel FinalInspect(Guid item, int result)
        {
            MaintenanceFinalInspectionModel request = Workflow.SelectWaitingForFinalInspection(Co).Single(r => r.GMaintenanceRepairOrderItemID == item);
            request.InspectionDate = "1405/02/21";
            request.FinalInspectionResultCode = result;
            request.InspectionDescription = "final check " + result;
            // A transfer number is read for every result, though the tests check a transfer only
            // for approval.
            request.TransferNo = Workflow.GetNextFinalInspectionTransferNo(Co, Year);
            Workflow.FinalInspectRepair(request, Year, User);
            return request;
        }

        protected List<MaintenanceStatusHistoryModel> History(Guid item) => MaintenanceStatusHistoryDAL.SelectByRepairOrderItem(Co, item);
    }

    public class WorkflowTests : WorkflowTest
    {
        [Fact]
        public void CreateRepairOrderRegistersAPartAndAnAssetAndRefusesAnOrderWithNoItem()
        {
            MaintenanceRepairOrderModel order = NewOrder(PumpItem(), TruckItem());
            Guid id = Workflow.CreateRepairOrder(order, User);

            // The order starts at 10, the part item at 20 and the asset item at 30. Each item has
            // a single history row from 0 under operation 201.
            Assert.Equal(10, MaintenanceRepairOrderDAL.Select(id).StatusCode);
            List<MaintenanceRepairOrderItemModel> items = MaintenanceRepairOrderItemDAL.SelectByRepairOrder(Co, id);
            Assert.Equal(new[] { 20, 30 }, items.OrderBy(i => i.MaintenanceSubjectTypeCode).Select(i => i.CurrentStatusCode));
            Assert.All(items, i => Assert.Equal((0, i.CurrentStatusCode, 201), History(i.GMaintenanceRepairOrderItemID).Select(h => (h.OldStatusCode, h.NewStatusCode, h.OperationCode)).Single()));

            // An order with no items is refused.
            Assert.Throws<InvalidOperationException>(() => Workflow.CreateRepairOrder(NewOrder(), User));
        }

        [Fact]
        public void InitialOrderIsEditableUntilItsFirstOperation()
        {
            MaintenanceRepairOrderModel order = NewOrder(PumpItem());
            Guid id = Workflow.CreateRepairOrder(order, User);
            Guid item = order.LstMaintenanceRepairOrderItem[0].GMaintenanceRepairOrderItemID;
            Assert.True(Workflow.CanEditInitialRepairOrder(Co, id));

            order.RepairOrderDate = "1405/02/04";
            // Replacing the item list with a truck item updates the existing item in place. The
            // same id now carries the truck and status 30, logged as 20 to 30 under the creation
            // operation 201.
            order.LstMaintenanceRepairOrderItem = new List<MaintenanceRepairOrderItemModel> { TruckItem() };
            Workflow.UpdateInitialRepairOrder(order, User);
            Assert.Equal("1405/02/04", MaintenanceRepairOrderDAL.Select(id).RepairOrderDate);
            Assert.Equal((Truck, 30), (Item(item).GChattelsID, Item(item).CurrentStatusCode));
            Assert.Contains(History(item), h => h.OldStatusCode == 20 && h.NewStatusCode == 30 && h.OperationCode == 201);

            // Decision 5 leaves the asset at status 30 but counts as a first operation, after
            // which editing is refused.
            Inspect(item, 5);
            Assert.False(Workflow.CanEditInitialRepairOrder(Co, id));
            Assert.Throws<InvalidOperationException>(() => Workflow.UpdateInitialRepairOrder(order, User));
        }

        [Fact]
        public void CreateRepairAttemptNumbersTheItemsAttempts()
        {
            Guid item = Register(TruckItem());
            Func<Guid> attempt = () => Workflow.CreateRepairAttempt(new MaintenanceRepairAttemptModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item,
                GMaintenanceWorkshopID = Internal, RepairLocationTypeCode = 1, SendDate = "1405/02/05" }, User);
            attempt();
            Guid second = attempt();

            // The second attempt on the item is numbered 2, and creating attempts alone leaves the
            // item's status at 30.
            Assert.Equal(2, MaintenanceRepairAttemptDAL.Select(second).AttemptNo);
            Assert.Equal(30, Item(item).CurrentStatusCode);
        }

        [Fact]
        public void ChangeRepairOrderItemStatusFollowsTheAllowedTransitionsOnly()
        {
            Guid item = Register(TruckItem());
            // The move from 30 to 140 under 203 is a configured edge, and the description is
            // stored on the history row.
            Workflow.ChangeRepairOrderItemStatus(Co, item, 140, 203, User, "cannot be repaired");
            Assert.Equal(140, Item(item).CurrentStatusCode);
            Assert.Contains(History(item), h => h.OldStatusCode == 30 && h.NewStatusCode == 140 && h.Description == "cannot be repaired");

            // No transition from 140 to 160 is configured, so the call throws and the status stays
            // at 140.
            Assert.Throws<InvalidOperationException>(() => Workflow.ChangeRepairOrderItemStatus(Co, item, 160, 209, User, "cancelled"));
            Assert.Equal(140, Item(item).CurrentStatusCode);
        }

        [Fact]
        public void RemovedPartIsReceivedIntoQuarantineAndWaitsForInspection()
        {
            Guid item = Register(PumpItem());
            Assert.Equal(item, Workflow.SelectWaitingForRemoval(Co).Single().GMaintenanceRepairOrderItemID);
            Assert.Equal("1", Workflow.GetNextRemovedPartReceiptNo(Co, Year));

            Remove(item);

            MaintenanceStockLinkModel link = MaintenanceStockLinkDAL.SelectByRepairOrderItem(Co, item).Single();
            // Link type 1 is the removal receipt, and it took receipt number 1.
            Assert.Equal(1, link.StockOperationTypeCode);
            Assert.Equal("1", SqlHelper.Scalar("SELECT ReceiptStockNo FROM ReceiptStock WHERE GReceiptStockID = @GReceiptStockID", new { link.GReceiptStockID }));
            Assert.Equal(1, Stock(Quarantine, Pump));
            // The item records the press as its source asset.
            Assert.Equal((30, Press), (Item(item).CurrentStatusCode, Item(item).GSourceChattelsID));
            Assert.Equal(item, Workflow.SelectWaitingForInspection(Co).Single().GMaintenanceRepairOrderItemID);
            Assert.Empty(Workflow.SelectWaitingForRemoval(Co));
            Assert.Equal("2", Workflow.GetNextRemovedPartReceiptNo(Co, Year));
        }

        [Fact]
        public void RemovalRefusesAUsedReceiptNoAPartInstalledElsewhereAndASerialInStock()
        {
            // The first valve removal uses receipt number 1.
            Remove(Register(ValveItem()));
            Guid valve = Register(ValveItem()), pump = Register(PumpItem());
            Action<Guid, string> remove = (item, no) => Workflow.RemovePartAndReceiveToStock(new MaintenancePartRemovalModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item,
                GSourceChattelsID = Press, RemovalDate = "1405/02/02", ReceiptStockNo = no }, Year, User);

            // Reusing receipt number 1 for another removal is refused.
            Assert.Contains("شماره رسید انبار تکراری", Assert.Throws<InvalidOperationException>(() => remove(valve, "1")).Message);
            // With the pump serial current on the truck, removing it from the press is refused.
            MaintenanceAssetPartInstallationModel installed = new MaintenanceAssetPartInstallationModel { GCompanyID = Co, GChattelsID = Truck, GKalaID = Pump, GKalaSerialID = PumpSerial, IsCurrent = true };
            new MaintenanceAssetPartInstallationBLL().Insert(installed);
            Assert.Contains("با محل نصب جاری این سریال", Assert.Throws<InvalidOperationException>(() => remove(pump, "2")).Message);
            // Moving the installation to the press passes that check. A receipt of the serial into
            // spares outside the workflow then gives it a stock balance, which is refused too.
            installed.GChattelsID = Press;
            new MaintenanceAssetPartInstallationBLL().Update(installed);
            Guid receipt = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO ReceiptStock (GReceiptStockID, GCompanyID, GInvID, FinancialYear) VALUES (@receipt, @Co, @Store, 1405);"
                + " INSERT INTO ReceiptStockItems VALUES (@line, @receipt, @Pump, @PumpSerial, 1, 900)", new { receipt, Co, Store, Pump, PumpSerial, line = Guid.NewGuid() });
            Assert.Contains("دارای مانده انبار است", Assert.Throws<InvalidOperationException>(() => remove(pump, "2")).Message);

            // The failed removals leave both items at 20, and quarantine holds only the first
            // valve.
            Assert.Equal(new[] { 20, 20 }, new[] { valve, pump }.Select(i => Item(i).CurrentStatusCode));
            Assert.Equal(1m, Stock(Quarantine, Valve));
        }

        [Fact]
        public void EachTechnicalInspectionDecisionLeadsToItsNextStatus()
        {
            Guid part = Register(ValveItem());
            Remove(part);
            Guid[] assets = Enumerable.Range(0, 5).Select(_ => Register(TruckItem())).ToArray();
            // The removed part and five freshly registered assets all wait for inspection.
            Assert.Equal(6, Workflow.SelectWaitingForInspection(Co).Count);

            Inspect(part, 1);
            for (int decision = 1; decision <= 5; decision++)
                Inspect(assets[decision - 1], decision);

            Assert.Equal(120, Item(part).CurrentStatusCode);
            // Decisions 1 to 5 on assets give 130, 50, 50, 140 and 30, while the part approved
            // with decision 1 goes to 120 instead of 130.
            Assert.Equal(new[] { 130, 50, 50, 140, 30 }, assets.Select(a => Item(a).CurrentStatusCode));
            Assert.Equal((RepairType, 400m), (Item(assets[1]).GMaintenanceRepairTypeID, Item(assets[1]).EstimatedCost));
            Assert.Equal((Guid.Empty, 0m), (Item(assets[3]).GMaintenanceRepairTypeID, Item(assets[3]).EstimatedCost));
            // Decisions 1 to 5 store inspection results 1, 2, 2, 3 and 4, so decisions 2 and 3
            // share result 2.
            Assert.Equal(new[] { 1, 2, 2, 3, 4 }, assets.Select(a => MaintenanceInspectionDAL.SelectByRepairOrderItem(Co, a).Single().InspectionResultCode));
            // Only the asset with decision 5, left at status 30, still waits for inspection.
            Assert.Single(Workflow.SelectWaitingForInspection(Co));
        }
    }
}

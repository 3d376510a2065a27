/*
 * Drives repair-order items through the later stages of the workflow against a live database and
 * checks each side effect: stock balances per inventory, stock and asset-operation links, attempt
 * and cost rows, exit and scrap documents, and the item's status and history. Each test builds its
 * subject with helpers inherited from WorkflowTest. Those helpers pick the item out of the
 * workflow's pending list for the next stage, so they must run in stage order: register, remove,
 * inspect, send, receive, final inspect. Next-number queries such as GetNextWorkshopTransferNo are
 * read before and after an operation to show that the operation used up the number.
 */
using DORSANEX.AssetsBLL;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
using JalnovoAccData;
using Xunit;

namespace DORSANEX.Assets.Tests
{
    /// <summary>The workflow from the workshop on: sending, receiving, final inspection, installation, used parts, scrap.</summary>
    public class WorkflowRepairTests : WorkflowTest
    {
        /// <summary>A part removed and judged to need repair (decision 2 internal, 3 external).</summary>
        private Guid PartToRepair(int decision = 2)
        {
            // The valve item carries no serial, so it moves by quantity; removing it first
            // receives one unit into quarantine, the balance the later stock assertions start
            // from.
            Guid item = Register(ValveItem());
            Remove(item);
            Inspect(item, decision);
            return item;
        }

        /// <summary>
        /// An asset is inspected straight after registration, with no removal step, because an
        /// asset item is created at status 30, the status the inspection transitions leave from.
        /// </summary>
        private Guid AssetToRepair(int decision)
        {
            Guid item = Register(TruckItem());
            Inspect(item, decision);
            return item;
        }

        /// <summary>
        /// Filters the item's stock links by operation type. These tests use 2 for the dispatch
        /// transfer, 3 for the return transfer, 4 for the approval transfer, 5 for the installation
        /// issue, 6 for repair consumption and 7 for scrap, each matched against the id the
        /// workflow wrote back onto the request.
        /// </summary>
        private List<MaintenanceStockLinkModel> Links(Guid item, int type) =>
            MaintenanceStockLinkDAL.SelectByRepairOrderItem(Co, item).Where(l => l.StockOperationTypeCode == type).ToList();

        [Fact]
        public void PartGoesToTheWorkshopInventoryByATransfer()
        {
            Guid item = PartToRepair();
            // Only the inspected item is waiting for dispatch, and no workshop transfer has been
            // numbered yet this year.
            Assert.Equal("RO1", Workflow.SelectReadyForWorkshopDispatch(Co).Single().RepairOrderNo);
            Assert.Equal("1", Workflow.GetNextWorkshopTransferNo(Co, Year));

            MaintenanceWorkshopDispatchModel sent = Send(item, Internal);

            // An internal dispatch of a part is a stock transfer: the one quarantined unit leaves
            // quarantine and lands in the workshop inventory.
            Assert.Equal((0m, 1m), (Stock(Quarantine, Valve), Stock(WorkshopStore, Valve)));
            Assert.Equal(sent.GTransferID, Links(item, 2).Single().GTransferID);
            MaintenanceRepairAttemptModel attempt = MaintenanceRepairAttemptDAL.SelectByRepairOrderItem(Co, item).Single();
            // The attempt takes status 70, location type 1 for the internal workshop, and the
            // estimated cost of 400 that Inspect passed.
            Assert.Equal((70, (byte)1, 400m), (attempt.StatusCode, attempt.RepairLocationTypeCode, attempt.EstimatedCost));
            Assert.Equal(70, Item(item).CurrentStatusCode);
            // Transfer number 1 was used, so the next one is 2.
            Assert.Equal("2", Workflow.GetNextWorkshopTransferNo(Co, Year));
        }

        [Fact]
        public void AssetSentToAnExternalWorkshopGetsAnExitDocumentAndLeavesService()
        {
            Guid item = AssetToRepair(3);
            // Decision 3 marks the asset for an external workshop, so sending it to the internal
            // one is refused.
            Assert.Throws<InvalidOperationException>(() => Send(item, Internal));

            MaintenanceWorkshopDispatchModel sent = Send(item, External);

            // An external dispatch of an asset creates an exit-from-organization document instead
            // of a stock transfer. Its letter number is a fixed text joined to the order number
            // RO1, and its reason is the Reason id that Send sets.
            AssetsExitFromOrganModel exit = AssetsExitFromOrganDAL.Select(sent.GAssetsExitFromOrganID);
            Assert.Equal(("1", 1, Reason, "تعمیر-RO1"), (exit.AssetsExitFromOrganNo, exit.ExitStatusCode, exit.GExitOfOrganizationID, exit.AssetsExitFromOrganLetterNo));
            // The exit sets the chattel's status code to 2; the receive test shows it goes back to
            // 0.
            Assert.Equal(2, ChattelsInfoDAL.Select(Truck).AssetsStatusCode);
            // Asset-operation link type 1 ties the item to its exit document.
            Assert.Equal(exit.GAssetsExitFromOrganID, MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(Co, item).Single(l => l.AssetOperationTypeCode == 1).GAssetOperationID);
            Assert.Equal(70, Item(item).CurrentStatusCode);
        }

        [Fact]
        public void ReceivedPartComesBackToQuarantineWithItsRepairCost()
        {
            Guid item = PartToRepair();
            Send(item, Internal);
            // The receive list joins the open attempt with its workshop name and order number.
            MaintenanceWorkshopReceiveModel row = Workflow.SelectAtWorkshopForReceive(Co).Single();
            Assert.Equal(("own workshop", "RO1"), (row.WorkshopName, row.RepairOrderNo));

            // Receive passes an actual cost of 350 and 30 warranty days.
            MaintenanceWorkshopReceiveModel received = Receive(item, 350);

            // The return transfer reverses the dispatch, moving the unit from the workshop
            // inventory back to quarantine; only the final inspection fills the repaired
            // inventory.
            Assert.Equal((1m, 0m), (Stock(Quarantine, Valve), Stock(WorkshopStore, Valve)));
            Assert.Equal(received.GReturnTransferID, Links(item, 3).Single().GTransferID);
            MaintenanceRepairAttemptModel attempt = MaintenanceRepairAttemptDAL.Select(row.GMaintenanceRepairAttemptID);
            // The attempt closes at status 90 with the actual cost, and its warranty ends thirty
            // days after the return date.
            Assert.Equal((90, "1405/02/20", 350m, "1405/03/19"), (attempt.StatusCode, attempt.ReturnDate, attempt.ActualCost, attempt.WarrantyUntil));
            MaintenanceRepairCostModel cost = MaintenanceRepairCostDAL.SelectByRepairOrderItem(Co, item).Single();
            // The 350 is also booked as a cost row of type 6 carrying the invoice number. It is
            // copied onto the item together with the warranty end.
            Assert.Equal((6, 350m, "INV-9"), ((int)cost.CostTypeCode, cost.Amount, cost.InvoiceNo));
            Assert.Equal((90, 350m, "1405/03/19"), (Item(item).CurrentStatusCode, Item(item).ActualCost, Item(item).WarrantyUntil));
            // Once received, the item drops out of the receive list.
            Assert.Empty(Workflow.SelectAtWorkshopForReceive(Co));
        }

        [Fact]
        public void ExternalAssetReceivedBackClosesItsExitAndReturnsToService()
        {
            Guid item = AssetToRepair(3);
            MaintenanceWorkshopDispatchModel sent = Send(item, External);
            // For an external asset, the receive list shows the exit document number.
            Assert.Equal(sent.AssetsExitFromOrganNo, Workflow.SelectAtWorkshopForReceive(Co).Single().AssetsExitFromOrganNo);

            // A cost of 0 is passed, so the last assertion can check that no cost row appears.
            Receive(item, 0);

            // Receiving closes the exit document with status 2, returns the chattel to status 0
            // and adds a type 2 link to the same exit document.
            Assert.Equal(2, AssetsExitFromOrganDAL.Select(sent.GAssetsExitFromOrganID).ExitStatusCode);
            Assert.Equal(0, ChattelsInfoDAL.Select(Truck).AssetsStatusCode);
            Assert.Contains(MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(Co, item), l => l.AssetOperationTypeCode == 2 && l.GAssetOperationID == sent.GAssetsExitFromOrganID);
            Assert.Empty(MaintenanceRepairCostDAL.SelectByRepairOrderItem(Co, item));
        }

        [Fact]
        public void FinalInspectionApprovesRejectsOrProposesScrap()
        {
            // One part and two assets, all internal repairs with decision 2, reach status 90
            // through send and receive.
            Guid part = PartToRepair(), rejected = AssetToRepair(2), scrapped = AssetToRepair(2);
            foreach (Guid item in new[] { part, rejected, scrapped })
            {
                Send(item, Internal);
                Receive(item, 100);
            }
            Assert.Equal(3, Workflow.SelectWaitingForFinalInspection(Co).Count);

            // Result 1 approves, 2 rejects and 3 proposes scrap. Each call reads a fresh transfer
            // number, but only the approved part is checked for a transfer link.
            MaintenanceFinalInspectionModel approved = FinalInspect(part, 1);
            FinalInspect(rejected, 2);
            FinalInspect(scrapped, 3);

            Assert.Equal((120, "final check 1", User), (Item(part).CurrentStatusCode, Item(part).FinalDescription, Item(part).GOkBy));
            // Approval transfers the part from quarantine into the repaired inventory.
            Assert.Equal((0m, 1m), (Stock(Quarantine, Valve), Stock(Repaired, Valve)));
            Assert.Equal(approved.GApprovedTransferID, Links(part, 4).Single().GTransferID);
            Assert.Equal(50, Item(rejected).CurrentStatusCode);
            // A rejection is logged as two steps under operation 206, 90 to 110 and then 110 to
            // 50. This puts the asset back at the status that lists it for dispatch. The ordering
            // puts the 90-to-110 step first for the comparison.
            Assert.Equal(new[] { (90, 110), (110, 50) }, History(rejected).Where(h => h.OperationCode == 206).Select(h => (h.OldStatusCode, h.NewStatusCode)).OrderBy(h => h.Item2 == 50));
            // Proposing scrap moves the item to 140 and rewrites its decision code to 4, the code
            // a technical inspection uses for scrap.
            Assert.Equal((140, 4), (Item(scrapped).CurrentStatusCode, Item(scrapped).DecisionCode));
            // The attempt ends at 100 when approved, and at 110 both when rejected and when scrap
            // is proposed.
            Assert.Equal(new[] { 100, 110, 110 }, new[] { part, rejected, scrapped }.Select(i => MaintenanceRepairAttemptDAL.SelectByRepairOrderItem(Co, i).Single().StatusCode));
            // Only the rejected asset is back in the dispatch list.
            Assert.Single(Workflow.SelectReadyForWorkshopDispatch(Co));
        }

        [Fact]
        public void InstalledPartIsIssuedFromStockAndCurrentOnTheAsset()
        {
            Guid item = Register(ValveItem());
            Remove(item);
            // Decision 1 needs no repair, so the removed valve is ready for installation straight
            // from quarantine.
            Inspect(item, 1);
            // The pending installation request is filled with the target asset, install date,
            // asset counter and a freshly read order number before it is submitted.
            MaintenancePartInstallationOperationModel request = Workflow.SelectReadyPartsForInstallation(Co).Single();
            request.GTargetChattelsID = Truck;
            request.InstallDate = "1405/02/10";
            request.InstallAssetCounter = 50;
            request.OrderStockNo = Workflow.GetNextInstallationOrderStockNo(Co, Year);

            // InstallPartOnAsset writes the ids of the stock order and its item back onto the
            // request, which the following assertions read.
            Workflow.InstallPartOnAsset(request, Year, User);

            Assert.Equal(0m, Stock(Quarantine, Valve));
            // The issue is a stock order of kind 5, the InstallOrderKindCode in the company
            // setting, and it took order number 1.
            Assert.Equal((5, "1"), (Convert.ToInt32(SqlHelper.Scalar("SELECT OrderKindCode FROM OrderStock WHERE GOrderStockID = @GOrderStockID", new { request.GOrderStockID })), request.OrderStockNo));
            Assert.Equal(request.GOrderStockItemID, Links(item, 5).Single().GOrderStockItemID);
            // The installation becomes the truck's current one and carries the given counter of
            // 50.
            MaintenanceAssetPartInstallationModel installed = new MaintenanceAssetPartInstallationBLL().SelectCurrentByChattels(Co, Truck).Single();
            Assert.Equal((item, request.GOrderStockID, 50m), (installed.GMaintenanceRepairOrderItemID, installed.GInstallOrderStockID, installed.InstallAssetCounter));
            // The order line is also related to the truck in the inventory system's own table.
            Assert.Equal(Truck, Relation_orderStockItem_ChattelsInfoDAL.SelectAll().Single().GChattelsID);
            Assert.Equal(130, Item(item).CurrentStatusCode);
            Assert.Equal("2", Workflow.GetNextInstallationOrderStockNo(Co, Year));
        }

        [Fact]
        public void PartUsedInAnInternalRepairIsIssuedAndCostsTheItem()
        {
            // Seeds stock in the spares inventory outside the workflow: two oil lines of 10 units
            // at 20 and at 30, and the serial pump unit at 900.
            Guid receipt = Guid.NewGuid(), serialReceipt = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO ReceiptStock (GReceiptStockID, GCompanyID, GInvID, ReciveKindCode, ReceiptStockNo, FinancialYear) VALUES (@receipt, @Co, @Store, 3, '50', 1404);"
                + " INSERT INTO ReceiptStockItems VALUES (@line1, @receipt, @Oil, @empty, 10, 20); INSERT INTO ReceiptStockItems VALUES (@line2, @receipt, @Oil, @empty, 10, 30);"
                + " INSERT INTO ReceiptStockItems VALUES (@line3, @receipt, @Pump, @PumpSerial, 1, 900)",
                new { receipt, Co, Store, Oil, Pump, PumpSerial, empty = Guid.Empty, line1 = Guid.NewGuid(), line2 = Guid.NewGuid(), line3 = Guid.NewGuid() });
            Guid item = AssetToRepair(2);
            Send(item, Internal);

            MaintenanceUsedPartOperationModel request = Workflow.SelectRepairCasesForUsedParts(Co).Single();
            // The user may consume only from the spares inventory, the one UserInventory row.
            Assert.Equal(Store, Workflow.SelectAllowedInventoriesForRepairConsumption(User).Single().GInvID);
            // Serial P-100 is listed only for the inventory that holds it.
            Assert.Equal("P-100", Workflow.SelectUsedPartSerials(Co, Year, Store, Pump, true).Single().SerialNo);
            Assert.Empty(Workflow.SelectUsedPartSerials(Co, Year, Quarantine, Pump, true));
            request.GKalaID = Oil;
            request.GSourceInvID = Store;
            // Source type 1 takes the part from stock. The unit price read for oil is (10 × 20 +
            // 10 × 30) / 20 = 25.
            request.SourceTypeCode = 1;
            request.Quantity = 3;
            request.UnitPrice = Workflow.GetRepairConsumptionUnitCost(Co, Year, Store, Oil);
            request.UsageDate = "1405/02/12";
            request.OrderStockNo = Workflow.GetNextRepairConsumptionOrderStockNo(Co, Year);
            // Issuing 3 oil units leaves 20 − 3 = 17 in spares and creates the item's only type 6
            // stock link.
            Workflow.RegisterRepairUsedPart(request, Year, User);
            // The second use is source type 2, given only a serial, a quantity and a price. It has
            // no source inventory or order number, and it adds no further type 6 link.
            Workflow.RegisterRepairUsedPart(new MaintenanceUsedPartOperationModel { GCompanyID = Co, GMaintenanceRepairOrderItemID = item, GMaintenanceRepairAttemptID = request.GMaintenanceRepairAttemptID,
                GKalaID = Pump, SerialNo = "P-200", SourceTypeCode = 2, Quantity = 1, UnitPrice = 100, UsageDate = "1405/02/12" }, Year, User);

            Assert.Equal(25m, request.UnitPrice);
            Assert.Equal(17m, Stock(Store, Oil));
            Assert.Equal(request.GOrderStockItemID, Links(item, 6).Single().GOrderStockItemID);
            Assert.Equal(new[] { (1, 75m), (2, 100m) }, Workflow.SelectUsedPartsByAttempt(Co, request.GMaintenanceRepairAttemptID)
                .Select(u => ((int)u.SourceTypeCode, u.Quantity * u.UnitPrice)).OrderBy(u => u.Item1));
            // The item's actual cost is the sum of its used parts: 3 × 25 + 1 × 100 = 175.
            Assert.Equal(175m, Item(item).ActualCost);
        }

        [Fact]
        public void ScrappedPartIsIssuedFromQuarantine()
        {
            Guid item = Register(ValveItem());
            Remove(item);
            // Decision 4 sends the removed valve straight to status 140, which lists it for scrap.
            Inspect(item, 4);
            MaintenanceScrapOperationModel request = Workflow.SelectWaitingForScrap(Co).Single();
            request.ScrapDate = "1405/02/15";
            request.Description = "cracked body";
            request.OrderStockNo = Workflow.GetNextMaintenanceScrapOrderStockNo(Co, Year);

            // For a part, scrapping issues it from quarantine with a stock order of kind 7 and
            // links that order to the item with type 7.
            Workflow.ScrapMaintenanceSubject(request, Year, User);

            Assert.Equal(0m, Stock(Quarantine, Valve));
            Assert.Equal(7, Convert.ToInt32(SqlHelper.Scalar("SELECT OrderKindCode FROM OrderStock WHERE GOrderStockID = @GOrderStockID", new { request.GOrderStockID })));
            Assert.Equal(request.GOrderStockID, Links(item, 7).Single().GOrderStockID);
            Assert.Equal((150, "cracked body"), (Item(item).CurrentStatusCode, Item(item).FinalDescription));
            // The item moves from 140 to 150 under operation 209, one of the configured
            // transitions. The scrap description becomes its final description.
            Assert.Contains(History(item), h => h.OldStatusCode == 140 && h.NewStatusCode == 150 && h.OperationCode == 209);
        }

        [Fact]
        public void ScrappedAssetGetsItsScrapDocumentAndVoucher()
        {
            Guid expense = Guid.NewGuid(), accumulated = Guid.NewGuid();
            // Coding types 2 and 3 for the truck's kind supply the accounts that the scrap voucher
            // is built on.
            new AssetCodingSanadBLL().Insert(new AssetCodingSanadModel { CodingType = 2, IsActive = 1, GKindId = Kind, GAccId = expense });
            new AssetCodingSanadBLL().Insert(new AssetCodingSanadModel { CodingType = 3, IsActive = 1, GKindId = Kind, GAccId = accumulated });
            Guid item = AssetToRepair(4);
            MaintenanceScrapOperationModel request = Workflow.SelectWaitingForScrap(Co).Single();
            // The scrap request carries the GcbID from the asset's chattel record.
            Assert.Equal(ChattelsInfoDAL.Select(Truck).GcbID, request.GcbID);
            request.ScrapDate = "1405/02/15";
            request.Description = "beyond repair";
            // An asset is scrapped through a scrap document numbered per company, with the
            // authorization number as its letter number.
            request.AssetsEsghatNo = Workflow.GetNextAssetsScrapNo(Co);
            request.AuthorizationNo = "L-77";

            Workflow.ScrapMaintenanceSubject(request, Year, User);

            AssetsEsghatModel esghat = AssetsEsghatDAL.Select(request.GAssetsEsghatID);
            // The scrap document points to the voucher whose id the workflow wrote on the request,
            // and that voucher has operation kind 183.
            Assert.Equal(("1", "L-77", request.GAssetsEsghatSanadID), (esghat.AssetsEsghatNo, esghat.AssetsEsghatLetterNo, esghat.GSanadID));
            Assert.Equal(183, SanadData.Select(esghat.GSanadID).OperKind);
            // The chattel takes status 4, and the item's single asset-operation link points to the
            // scrap document.
            Assert.Equal(4, ChattelsInfoDAL.Select(Truck).AssetsStatusCode);
            Assert.Equal(esghat.GAssetsEsghatID, MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(Co, item).Single().GAssetOperationID);
            Assert.Equal(150, Item(item).CurrentStatusCode);
            Assert.Equal("2", Workflow.GetNextAssetsScrapNo(Co));
        }

        [Fact]
        public void FullRepairOrderCarriesItsItemsAndTheirRecords()
        {
            Guid item = PartToRepair();
            Send(item, Internal);
            Guid order = Item(item).GMaintenanceRepairOrderID;

            MaintenanceRepairOrderModel full = Workflow.SelectFullRepairOrder(Co, order);

            // SelectFullRepairOrder fills the order with its items, and each item with its
            // attempts, inspections, stock links, history and installations.
            MaintenanceRepairOrderItemModel read = full.LstMaintenanceRepairOrderItem.Single();
            // With one item, the order-level lists equal the item's. There are two stock links,
            // the removal receipt and the dispatch transfer. There are four history rows: creation
            // to 20, removal to 30, inspection to 50 and dispatch to 70.
            Assert.Equal(2, full.LstMaintenanceStockLink.Count);
            Assert.Equal(4, full.LstMaintenanceStatusHistory.Count);
            Assert.Equal((1, 1, 2, 4), (read.LstMaintenanceRepairAttempt.Count, read.LstMaintenanceInspection.Count, read.LstMaintenanceStockLink.Count, read.LstMaintenanceStatusHistory.Count));
            Assert.Empty(read.LstMaintenanceAssetPartInstallation);
            // Reading the order under another company id throws.
            Assert.Throws<InvalidOperationException>(() => Workflow.SelectFullRepairOrder(Guid.NewGuid(), order));
        }

        [Fact]
        public void RepairablePartGoesFromItsOrderBackOntoItsAsset()
        {
            // Records serial P-100 as currently installed on the press, the asset that Remove
            // takes it from, so the removal check against the current installation passes.
            new MaintenanceAssetPartInstallationBLL().Insert(new MaintenanceAssetPartInstallationModel { GCompanyID = Co, GChattelsID = Press, GKalaID = Pump, GKalaSerialID = PumpSerial,
                SerialNo = "P-100", InstallDate = "1404/01/01", IsCurrent = true });
            Guid item = Register(PumpItem());

            Remove(item);
            Inspect(item, 2);
            Send(item, Internal);
            Receive(item, 250);
            FinalInspect(item, 1);
            MaintenancePartInstallationOperationModel install = Workflow.SelectReadyPartsForInstallation(Co).Single();
            install.GTargetChattelsID = Press;
            install.InstallDate = "1405/02/25";
            install.OrderStockNo = Workflow.GetNextInstallationOrderStockNo(Co, Year);
            Workflow.InstallPartOnAsset(install, Year, User);

            // The full path leaves one history row per status reached: 20 created, 30 removed, 50
            // inspected, 70 sent, 90 received, 120 approved and 130 installed.
            Assert.Equal(new[] { 20, 30, 50, 70, 90, 120, 130 }, History(item).Select(h => h.NewStatusCode).OrderBy(s => s));
            // Stock links 1 to 5 cover the removal receipt, dispatch, return, approval transfer
            // and installation issue.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, MaintenanceStockLinkDAL.SelectByRepairOrderItem(Co, item).Select(l => (int)l.StockOperationTypeCode).OrderBy(t => t));
            // Every move of the serial nets out, leaving it no balance in any of the three
            // inventories.
            Assert.Equal(0m, MaintenanceStockOperationDAL.GetSerialStockBalance(PumpSerial));
            Assert.All(new[] { Quarantine, WorkshopStore, Repaired }, inv => Assert.Equal(0m, Stock(inv, Pump)));
            List<MaintenanceAssetPartInstallationModel> installs = new MaintenanceAssetPartInstallationBLL().SelectHistoryBySerial(Co, PumpSerial);
            // The earlier installation on the press stops being current, and the new one becomes
            // current.
            Assert.Equal(new[] { ("1404/01/01", false), ("1405/02/25", true) }, installs.Select(i => (i.InstallDate, i.IsCurrent)).OrderBy(i => i.InstallDate));
            Assert.Equal((130, 250m), (Item(item).CurrentStatusCode, Item(item).ActualCost));
        }
    }
}

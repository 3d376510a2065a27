/*
 * Runs the repair workflow for maintenance repair order items, from registering a failure request
 * through removal, inspection, workshop dispatch and return, final inspection, installation, part
 * consumption and scrapping. Each write method opens its own connection and transaction and
 * validates its arguments. It writes stock or asset documents, link rows, the updated item and a
 * status history row, then commits, or rolls everything back on any exception. Most step methods
 * reload the item inside that transaction, reject it unless it holds the status the previous step
 * leaves, and ask MaintenanceStatusTransitionDAL whether the move is configured. The Select and
 * GetNext methods are thin reads for screens, and SelectFullRepairOrder assembles an order with
 * all its child records.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
using DORSANEX.CommonLibrary;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// Marked as a data object so data-source design tools can list its public methods. The class
    /// declares no fields, so an instance carries no state between calls. Every public method gets
    /// the data it needs from its arguments and the database, and the private helpers are static.
    /// </summary>
    [System.ComponentModel.DataObject]
    public class MaintenanceRepairWorkflowBLL
    {
        /// <summary>
        /// Nothing to initialise, because the class holds no state; callers can create a new
        /// instance for each call without losing anything.
        /// </summary>
        public MaintenanceRepairWorkflowBLL()
        {
        }

        #region CreateRepairOrder

        /// <summary>
        /// Inserts an order header and all of its items in one transaction and gives each item a
        /// starting status and a first history row. Returns the new header ID, which is also
        /// written back onto repairOrder and onto every item.
        /// </summary>
        public Guid CreateRepairOrder(MaintenanceRepairOrderModel repairOrder, Guid GUserID)
        {
            // The header and the user ID are checked before any connection is opened, so input
            // rejected here costs no database work and leaves nothing written.
            MaintenanceBusinessRules.Validate(repairOrder);
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            // A null list and an empty list are both rejected. An order with no items would have
            // nothing for any later workflow step to act on.
            if (repairOrder.LstMaintenanceRepairOrderItem == null
                || repairOrder.LstMaintenanceRepairOrderItem.Count == 0)
            {
                throw new InvalidOperationException("درخواست تعمیر باید حداقل یک موضوع داشته باشد.");
            }

            // The connection manager supplies the connection. A null return is reported as an
            // unavailable database rather than being left to fail later with a null reference.
            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            // BeginTransaction needs an open connection, so GetConnection is relied on to return
            // one already opened. Every insert below passes sqlcon and sqlTran, so the header, the
            // items and their history rows are committed or discarded together.
            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // Fills the creator and the creation date only where the caller left them empty,
                // so values the caller supplies are kept.
                PrepareInsertAudit(repairOrder, GUserID);

                // A status of 0 is treated as not supplied and replaced with Initial. Any non-zero
                // status the caller set on the header is stored unchanged.
                if (repairOrder.StatusCode == 0)
                {
                    repairOrder.StatusCode = MaintenanceStatusCodes.Initial;
                }

                // Insert returns the ID of the new header row. Items must reference this ID, so
                // the header has to be inserted before the loop.
                Guid GMaintenanceRepairOrderID = MaintenanceRepairOrderDAL.Insert(
                    repairOrder,
                    sqlcon,
                    sqlTran);

                // Writing the ID back lets the caller read it from the model as well as from the
                // return value.
                repairOrder.GMaintenanceRepairOrderID = GMaintenanceRepairOrderID;

                // Each item is inserted and given its history row before the next item starts. A
                // failure on any item rolls back the header and all earlier items as well.
                foreach (MaintenanceRepairOrderItemModel item in repairOrder.LstMaintenanceRepairOrderItem)
                {
                    // Company and header ID are always taken from the parent and override whatever
                    // the caller put on the item, so an item cannot end up pointing at a different
                    // company or order.
                    item.GCompanyID = repairOrder.GCompanyID;
                    item.GMaintenanceRepairOrderID = GMaintenanceRepairOrderID;

                    // A zero status is defaulted from the subject type: a repairable part starts
                    // at WaitingForRemoval, anything else at WaitingForInspection. For example, an
                    // order with one part and one fixed asset gets one item of each status. Those
                    // are also the only two statuses that CanEditInitialRepairOrder and
                    // UpdateInitialRepairOrder accept.
                    if (item.CurrentStatusCode == 0)
                    {
                        item.CurrentStatusCode = item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart ? MaintenanceStatusCodes.WaitingForRemoval : MaintenanceStatusCodes.WaitingForInspection;
                    }

                    // Audit fields and the default status are filled before Validate runs, so
                    // validation sees the values that will actually be stored.
                    PrepareInsertAudit(item, GUserID);
                    MaintenanceBusinessRules.Validate(item);

                    Guid GMaintenanceRepairOrderItemID = MaintenanceRepairOrderItemDAL.Insert(
                        item,
                        sqlcon,
                        sqlTran);

                    // InsertHistory reads GMaintenanceRepairOrderItemID from the item, so the new
                    // ID must be stored on it before the history call.
                    item.GMaintenanceRepairOrderItemID = GMaintenanceRepairOrderItemID;

                    // An old status of 0 marks this history row as the item's first entry. The new
                    // status is whatever the item was inserted with, defaulted or not.
                    InsertHistory(
                        item,
                        0,
                        item.CurrentStatusCode,
                        MaintenanceOperationCodes.RegisterFailureRequest,
                        GUserID,
                        "ثبت خرابی و درخواست تعمیر",
                        sqlcon,
                        sqlTran);
                }

                // Commit happens only after every item and history row has been written; anything
                // thrown earlier goes to the catch block instead.
                sqlTran.Commit();

                return GMaintenanceRepairOrderID;
            }
            catch
            {
                // Rollback has its own try so that a failing rollback, for example on a connection
                // that has already broken, cannot replace the original exception. The bare throw
                // then rethrows that original exception with its stack trace intact.
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                // The finally block runs on both success and failure, so the transaction is always
                // disposed and the connection closed, including after the rethrow above.
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        /// <summary>
        /// Tells a screen whether an order can still be edited through the initial registration
        /// form. Returns false when the order has no items, when any item has left its two starting
        /// statuses, or when any item already has an attempt, an inspection, a stock link or an
        /// asset link. Unlike UpdateInitialRepairOrder, it accepts orders with several items.
        /// </summary>
        public bool CanEditInitialRepairOrder(
            Guid GCompanyID,
            Guid GMaintenanceRepairOrderID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderID, nameof(GMaintenanceRepairOrderID));

            // These reads pass no connection or transaction, so the answer is only a snapshot that
            // can go stale. UpdateInitialRepairOrder repeats the same status and child-record
            // checks inside its own transaction before it writes anything.
            List<MaintenanceRepairOrderItemModel> items =
                MaintenanceRepairOrderItemDAL.SelectByRepairOrder(
                    GCompanyID,
                    GMaintenanceRepairOrderID);

            // An order with no items is reported as not editable rather than trivially editable.
            if (items.Count == 0)
            {
                return false;
            }

            foreach (MaintenanceRepairOrderItemModel item in items)
            {
                // Only WaitingForRemoval and WaitingForInspection are accepted; these are the two
                // statuses CreateRepairOrder assigns by default. Any later status means the
                // workflow has already moved the item on.
                if (item.CurrentStatusCode != MaintenanceStatusCodes.WaitingForRemoval && item.CurrentStatusCode != MaintenanceStatusCodes.WaitingForInspection)
                {
                    return false;
                }

                Guid GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;

                // Up to four lookups are made per item, stopping at the first non-empty one. For
                // example, an item still in WaitingForInspection that already has one inspection
                // row returns false at the second check, and the stock and asset link lookups are
                // skipped.
                if (MaintenanceRepairAttemptDAL.SelectByRepairOrderItem(
                        GCompanyID,
                        GMaintenanceRepairOrderItemID).Count > 0)
                {
                    return false;
                }

                if (MaintenanceInspectionDAL.SelectByRepairOrderItem(
                        GCompanyID,
                        GMaintenanceRepairOrderItemID).Count > 0)
                {
                    return false;
                }

                if (MaintenanceStockLinkDAL.SelectByRepairOrderItem(
                        GCompanyID,
                        GMaintenanceRepairOrderItemID).Count > 0)
                {
                    return false;
                }

                if (MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(
                        GCompanyID,
                        GMaintenanceRepairOrderItemID).Count > 0)
                {
                    return false;
                }
            }

            // Reached only when every item has passed the status check and all four child-record
            // checks.
            return true;
        }

        /// <summary>
        /// Rewrites the header and its single item in place while the order is still at its
        /// starting status. The existing item row is kept, and its status is recomputed from the
        /// new subject type. Throws, rolling back, when the order has moved on or has any
        /// downstream record.
        /// </summary>
        public void UpdateInitialRepairOrder(
            MaintenanceRepairOrderModel repairOrder,
            Guid GUserID)
        {
            MaintenanceBusinessRules.Validate(repairOrder);
            MaintenanceBusinessRules.RequireGuid(repairOrder.GMaintenanceRepairOrderID, nameof(repairOrder.GMaintenanceRepairOrderID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            // The form edits exactly one item. Zero or two items in the submitted model are
            // rejected even if CanEditInitialRepairOrder would have allowed the order.
            if (repairOrder.LstMaintenanceRepairOrderItem == null
                || repairOrder.LstMaintenanceRepairOrderItem.Count != 1)
            {
                throw new InvalidOperationException("فرم ثبت درخواست تعمیر باید دقیقاً یک موضوع داشته باشد.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // This read is inside the transaction, so the checks below and the updates that
                // follow all see the same state of the order.
                List<MaintenanceRepairOrderItemModel> existingItems =
                    MaintenanceRepairOrderItemDAL.SelectByRepairOrder(
                        repairOrder.GCompanyID,
                        repairOrder.GMaintenanceRepairOrderID,
                        sqlcon,
                        sqlTran);

                // The stored order must also have exactly one item, so that the single submitted
                // item can be mapped onto it unambiguously.
                if (existingItems.Count != 1)
                {
                    throw new InvalidOperationException("ساختار ردیف درخواست برای اصلاح معتبر نیست.");
                }

                MaintenanceRepairOrderItemModel existingItem = existingItems[0];

                // The same status rule as CanEditInitialRepairOrder, applied here to the stored
                // row rather than to the submitted one.
                if (existingItem.CurrentStatusCode != MaintenanceStatusCodes.WaitingForRemoval && existingItem.CurrentStatusCode != MaintenanceStatusCodes.WaitingForInspection)
                {
                    throw new InvalidOperationException("این درخواست وارد گردش تعمیر شده و دیگر از فرم ثبت خرابی قابل اصلاح نیست.");
                }

                Guid GMaintenanceRepairOrderItemID = existingItem.GMaintenanceRepairOrderItemID;

                // The || operator short-circuits, so the lookups stop at the first kind of child
                // record found, and any one of them blocks the edit.
                if (MaintenanceRepairAttemptDAL.SelectByRepairOrderItem(
                        repairOrder.GCompanyID,
                        GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran).Count > 0
                    || MaintenanceInspectionDAL.SelectByRepairOrderItem(
                        repairOrder.GCompanyID,
                        GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran).Count > 0
                    || MaintenanceStockLinkDAL.SelectByRepairOrderItem(
                        repairOrder.GCompanyID,
                        GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran).Count > 0
                    || MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(
                        repairOrder.GCompanyID,
                        GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran).Count > 0)
                {
                    throw new InvalidOperationException("برای این درخواست عملیات بعدی ثبت شده و اصلاح اطلاعات اولیه مجاز نیست.");
                }

                // Only the last-updated audit fields are set on the header. The creation fields
                // come from the caller's model as they are passed to Update.
                repairOrder.GLastUpdatedBy = GUserID;
                repairOrder.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceRepairOrderDAL.Update(repairOrder, sqlcon, sqlTran);

                // The submitted item takes the stored item's row ID, company and header, so Update
                // overwrites the existing row instead of creating a new one.
                MaintenanceRepairOrderItemModel newItem = repairOrder.LstMaintenanceRepairOrderItem[0];
                newItem.GCompanyID = repairOrder.GCompanyID;
                newItem.GMaintenanceRepairOrderID = repairOrder.GMaintenanceRepairOrderID;
                newItem.GMaintenanceRepairOrderItemID = GMaintenanceRepairOrderItemID;

                // Any status the caller submitted is ignored; the status follows the subject type,
                // exactly as in CreateRepairOrder. For example, switching the subject from a
                // repairable part to a fixed asset moves the item from WaitingForRemoval to
                // WaitingForInspection.
                int expectedStatusCode = newItem.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart ? MaintenanceStatusCodes.WaitingForRemoval : MaintenanceStatusCodes.WaitingForInspection;
                newItem.CurrentStatusCode = expectedStatusCode;
                newItem.GLastUpdatedBy = GUserID;
                newItem.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                // Validation runs after the identity, status and audit fields are filled, so it
                // checks the row exactly as it will be stored.
                MaintenanceBusinessRules.Validate(newItem);

                MaintenanceRepairOrderItemDAL.Update(newItem, sqlcon, sqlTran);

                // A history row is written only when the subject-type change actually altered the
                // status. It reuses the RegisterFailureRequest operation code with the previous
                // status as its old value, so an edit that keeps the same status leaves no history
                // entry.
                if (existingItem.CurrentStatusCode != expectedStatusCode)
                {
                    InsertHistory(
                        newItem,
                        existingItem.CurrentStatusCode,
                        expectedStatusCode,
                        MaintenanceOperationCodes.RegisterFailureRequest,
                        GUserID,
                        "اصلاح موضوع درخواست اولیه",
                        sqlcon,
                        sqlTran);
                }

                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        #region RepairAttempt

        /// <summary>
        /// Inserts one attempt row for an existing item with the next attempt number. It neither
        /// checks nor changes the item's status and writes no history; SendToWorkshop creates its
        /// own attempts separately. Returns the new attempt ID.
        /// </summary>
        public Guid CreateRepairAttempt(MaintenanceRepairAttemptModel attempt, Guid GUserID)
        {
            if (attempt == null)
            {
                throw new ArgumentNullException(nameof(attempt));
            }

            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));
            MaintenanceBusinessRules.RequireCompany(attempt.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(attempt.GMaintenanceRepairOrderItemID, nameof(attempt.GMaintenanceRepairOrderItemID));

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("Database connection is not available.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The item is read inside the transaction to prove that it exists and to learn its
                // company before the attempt is numbered and inserted.
                MaintenanceRepairOrderItemModel item =
                    MaintenanceRepairOrderItemDAL.Select(
                        attempt.GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("Maintenance repair order item was not found.");
                }

                // The attempt's company must match the item's, or the attempt would be numbered
                // and stored under a different company from the item it belongs to.
                EnsureSameCompany(attempt.GCompanyID, item.GCompanyID);

                // AttemptNo داخل Transaction محاسبه می‌شود.
                attempt.AttemptNo = MaintenanceRepairAttemptDAL.GetNextAttemptNo(
                    attempt.GCompanyID,
                    attempt.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                // Audit fields are filled before Validate, so validation sees the creator and the
                // creation date.
                PrepareInsertAudit(attempt, GUserID);
                MaintenanceBusinessRules.Validate(attempt);

                attempt.GMaintenanceRepairAttemptID = MaintenanceRepairAttemptDAL.Insert(
                    attempt,
                    sqlcon,
                    sqlTran);

                // The attempt number and the insert are committed together, so the number that was
                // read and the row that uses it become visible at the same time.
                sqlTran.Commit();

                return attempt.GMaintenanceRepairAttemptID;
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        #region غیرقابل تعمیر و اسقاط

        /// <summary>
        /// Moves an item to any status the caller names, provided the configured transition table
        /// allows the combination of current status, target status and caller-supplied operation
        /// code. Writes the caller's description into the history row.
        /// </summary>
        public void ChangeRepairOrderItemStatus(
            Guid GCompanyID,
            Guid GMaintenanceRepairOrderItemID,
            int NewStatusCode,
            int OperationCode,
            Guid GUserID,
            string Description)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderItemID, nameof(GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("Database connection is not available.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The current status is read inside the transaction, so the transition check and
                // the update below both work from the same stored value.
                MaintenanceRepairOrderItemModel item =
                    MaintenanceRepairOrderItemDAL.Select(
                        GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("Maintenance repair order item was not found.");
                }

                EnsureSameCompany(GCompanyID, item.GCompanyID);

                // The old status is captured before the item is overwritten; it is needed both for
                // the transition lookup and for the history row.
                int oldStatusCode = item.CurrentStatusCode;

                // Moving to the status the item already has is rejected, so every call either
                // changes the status and writes history, or throws.
                if (oldStatusCode == NewStatusCode)
                {
                    throw new InvalidOperationException("The repair item is already in the requested status.");
                }

                // The lookup uses the caller's OperationCode, so the same pair of statuses can be
                // allowed for one operation and refused for another. The whole triple of old
                // status, new status and operation must be configured for this company.
                bool allowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                    GCompanyID,
                    MaintenanceStatusTypeCodes.RepairOrderItem,
                    oldStatusCode,
                    NewStatusCode,
                    OperationCode,
                    sqlcon,
                    sqlTran);

                if (!allowed)
                {
                    throw new InvalidOperationException("The requested maintenance status transition is not allowed by the configured State Machine.");
                }

                // Only the status and the last-updated fields change; every other column goes back
                // exactly as it was read.
                item.CurrentStatusCode = NewStatusCode;
                item.GLastUpdatedBy = GUserID;
                item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceRepairOrderItemDAL.Update(
                    item,
                    sqlcon,
                    sqlTran);

                // The history row records the old and new status and the caller's operation code
                // and description, with no attempt attached.
                InsertHistory(
                    item,
                    oldStatusCode,
                    NewStatusCode,
                    OperationCode,
                    GUserID,
                    Description,
                    sqlcon,
                    sqlTran);

                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        #region بازکردن قطعه و تحویل به انبار

        /// <summary>
        /// Lists removal candidates for a company. The company ID is checked before the DAL is
        /// called.
        /// </summary>
        public List<MaintenancePartRemovalModel> SelectWaitingForRemoval(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceStockOperationDAL.SelectWaitingForRemoval(GCompanyID);
        }

        /// <summary>
        /// Proposes a receipt number outside any transaction, so two users can be offered the same
        /// one. RemovePartAndReceiveToStock checks uniqueness again with ReceiptStockNoExists
        /// inside its own transaction.
        /// </summary>
        public string GetNextRemovedPartReceiptNo(Guid GCompanyID, int FinancialYear)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceStockOperationDAL.GetNextReceiptStockNo(GCompanyID, FinancialYear);
        }

        /// <summary>
        /// Takes a repairable part off its asset into the quarantine inventory. It creates a stock
        /// receipt, closes the serial's current installation if there is one, moves the item from
        /// WaitingForRemoval to WaitingForInspection, records a link with stock operation code 1,
        /// and writes history, all in one transaction.
        /// </summary>
        public void RemovePartAndReceiveToStock(
            MaintenancePartRemovalModel request,
            int FinancialYear,
            Guid GUserID)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            MaintenanceBusinessRules.RequireCompany(request.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairOrderItemID, nameof(request.GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(request.GSourceChattelsID, nameof(request.GSourceChattelsID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            // These checks need no database access, so they run before the connection is opened.
            if (string.IsNullOrWhiteSpace(request.RemovalDate))
            {
                throw new InvalidOperationException("تاریخ بازکردن قطعه مشخص نشده است.");
            }

            if (string.IsNullOrWhiteSpace(request.ReceiptStockNo))
            {
                throw new InvalidOperationException("شماره رسید انبار مشخص نشده است.");
            }

            // The length is measured after trimming, which is the value stored later. For example,
            // "  RC-000123  " trims to 9 characters and is accepted, while an 11-character number
            // is rejected.
            if (request.ReceiptStockNo.Trim().Length > 10)
            {
                throw new InvalidOperationException("شماره رسید انبار حداکثر 10 کاراکتر است.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The item is reloaded in the transaction so the subject type, status and serial
                // checks below use the stored values rather than anything on the request.
                MaintenanceRepairOrderItemModel item = MaintenanceRepairOrderItemDAL.Select(
                    request.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("ردیف درخواست تعمیر یافت نشد.");
                }

                EnsureSameCompany(request.GCompanyID, item.GCompanyID);

                // Only repairable parts can be removed into stock; fixed-asset items start at
                // WaitingForInspection and never pass through this step.
                if (item.MaintenanceSubjectTypeCode != MaintenanceSubjectTypeCodes.RepairablePart)
                {
                    throw new InvalidOperationException("عملیات بازکردن قطعه فقط برای موضوع نوع قطعه مجاز است.");
                }

                // Requiring WaitingForRemoval makes the step run at most once per item, because
                // the item leaves that status further down.
                if (item.CurrentStatusCode != MaintenanceStatusCodes.WaitingForRemoval)
                {
                    throw new InvalidOperationException("این قطعه در وضعیت انتظار بازکردن/تحویل نیست.");
                }

                if (item.GKalaID == Guid.Empty)
                {
                    throw new InvalidOperationException("کالای موضوع تعمیر مشخص نیست.");
                }

                // A serial-forced item with no serial ID would produce a receipt that cannot be
                // tied to a specific unit, so it is refused.
                if (item.SerialForce && item.GKalaSerialID == Guid.Empty)
                {
                    throw new InvalidOperationException("برای این کالا سریال اجباری است.");
                }

                // Company maintenance settings supply the quarantine inventory and the receipt
                // kind. Both are required before any stock document is created.
                MaintenanceSettingModel setting = MaintenanceSettingDAL.SelectByCompany(
                    request.GCompanyID,
                    sqlcon,
                    sqlTran);

                if (setting == null)
                {
                    throw new InvalidOperationException("تنظیمات نگهداری و تعمیرات برای این شرکت ثبت نشده است.");
                }

                if (setting.GRemovedPartInvID == Guid.Empty)
                {
                    throw new InvalidOperationException("انبار قطعات بازشده/قرنطینه در تنظیمات مشخص نشده است.");
                }

                // The receipt kind is nullable: a null, zero or negative value is treated as not
                // configured.
                if (!setting.RemovedPartReciveKindCode.HasValue || setting.RemovedPartReciveKindCode.Value <= 0)
                {
                    throw new InvalidOperationException("نوع رسید قطعه بازشده در تنظیمات مشخص نشده است.");
                }

                // Stock operation code 1 is the code this method writes for a removal receipt
                // further down. Finding one with a receipt ID therefore means the part has already
                // been received once, and a second receipt is refused.
                List<MaintenanceStockLinkModel> existingLinks = MaintenanceStockLinkDAL.SelectByRepairOrderItem(
                    request.GCompanyID,
                    request.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                foreach (MaintenanceStockLinkModel existingLink in existingLinks)
                {
                    if (existingLink.StockOperationTypeCode == 1 && existingLink.GReceiptStockID != Guid.Empty)
                    {
                        throw new InvalidOperationException("برای این قطعه قبلاً رسید بازکردن/تحویل ثبت شده است.");
                    }
                }

                // Goods, serial, order and inventory values are copied from the stored item and
                // the settings onto the request, so the receipt built from the request uses
                // database values rather than whatever the caller sent.
                request.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                request.GKalaID = item.GKalaID;
                request.GKalaSerialID = item.GKalaSerialID;
                request.SerialNo = item.SerialNo;
                request.GRemovedPartInvID = setting.GRemovedPartInvID;
                request.RemovedPartReciveKindCode = setting.RemovedPartReciveKindCode.Value;
                request.ReceiptStockNo = request.ReceiptStockNo.Trim();

                // Uniqueness is checked per company and financial year with the trimmed number,
                // inside the same transaction that creates the receipt.
                if (MaintenanceStockOperationDAL.ReceiptStockNoExists(
                        request.GCompanyID,
                        FinancialYear,
                        request.ReceiptStockNo,
                        sqlcon,
                        sqlTran))
                {
                    throw new InvalidOperationException("شماره رسید انبار تکراری است.");
                }

                // A serial that already has a non-zero stock balance is refused, so that receiving
                // it again does not count the same unit twice. Items without a serial ID skip this
                // check.
                if (item.GKalaSerialID != Guid.Empty
                    && MaintenanceStockOperationDAL.GetSerialStockBalance(
                        item.GKalaSerialID,
                        sqlcon,
                        sqlTran) != 0)
                {
                    throw new InvalidOperationException("این سریال در حال حاضر دارای مانده انبار است و دریافت مجدد آن باعث دوباره‌شماری موجودی می‌شود.");
                }

                MaintenanceAssetPartInstallationModel installation = null;

                // The current installation is looked up only for serialised items, because it is
                // found by serial ID.
                if (item.GKalaSerialID != Guid.Empty)
                {
                    installation = MaintenanceAssetPartInstallationDAL.SelectCurrentBySerial(
                        request.GCompanyID,
                        item.GKalaSerialID,
                        sqlcon,
                        sqlTran);

                    // When the serial is recorded as currently installed, it must be installed on
                    // the asset the caller names as the source. When no current installation
                    // exists, the removal goes ahead and the history text notes that.
                    if (installation != null
                        && installation.GChattelsID != request.GSourceChattelsID)
                    {
                        throw new InvalidOperationException("دارایی مبدأ انتخاب‌شده با محل نصب جاری این سریال در تاریخچه تعمیرات مغایرت دارد.");
                    }
                }

                // The current status, already required to be WaitingForRemoval, must be allowed to
                // move to WaitingForInspection under the RemovePart operation.
                bool transitionAllowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                    request.GCompanyID,
                    MaintenanceStatusTypeCodes.RepairOrderItem,
                    item.CurrentStatusCode,
                    MaintenanceStatusCodes.WaitingForInspection,
                    MaintenanceOperationCodes.RemovePart,
                    sqlcon,
                    sqlTran);

                if (!transitionAllowed)
                {
                    throw new InvalidOperationException("Transition وضعیت 20 به 30 برای عملیات بازکردن قطعه در State Machine مجاز نشده است.");
                }

                // The receipt IDs used further down are read back from request.GReceiptStockID and
                // request.GReceiptStockItemID, so this call is expected to set them.
                MaintenanceStockOperationDAL.CreateRemovedPartReceipt(
                    request,
                    FinancialYear,
                    GUserID,
                    sqlcon,
                    sqlTran);

                // The open installation is closed rather than deleted. It receives the removal
                // date, the counter, the receipt IDs and this repair item, and IsCurrent becomes
                // false, so SelectCurrentBySerial no longer returns it and InstallPartOnAsset can
                // later record a new installation.
                if (installation != null)
                {
                    installation.RemoveDate = request.RemovalDate;
                    installation.RemoveAssetCounter = request.RemoveAssetCounter;
                    installation.GRemoveReceiptStockID = request.GReceiptStockID;
                    installation.GRemoveReceiptStockItemID = request.GReceiptStockItemID;
                    installation.GMaintenanceRepairOrderItemID = request.GMaintenanceRepairOrderItemID;
                    installation.IsCurrent = false;
                    installation.GLastUpdatedBy = GUserID;
                    installation.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceAssetPartInstallationDAL.Update(installation, sqlcon, sqlTran);
                }

                // Storing the source asset on the item lets SendToWorkshop copy it into the
                // dispatch request and InstallPartOnAsset compare it with the target asset.
                item.GSourceChattelsID = request.GSourceChattelsID;
                item.CurrentStatusCode = MaintenanceStatusCodes.WaitingForInspection;
                item.GLastUpdatedBy = GUserID;
                item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceRepairOrderItemDAL.Update(item, sqlcon, sqlTran);

                // The link ties the receipt to the order and the item but to no attempt, because
                // no repair attempt exists yet at removal time.
                MaintenanceStockLinkModel link = new MaintenanceStockLinkModel();
                link.GCompanyID = request.GCompanyID;
                link.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                link.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                link.GMaintenanceRepairAttemptID = Guid.Empty;
                link.StockOperationTypeCode = 1;
                link.GReceiptStockID = request.GReceiptStockID;
                link.GReceiptStockItemID = request.GReceiptStockItemID;
                link.Description = "رسید انبار قطعه بازشده شماره " + request.ReceiptStockNo;
                link.GCreatedBy = GUserID;
                link.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceStockLinkDAL.Insert(link, sqlcon, sqlTran);

                string history = "بازکردن قطعه و تحویل به انبار؛ رسید " + request.ReceiptStockNo;

                // When no current installation was found, the history text records that, since the
                // source asset then comes only from the caller.
                if (installation == null)
                {
                    history = history + "؛ سابقه نصب جاری در AST وجود نداشت";
                }

                // The old status is written as the literal WaitingForRemoval, which equals the
                // item's previous status because of the check made earlier.
                InsertHistory(
                    item,
                    MaintenanceStatusCodes.WaitingForRemoval,
                    MaintenanceStatusCodes.WaitingForInspection,
                    MaintenanceOperationCodes.RemovePart,
                    GUserID,
                    history,
                    sqlcon,
                    sqlTran);

                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        #region بررسی فنی و شروط تکمیل تعمیر

        /// <summary>
        /// Lists items waiting for technical inspection; the waiting status is passed to the DAL
        /// explicitly.
        /// </summary>
        public List<MaintenanceTechnicalInspectionModel> SelectWaitingForInspection(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceTechnicalInspectionDAL.SelectWaitingForInspection(GCompanyID, MaintenanceStatusCodes.WaitingForInspection);
        }

        /// <summary>
        /// Records a technical inspection and moves the item according to the decision code.
        /// Healthy items go to ReadyForInstallOrReturn for parts or ReturnedToService for others.
        /// Repair decisions go to ReadyToSend, the scrap proposal to WaitingForScrap, and more
        /// inspection stays at WaitingForInspection.
        /// </summary>
        public void RegisterTechnicalInspection(
            MaintenanceTechnicalInspectionModel request,
            Guid GUserID)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            MaintenanceBusinessRules.RequireCompany(request.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairOrderItemID, nameof(request.GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            if (string.IsNullOrWhiteSpace(request.InspectionDate))
            {
                throw new InvalidOperationException("تاریخ بررسی فنی مشخص نشده است.");
            }

            // Negative counters and costs are rejected; zero is allowed for both.
            if (request.AssetCounter < 0)
            {
                throw new InvalidOperationException("کارکرد/کانتر نمی‌تواند منفی باشد.");
            }

            if (request.EstimatedCost < 0)
            {
                throw new InvalidOperationException("برآورد هزینه نمی‌تواند منفی باشد.");
            }

            // The range check rejects codes below HealthyNoRepair or above MoreInspection. Any
            // in-range value with no case in the switch below is still caught by its default
            // branch.
            if (request.DecisionCode < MaintenanceDecisionCodes.HealthyNoRepair || request.DecisionCode > MaintenanceDecisionCodes.MoreInspection)
            {
                throw new InvalidOperationException("نتیجه تعیین تکلیف معتبر نیست.");
            }

            // The flag is computed once and reused for the repair-type requirement, the
            // repair-type lookup and the clearing of the repair type and cost on the item.
            bool repairDecision = request.DecisionCode == MaintenanceDecisionCodes.RepairInternal || request.DecisionCode == MaintenanceDecisionCodes.RepairExternal;

            if (repairDecision
                && request.GMaintenanceRepairTypeID == Guid.Empty)
            {
                throw new InvalidOperationException("برای مورد نیازمند تعمیر، نوع تعمیر را مشخص کنید.");
            }

            // A scrap proposal and a request for more inspection both need a written reason; a
            // healthy or repair decision can be recorded without one.
            if ((request.DecisionCode == MaintenanceDecisionCodes.ScrapProposal || request.DecisionCode == MaintenanceDecisionCodes.MoreInspection)
                && string.IsNullOrWhiteSpace(request.Description))
            {
                throw new InvalidOperationException("برای این نتیجه، توضیحات بررسی فنی الزامی است.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // Called first in the transaction, before the item is read, so the status check
                // and the update below both come after it in the same transaction.
                MaintenanceTechnicalInspectionDAL.LockRepairOrderItem(
                    request.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                MaintenanceRepairOrderItemModel item =
                    MaintenanceRepairOrderItemDAL.Select(
                        request.GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("ردیف درخواست تعمیر یافت نشد.");
                }

                EnsureSameCompany(request.GCompanyID, item.GCompanyID);

                // The item must still be waiting for inspection when it is read. An inspection
                // already recorded elsewhere that moved it on makes this call throw instead of
                // writing a second one.
                if (item.CurrentStatusCode != MaintenanceStatusCodes.WaitingForInspection)
                {
                    throw new InvalidOperationException("این مورد دیگر در وضعیت انتظار بررسی فنی نیست.");
                }

                // The repair type must exist, belong to the same company and be active. It is
                // checked only for repair decisions, because other decisions clear the type on the
                // item.
                if (repairDecision)
                {
                    MaintenanceRepairTypeModel repairType = MaintenanceRepairTypeDAL.Select(
                        request.GMaintenanceRepairTypeID,
                        sqlcon,
                        sqlTran);

                    if (repairType == null
                        || repairType.GCompanyID != request.GCompanyID
                        || repairType.IsActive == false)
                    {
                        throw new InvalidOperationException("نوع تعمیر انتخاب‌شده معتبر یا فعال نیست.");
                    }
                }

                int inspectionResultCode;
                int nextStatusCode;

                // Maps the request decision to the result code stored on the inspection row and to
                // the next item status. For example, RepairExternal stores RepairRequired and
                // moves the item to ReadyToSend, the status SendToWorkshop requires.
                switch (request.DecisionCode)
                {
                    case MaintenanceDecisionCodes.HealthyNoRepair:
                        inspectionResultCode = MaintenanceInspectionResultCodes.HealthyNoRepair;
                        nextStatusCode = item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart ? MaintenanceStatusCodes.ReadyForInstallOrReturn : MaintenanceStatusCodes.ReturnedToService;
                        break;

                    case MaintenanceDecisionCodes.RepairInternal:
                    case MaintenanceDecisionCodes.RepairExternal:
                        inspectionResultCode = MaintenanceInspectionResultCodes.RepairRequired;
                        nextStatusCode = MaintenanceStatusCodes.ReadyToSend;
                        break;

                    case MaintenanceDecisionCodes.ScrapProposal:
                        inspectionResultCode = MaintenanceInspectionResultCodes.Irreparable;
                        nextStatusCode = MaintenanceStatusCodes.WaitingForScrap;
                        break;

                    case MaintenanceDecisionCodes.MoreInspection:
                        inspectionResultCode = MaintenanceInspectionResultCodes.NeedsMoreInspection;
                        nextStatusCode = MaintenanceStatusCodes.WaitingForInspection;
                        break;

                    default:
                        throw new InvalidOperationException("نتیجه تعیین تکلیف معتبر نیست.");
                }

                // MoreInspection leaves the status unchanged, so no transition is looked up in
                // that case. A history row is still written, with equal old and new status.
                if (nextStatusCode != item.CurrentStatusCode)
                {
                    bool transitionAllowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                        request.GCompanyID,
                        MaintenanceStatusTypeCodes.RepairOrderItem,
                        item.CurrentStatusCode,
                        nextStatusCode,
                        MaintenanceOperationCodes.TechnicalInspection,
                        sqlcon,
                        sqlTran);

                    if (!transitionAllowed)
                    {
                        throw new InvalidOperationException("مسیر وضعیت انتخاب‌شده برای بررسی فنی در State Machine مجاز نشده است.");
                    }
                }

                // Inspection type 1 marks this as the technical inspection. FinalInspectRepair
                // writes type 2 with an attempt ID; here no attempt exists yet, so the attempt ID
                // is empty.
                MaintenanceInspectionModel inspection = new MaintenanceInspectionModel();
                inspection.GCompanyID = request.GCompanyID;
                inspection.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                inspection.GMaintenanceRepairAttemptID = Guid.Empty;
                inspection.InspectionTypeCode = 1;
                inspection.InspectionDate = request.InspectionDate;
                inspection.InspectionResultCode = inspectionResultCode;
                inspection.GInspectorUserID = GUserID;
                inspection.Description = request.Description;
                inspection.AssetCounter = request.AssetCounter;
                inspection.GCreatedBy = GUserID;
                inspection.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceBusinessRules.Validate(inspection);

                MaintenanceInspectionDAL.Insert(
                    inspection,
                    sqlcon,
                    sqlTran);

                // The old status is captured before it is overwritten, for the history row below.
                int oldStatusCode = item.CurrentStatusCode;

                // For decisions other than internal or external repair, the repair type is cleared
                // and the estimated cost set to 0. An earlier repair decision therefore leaves no
                // stale type or cost once the item is reinspected.
                item.DecisionCode = request.DecisionCode;
                item.GMaintenanceRepairTypeID = repairDecision
                    ? request.GMaintenanceRepairTypeID
                    : Guid.Empty;
                item.EstimatedCost = repairDecision
                    ? request.EstimatedCost
                    : 0;
                item.CurrentStatusCode = nextStatusCode;
                item.GLastUpdatedBy = GUserID;
                item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceRepairOrderItemDAL.Update(
                    item,
                    sqlcon,
                    sqlTran);

                // The history text is built from the request rather than from the updated item, so
                // it shows the title and cost exactly as entered.
                string history = BuildTechnicalInspectionHistory(
                    request,
                    item,
                    nextStatusCode);

                InsertHistory(
                    item,
                    oldStatusCode,
                    nextStatusCode,
                    MaintenanceOperationCodes.TechnicalInspection,
                    GUserID,
                    history,
                    sqlcon,
                    sqlTran);

                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        /// <summary>
        /// Builds the history text: the decision label, then the repair type title when both an ID
        /// and a title were sent, then the cost, the trimmed description, and a note when the item
        /// stays in the inspection queue, joined by semicolons. The cost uses the "0" format, which
        /// rounds to a whole number; for example 1250.6 becomes "1251".
        /// </summary>
        private static string BuildTechnicalInspectionHistory(
            MaintenanceTechnicalInspectionModel request,
            MaintenanceRepairOrderItemModel item,
            int nextStatusCode)
        {
            string decisionText;

            switch (request.DecisionCode)
            {
                case MaintenanceDecisionCodes.HealthyNoRepair:
                    decisionText = "سالم / بدون نیاز به تعمیر";
                    break;

                case MaintenanceDecisionCodes.RepairInternal:
                    decisionText = "نیازمند تعمیر داخلی";
                    break;

                case MaintenanceDecisionCodes.RepairExternal:
                    decisionText = "نیازمند تعمیر خارج سازمان";
                    break;

                case MaintenanceDecisionCodes.ScrapProposal:
                    decisionText = "غیرقابل تعمیر / پیشنهاد اسقاط";
                    break;

                case MaintenanceDecisionCodes.MoreInspection:
                    decisionText = "نیازمند بررسی بیشتر";
                    break;

                default:
                    decisionText = "بررسی فنی";
                    break;
            }

            string history = "بررسی فنی: " + decisionText;

            if (request.GMaintenanceRepairTypeID != Guid.Empty
                && !string.IsNullOrEmpty(request.RepairTypeTitle))
            {
                history = history + "؛ نوع تعمیر: " + request.RepairTypeTitle;
            }

            if (request.EstimatedCost > 0)
            {
                history = history + "؛ برآورد هزینه: " + request.EstimatedCost.ToString("0");
            }

            if (!string.IsNullOrWhiteSpace(request.Description))
            {
                history = history + "؛ " + request.Description.Trim();
            }

            if (nextStatusCode == MaintenanceStatusCodes.WaitingForInspection)
            {
                history = history + "؛ پرونده در صف بررسی فنی باقی ماند";
            }

            return history;
        }

        #endregion

        #region انتقال به تعمیرگاه / خروج موقت دارایی

        /// <summary>
        /// Lists items ready for dispatch; this is a read with no transaction.
        /// </summary>
        public List<MaintenanceWorkshopDispatchModel> SelectReadyForWorkshopDispatch(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceWorkshopDispatchDAL.SelectReadyForDispatch(GCompanyID);
        }

        /// <summary>
        /// Proposes a transfer number outside any transaction. The receive and final-inspection
        /// screens use the same GetNextTransferNo and the same TransferNoExists check, so all three
        /// share one numbering.
        /// </summary>
        public string GetNextWorkshopTransferNo(Guid GCompanyID, int FinancialYear)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceWorkshopDispatchDAL.GetNextTransferNo(GCompanyID, FinancialYear);
        }

        /// <summary>
        /// Sends a ReadyToSend item to a workshop and creates a new attempt with the next number.
        /// Parts are transferred from quarantine to the workshop inventory. A fixed asset going to
        /// an external workshop gets an exit-from-organisation document and a status change. The
        /// item moves to AtWorkshop and the history row carries the attempt.
        /// </summary>
        public void SendToWorkshop(
            MaintenanceWorkshopDispatchModel request,
            int FinancialYear,
            Guid GUserID)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            MaintenanceBusinessRules.RequireCompany(request.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairOrderItemID, nameof(request.GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceWorkshopID, nameof(request.GMaintenanceWorkshopID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            // The send date and repair request text are required for every subject type; the
            // transfer number is checked later, and only for parts.
            if (string.IsNullOrWhiteSpace(request.SendDate))
            {
                throw new InvalidOperationException("تاریخ ارسال مشخص نشده است.");
            }

            if (string.IsNullOrWhiteSpace(request.RepairRequest))
            {
                throw new InvalidOperationException("شرح درخواست تعمیر را وارد کنید.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The item is read by company and ID inside the transaction, and the status and
                // decision checks below rely on this read.
                MaintenanceRepairOrderItemModel item = MaintenanceWorkshopDispatchDAL.SelectItemForUpdate(
                    request.GCompanyID,
                    request.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("ردیف درخواست تعمیر یافت نشد.");
                }

                EnsureSameCompany(request.GCompanyID, item.GCompanyID);

                if (item.CurrentStatusCode != MaintenanceStatusCodes.ReadyToSend)
                {
                    throw new InvalidOperationException("این پرونده در وضعیت «آماده ارسال» نیست.");
                }

                // The decision recorded at technical inspection must be internal or external
                // repair; it also decides which workshop type is acceptable.
                if (item.DecisionCode != MaintenanceDecisionCodes.RepairInternal && item.DecisionCode != MaintenanceDecisionCodes.RepairExternal)
                {
                    throw new InvalidOperationException("برای این پرونده تصمیم تعمیر داخلی/خارجی ثبت نشده است.");
                }

                MaintenanceWorkshopModel workshop = MaintenanceWorkshopDAL.Select(
                    request.GMaintenanceWorkshopID,
                    sqlcon,
                    sqlTran);

                // A missing workshop and one from another company give the same error; an inactive
                // workshop is reported separately.
                if (workshop == null || workshop.GCompanyID != request.GCompanyID)
                {
                    throw new InvalidOperationException("تعمیرگاه انتخاب‌شده معتبر نیست.");
                }

                if (workshop.IsActive == false)
                {
                    throw new InvalidOperationException("تعمیرگاه انتخاب‌شده غیرفعال است.");
                }

                // Internal repair expects workshop type 1 and external repair type 2. For example,
                // an item with decision RepairExternal sent to a type-1 workshop is refused, with
                // the message asking for an external workshop.
                byte expectedWorkshopType = item.DecisionCode == MaintenanceDecisionCodes.RepairInternal ? (byte)1 : (byte)2;

                if (workshop.WorkshopTypeCode != expectedWorkshopType)
                {
                    throw new InvalidOperationException(expectedWorkshopType == 1
                        ? "بررسی فنی، تعمیر داخلی را تعیین کرده است؛ یک تعمیرگاه داخلی انتخاب کنید."
                        : "بررسی فنی، تعمیر خارج سازمان را تعیین کرده است؛ یک تعمیرگاه خارج سازمان انتخاب کنید.");
                }

                // A second dispatch is refused while an earlier attempt for the item has not yet
                // been received back.
                if (MaintenanceWorkshopDispatchDAL.HasOpenAttempt(
                        request.GCompanyID,
                        item.GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran))
                {
                    throw new InvalidOperationException("برای این پرونده یک نوبت تعمیر باز و بدون دریافت از تعمیرگاه وجود دارد.");
                }

                // The from and to statuses are literals here, which is valid because the item was
                // checked to be ReadyToSend above.
                bool transitionAllowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                    request.GCompanyID,
                    MaintenanceStatusTypeCodes.RepairOrderItem,
                    MaintenanceStatusCodes.ReadyToSend,
                    MaintenanceStatusCodes.AtWorkshop,
                    MaintenanceOperationCodes.SendToWorkshop,
                    sqlcon,
                    sqlTran);

                if (!transitionAllowed)
                {
                    throw new InvalidOperationException("Transition وضعیت 50 به 70 برای عملیات ارسال به تعمیرگاه در State Machine مجاز نشده است.");
                }

                // Item, decision and workshop values are copied onto the request so the transfer
                // and exit documents below are built from stored data rather than from what the
                // caller sent.
                request.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                request.GKalaID = item.GKalaID;
                request.GKalaSerialID = item.GKalaSerialID;
                request.SerialNo = item.SerialNo;
                request.GSourceChattelsID = item.GSourceChattelsID;
                request.GChattelsID = item.GChattelsID;
                request.DecisionCode = item.DecisionCode;
                request.EstimatedCost = item.EstimatedCost;
                request.GMaintenanceRepairTypeID = item.GMaintenanceRepairTypeID;
                request.WorkshopCode = workshop.WorkshopCode;
                request.WorkshopName = workshop.WorkshopName;
                request.WorkshopTypeCode = workshop.WorkshopTypeCode;
                request.GWorkshopSubDetailID = workshop.GSubDetailID;

                // The new attempt starts at AtWorkshop with empty return, result and warranty
                // fields and a zero actual cost. ReceiveFromWorkshop fills those fields later. The
                // estimated cost comes from the technical inspection stored on the item.
                MaintenanceRepairAttemptModel attempt = new MaintenanceRepairAttemptModel();
                attempt.GCompanyID = request.GCompanyID;
                attempt.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                attempt.GMaintenanceWorkshopID = workshop.GMaintenanceWorkshopID;
                attempt.AttemptNo = MaintenanceRepairAttemptDAL.GetNextAttemptNo(
                    request.GCompanyID,
                    item.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);
                // The location type copies the workshop type, and ReceiveFromWorkshop later reads
                // it to decide whether an asset exit has to be closed.
                attempt.StatusCode = MaintenanceStatusCodes.AtWorkshop;
                attempt.RepairLocationTypeCode = workshop.WorkshopTypeCode;
                attempt.SendDate = request.SendDate;
                attempt.ExpectedReturnDate = request.ExpectedReturnDate;
                attempt.ReturnDate = string.Empty;
                attempt.RepairRequest = request.RepairRequest.Trim();
                attempt.RepairDescription = string.Empty;
                attempt.WorkshopResult = string.Empty;
                attempt.WarrantyDays = 0;
                attempt.WarrantyUntil = string.Empty;
                attempt.EstimatedCost = item.EstimatedCost;
                attempt.ActualCost = 0;

                PrepareInsertAudit(attempt, GUserID);
                MaintenanceBusinessRules.Validate(attempt);

                // The attempt is inserted before the subject-specific checks below, so a failure
                // in any of them is rolled back together with this insert.
                attempt.GMaintenanceRepairAttemptID = MaintenanceRepairAttemptDAL.Insert(
                    attempt,
                    sqlcon,
                    sqlTran);

                // The attempt ID and number are copied onto the request for the transfer document
                // and for the caller.
                request.GMaintenanceRepairAttemptID = attempt.GMaintenanceRepairAttemptID;
                request.AttemptNo = attempt.AttemptNo;

                // For a part, the goods, the serial, both inventories and a unique transfer number
                // are required before any stock transfer is created.
                if (item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart)
                {
                    if (item.GKalaID == Guid.Empty)
                    {
                        throw new InvalidOperationException("کالای موضوع تعمیر مشخص نیست.");
                    }

                    if (item.SerialForce && item.GKalaSerialID == Guid.Empty)
                    {
                        throw new InvalidOperationException("برای این کالای سریالی، شناسه سریال معتبر در پرونده ثبت نشده است.");
                    }

                    MaintenanceSettingModel setting = MaintenanceSettingDAL.SelectByCompany(
                        request.GCompanyID,
                        sqlcon,
                        sqlTran);

                    if (setting == null)
                    {
                        throw new InvalidOperationException("تنظیمات نگهداری و تعمیرات برای این شرکت ثبت نشده است.");
                    }

                    if (setting.GRemovedPartInvID == Guid.Empty)
                    {
                        throw new InvalidOperationException("انبار قطعات بازشده/قرنطینه در تنظیمات مشخص نشده است.");
                    }

                    if (setting.GWorkshopInvID == Guid.Empty)
                    {
                        throw new InvalidOperationException("انبار مجازی تعمیرگاه در تنظیمات مشخص نشده است.");
                    }

                    // The quarantine and workshop inventories must differ, or the transfer would
                    // move the part into the inventory it already sits in.
                    if (setting.GRemovedPartInvID == setting.GWorkshopInvID)
                    {
                        throw new InvalidOperationException("انبار قرنطینه و انبار مجازی تعمیرگاه نمی‌توانند یکسان باشند.");
                    }

                    if (string.IsNullOrWhiteSpace(request.TransferNo))
                    {
                        throw new InvalidOperationException("شماره انتقال بین انبارها مشخص نشده است.");
                    }

                    // The transfer number is limited to 10 characters after trimming, and the
                    // trimmed value is what gets stored.
                    if (request.TransferNo.Trim().Length > 10)
                    {
                        throw new InvalidOperationException("شماره انتقال حداکثر 10 کاراکتر است.");
                    }

                    request.GRemovedPartInvID = setting.GRemovedPartInvID;
                    request.GWorkshopInvID = setting.GWorkshopInvID;
                    request.TransferNo = request.TransferNo.Trim();

                    // Transfer number uniqueness is checked per company and financial year, inside
                    // the transaction that creates the transfer.
                    if (MaintenanceWorkshopDispatchDAL.TransferNoExists(
                            request.GCompanyID,
                            FinancialYear,
                            request.TransferNo,
                            sqlcon,
                            sqlTran))
                    {
                        throw new InvalidOperationException("شماره انتقال بین انبارها تکراری است.");
                    }

                    // request.GTransferID is read straight after this call for the link row and
                    // again for the history text, so the call is expected to set it.
                    MaintenanceWorkshopDispatchDAL.CreatePartTransfer(
                        request,
                        FinancialYear,
                        GUserID,
                        sqlcon,
                        sqlTran);

                    // Stock operation code 2 records the outbound transfer, and this link is tied
                    // to the new attempt.
                    MaintenanceStockLinkModel link = new MaintenanceStockLinkModel();
                    link.GCompanyID = request.GCompanyID;
                    link.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                    link.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                    link.GMaintenanceRepairAttemptID = attempt.GMaintenanceRepairAttemptID;
                    link.StockOperationTypeCode = 2;
                    link.GTransferID = request.GTransferID;
                    link.Description = "انتقال قطعه به انبار مجازی تعمیرگاه؛ انتقال شماره " + request.TransferNo + "؛ تعمیرگاه " + workshop.WorkshopName;
                    link.GCreatedBy = GUserID;
                    link.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceStockLinkDAL.Insert(link, sqlcon, sqlTran);
                }
                else if (item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.FixedAsset)
                {
                    // For a fixed asset the asset itself must be known, and its record must exist,
                    // before its status is examined.
                    if (item.GChattelsID == Guid.Empty)
                    {
                        throw new InvalidOperationException("دارایی ثابت موضوع تعمیر مشخص نشده است.");
                    }

                    ChattelsInfoModel chattels = ChattelsInfoDAL.Select(
                        item.GChattelsID,
                        sqlcon,
                        sqlTran);

                    if (chattels == null)
                    {
                        throw new InvalidOperationException("اطلاعات دارایی ثابت یافت نشد.");
                    }

                    // Status 2 is the value this method sets on the asset further down, so an
                    // asset already sent out and not yet returned is refused.
                    if (chattels.AssetsStatusCode == 2)
                    {
                        throw new InvalidOperationException("این دارایی هم‌اکنون در وضعیت «خارج از سازمان» است و ارسال مجدد آن مجاز نیست.");
                    }

                    // Only an external workshop, type 2, produces an exit document and an asset
                    // status change. A fixed asset sent to an internal workshop gets only the new
                    // attempt, the status move and history.
                    if (workshop.WorkshopTypeCode == 2)
                    {
                        if (request.GExitOfOrganizationID == Guid.Empty)
                        {
                            throw new InvalidOperationException("علت خروج دارایی از سازمان را انتخاب کنید.");
                        }

                        // The exit document number is drawn from the DAL inside the transaction,
                        // so it is rolled back with everything else when a later step fails.
                        AssetsExitFromOrganModel exitHeader = new AssetsExitFromOrganModel();
                        exitHeader.AssetsExitFromOrganNo =
                            MaintenanceWorkshopDispatchDAL.GetNextAssetsExitFromOrganNo(
                                sqlcon,
                                sqlTran);

                        // The letter number is a fixed 6-character prefix plus the order number,
                        // cut to 50 characters. For example, a 60-character order number gives 66
                        // characters, and only the first 50 are kept; a null order number leaves
                        // just the prefix.
                        string letterNo = "تعمیر-" + request.RepairOrderNo;

                        if (letterNo.Length > 50)
                        {
                            letterNo = letterNo.Substring(0, 50);
                        }

                        exitHeader.AssetsExitFromOrganLetterNo = letterNo;
                        // Both dates come from the send date, converted with ToMiladi, so the exit
                        // document is dated the day the asset leaves.
                        exitHeader.DateRegister = AHelper.ToMiladi(request.SendDate);
                        exitHeader.DateLetter = AHelper.ToMiladi(request.SendDate);
                        exitHeader.GcbID = chattels.GcbID;
                        exitHeader.GstID = chattels.GstID;
                        exitHeader.ExitStatusCode = 1;
                        exitHeader.GExitOfOrganizationID = request.GExitOfOrganizationID;
                        exitHeader.ForSale = false;
                        exitHeader.FinancialYear = FinancialYear;
                        exitHeader.GSanadID = Guid.Empty;

                        // The header goes through AssetsExitFromOrganBLL with this connection and
                        // transaction, so it is part of the same commit or rollback.
                        Guid GAssetsExitFromOrganID = new AssetsExitFromOrganBLL().Insert(
                            exitHeader,
                            sqlcon,
                            sqlTran);

                        AssetsExitFromOrganDetailDAL.Insert(
                            GAssetsExitFromOrganID,
                            item.GChattelsID,
                            0,
                            sqlcon,
                            sqlTran);

                        // Setting status 2 is what the check above tests for, and it blocks a
                        // second dispatch until the asset's status changes again.
                        ChattelsInfoDAL.ChangeStatusCode(
                            item.GChattelsID,
                            2,
                            sqlcon,
                            sqlTran);

                        request.GAssetsExitFromOrganID = GAssetsExitFromOrganID;
                        request.AssetsExitFromOrganNo = exitHeader.AssetsExitFromOrganNo;

                        // Asset operation code 1 marks the exit. ReceiveFromWorkshop searches for
                        // this code and attempt ID to find the exit document when the caller does
                        // not supply it.
                        MaintenanceAssetOperationLinkModel assetLink = new MaintenanceAssetOperationLinkModel();
                        assetLink.GCompanyID = request.GCompanyID;
                        assetLink.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                        assetLink.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                        assetLink.GMaintenanceRepairAttemptID = attempt.GMaintenanceRepairAttemptID;
                        assetLink.GChattelsID = item.GChattelsID;
                        assetLink.AssetOperationTypeCode = 1;
                        assetLink.GAssetOperationID = GAssetsExitFromOrganID;
                        assetLink.Description = "خروج دارایی جهت تعمیر؛ خروج اموال شماره " + exitHeader.AssetsExitFromOrganNo + "؛ تعمیرگاه " + workshop.WorkshopName;
                        assetLink.GCreatedBy = GUserID;
                        assetLink.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                        MaintenanceAssetOperationLinkDAL.Insert(assetLink, sqlcon, sqlTran);
                    }
                }
                else
                {
                    // Subject types other than repairable part and fixed asset are refused after
                    // the attempt insert, and that insert is rolled back with the rest.
                    throw new InvalidOperationException("نوع موضوع تعمیر معتبر نیست.");
                }

                // The item moves to AtWorkshop only after all documents and links have been
                // written.
                item.CurrentStatusCode = MaintenanceStatusCodes.AtWorkshop;
                item.GLastUpdatedBy = GUserID;
                item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceRepairOrderItemDAL.Update(item, sqlcon, sqlTran);

                // The history text lists the workshop and the attempt number, then appends the
                // expected return date, transfer number and exit number when present. For example,
                // an external asset dispatch gets the exit number appended but no transfer number.
                string history = "ارسال به تعمیرگاه " + workshop.WorkshopName
                    + "؛ نوبت تعمیر " + attempt.AttemptNo.ToString();

                if (!string.IsNullOrWhiteSpace(request.ExpectedReturnDate))
                {
                    history = history + "؛ موعد برگشت " + request.ExpectedReturnDate;
                }

                if (request.GTransferID != Guid.Empty)
                {
                    history = history + "؛ انتقال انبار " + request.TransferNo;
                }

                if (request.GAssetsExitFromOrganID != Guid.Empty)
                {
                    history = history + "؛ خروج اموال " + request.AssetsExitFromOrganNo;
                }

                // The attempt ID on this history row ties the status move to the attempt created
                // above.
                InsertHistoryWithAttempt(
                    item,
                    MaintenanceStatusCodes.ReadyToSend,
                    MaintenanceStatusCodes.AtWorkshop,
                    MaintenanceOperationCodes.SendToWorkshop,
                    attempt.GMaintenanceRepairAttemptID,
                    GUserID,
                    history,
                    sqlcon,
                    sqlTran);

                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        /// <summary>
        /// Lists items currently at a workshop, for the receive screen.
        /// </summary>
        public List<MaintenanceWorkshopReceiveModel> SelectAtWorkshopForReceive(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceWorkshopReceiveDAL.SelectAtWorkshop(GCompanyID);
        }

        /// <summary>
        /// Uses the same transfer numbering as dispatch and final inspection.
        /// </summary>
        public string GetNextWorkshopReturnTransferNo(Guid GCompanyID, int FinancialYear)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceWorkshopDispatchDAL.GetNextTransferNo(GCompanyID, FinancialYear);
        }

        /// <summary>
        /// Records the return of an item from its workshop and fills the open attempt with its
        /// result, cost and warranty. Parts get a return transfer back to quarantine; externally
        /// repaired assets get their exit closed. A cost row is added, the item's actual cost is
        /// recomputed, and the item moves to WaitingForFinalInspection.
        /// </summary>
        public void ReceiveFromWorkshop(
            MaintenanceWorkshopReceiveModel request,
            int FinancialYear,
            Guid GUserID)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            MaintenanceBusinessRules.RequireCompany(request.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairOrderItemID, nameof(request.GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairAttemptID, nameof(request.GMaintenanceRepairAttemptID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            if (string.IsNullOrWhiteSpace(request.ReturnDate))
            {
                throw new InvalidOperationException("تاریخ دریافت از تعمیرگاه مشخص نشده است.");
            }

            if (string.IsNullOrWhiteSpace(request.RepairDescription))
            {
                throw new InvalidOperationException("شرح تعمیر انجام‌شده را وارد کنید.");
            }

            if (string.IsNullOrWhiteSpace(request.WorkshopResult))
            {
                throw new InvalidOperationException("نتیجه اعلامی تعمیرگاه را وارد کنید.");
            }

            // A zero cost or zero warranty days is allowed; only negative values are rejected.
            if (request.ActualCost < 0)
            {
                throw new InvalidOperationException("هزینه واقعی تعمیر نمی‌تواند منفی باشد.");
            }

            if (request.WarrantyDays < 0)
            {
                throw new InvalidOperationException("تعداد روز ضمانت نمی‌تواند منفی باشد.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The item is read by company and ID inside the transaction, and must be
                // AtWorkshop.
                MaintenanceRepairOrderItemModel item =
                    MaintenanceWorkshopReceiveDAL.LockItem(
                        request.GCompanyID,
                        request.GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("ردیف درخواست تعمیر یافت نشد.");
                }

                EnsureSameCompany(request.GCompanyID, item.GCompanyID);

                if (item.CurrentStatusCode != MaintenanceStatusCodes.AtWorkshop)
                {
                    throw new InvalidOperationException("این پرونده در وضعیت «نزد تعمیرگاه» نیست.");
                }

                // A null result means no open attempt with this ID was found, which the message
                // treats as either missing or already received.
                MaintenanceRepairAttemptModel attempt =
                    MaintenanceWorkshopReceiveDAL.LockOpenAttempt(
                        request.GCompanyID,
                        request.GMaintenanceRepairAttemptID,
                        sqlcon,
                        sqlTran);

                if (attempt == null)
                {
                    throw new InvalidOperationException("نوبت تعمیر باز برای این پرونده یافت نشد یا قبلاً دریافت شده است.");
                }

                // The attempt must belong to the item being received, so one item's return cannot
                // close another item's attempt.
                if (attempt.GMaintenanceRepairOrderItemID != item.GMaintenanceRepairOrderItemID)
                {
                    throw new InvalidOperationException("نوبت تعمیر با ردیف درخواست انتخاب‌شده مطابقت ندارد.");
                }

                bool transitionAllowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                    request.GCompanyID,
                    MaintenanceStatusTypeCodes.RepairOrderItem,
                    MaintenanceStatusCodes.AtWorkshop,
                    MaintenanceStatusCodes.WaitingForFinalInspection,
                    MaintenanceOperationCodes.ReceiveFromWorkshop,
                    sqlcon,
                    sqlTran);

                if (!transitionAllowed)
                {
                    throw new InvalidOperationException("Transition وضعیت 70 به 90 برای عملیات دریافت از تعمیرگاه در State Machine مجاز نشده است.");
                }

                // The workshop is taken from the attempt, not from the request, and its details
                // overwrite any workshop values the caller sent.
                MaintenanceWorkshopModel workshop = MaintenanceWorkshopDAL.Select(
                    attempt.GMaintenanceWorkshopID,
                    sqlcon,
                    sqlTran);

                if (workshop == null)
                {
                    throw new InvalidOperationException("تعمیرگاه نوبت تعمیر یافت نشد.");
                }

                request.GMaintenanceWorkshopID = workshop.GMaintenanceWorkshopID;
                request.WorkshopName = workshop.WorkshopName;
                request.WorkshopCode = workshop.WorkshopCode;
                request.WorkshopTypeCode = workshop.WorkshopTypeCode;
                request.GWorkshopSubDetailID = workshop.GSubDetailID;

                // An empty WarrantyUntil with positive days is computed as ReturnDate plus that
                // many days. For example, 90 days gives the Shamsi date 90 days after the return
                // date. A date the caller supplies with positive days is kept, and zero days
                // always clears the date.
                if (request.WarrantyDays > 0 && string.IsNullOrWhiteSpace(request.WarrantyUntil))
                {
                    request.WarrantyUntil = AHelper.ToShamsi(
                        AHelper.ToMiladi(request.ReturnDate).AddDays(request.WarrantyDays));
                }

                if (request.WarrantyDays == 0)
                {
                    request.WarrantyUntil = string.Empty;
                }

                // Parts go back from the workshop inventory to quarantine; both inventories must
                // be configured and must differ.
                if (item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart)
                {
                    MaintenanceSettingModel setting = MaintenanceSettingDAL.SelectByCompany(
                        request.GCompanyID,
                        sqlcon,
                        sqlTran);

                    if (setting == null)
                    {
                        throw new InvalidOperationException("تنظیمات نگهداری و تعمیرات برای این شرکت ثبت نشده است.");
                    }

                    if (setting.GWorkshopInvID == Guid.Empty
                        || setting.GRemovedPartInvID == Guid.Empty)
                    {
                        throw new InvalidOperationException("انبار مجازی تعمیرگاه یا انبار قرنطینه در تنظیمات مشخص نشده است.");
                    }

                    if (setting.GWorkshopInvID == setting.GRemovedPartInvID)
                    {
                        throw new InvalidOperationException("انبار مجازی تعمیرگاه و انبار قرنطینه نمی‌توانند یکسان باشند.");
                    }

                    if (string.IsNullOrWhiteSpace(request.TransferNo))
                    {
                        throw new InvalidOperationException("شماره انتقال برگشت قطعه مشخص نشده است.");
                    }

                    request.GWorkshopInvID = setting.GWorkshopInvID;
                    request.GRemovedPartInvID = setting.GRemovedPartInvID;
                    request.GKalaID = item.GKalaID;
                    request.GKalaSerialID = item.GKalaSerialID;
                    request.SerialNo = item.SerialNo;
                    // A null order number is replaced with an empty string before the request is
                    // passed to CreatePartReturnTransfer.
                    request.RepairOrderNo = request.RepairOrderNo ?? string.Empty;
                    // The number is trimmed before the length check, so surrounding spaces do not
                    // count toward the 10-character limit.
                    request.TransferNo = request.TransferNo.Trim();

                    if (request.TransferNo.Length > 10)
                    {
                        throw new InvalidOperationException("شماره انتقال حداکثر 10 کاراکتر است.");
                    }

                    if (MaintenanceWorkshopDispatchDAL.TransferNoExists(
                            request.GCompanyID,
                            FinancialYear,
                            request.TransferNo,
                            sqlcon,
                            sqlTran))
                    {
                        throw new InvalidOperationException("شماره انتقال بین انبارها تکراری است.");
                    }

                    // request.GReturnTransferID is read afterwards for the link and the history
                    // text, so this call is expected to set it.
                    MaintenanceWorkshopReceiveDAL.CreatePartReturnTransfer(
                        request,
                        FinancialYear,
                        GUserID,
                        sqlcon,
                        sqlTran);

                    // Stock operation code 3 records the return transfer for this attempt.
                    MaintenanceStockLinkModel link = new MaintenanceStockLinkModel();
                    link.GCompanyID = request.GCompanyID;
                    link.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                    link.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                    link.GMaintenanceRepairAttemptID = attempt.GMaintenanceRepairAttemptID;
                    link.StockOperationTypeCode = 3;
                    link.GTransferID = request.GReturnTransferID;
                    link.Description = "دریافت قطعه از تعمیرگاه و انتقال به انبار قرنطینه؛ انتقال شماره " + request.TransferNo;
                    link.GCreatedBy = GUserID;
                    link.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceStockLinkDAL.Insert(link, sqlcon, sqlTran);
                }
                else if (item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.FixedAsset)
                {
                    // For a fixed asset only the asset ID is required; an asset repaired
                    // internally has no exit to close and goes straight on to the attempt update.
                    if (item.GChattelsID == Guid.Empty)
                    {
                        throw new InvalidOperationException("دارایی ثابت موضوع تعمیر مشخص نشده است.");
                    }

                    // RepairLocationTypeCode was copied from the workshop type at dispatch, so 2
                    // means the asset left the organisation and its exit must be closed.
                    if (attempt.RepairLocationTypeCode == 2)
                    {
                        // When the caller does not supply the exit document, it is found among the
                        // item's asset links with operation code 1 and this attempt. If several
                        // match, the last one in the list wins.
                        if (request.GAssetsExitFromOrganID == Guid.Empty)
                        {
                            List<MaintenanceAssetOperationLinkModel> assetLinks =
                                MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(
                                    request.GCompanyID,
                                    item.GMaintenanceRepairOrderItemID,
                                    sqlcon,
                                    sqlTran);

                            foreach (MaintenanceAssetOperationLinkModel assetLink in assetLinks)
                            {
                                if (assetLink.GMaintenanceRepairAttemptID == attempt.GMaintenanceRepairAttemptID
                                    && assetLink.AssetOperationTypeCode == 1)
                                {
                                    request.GAssetsExitFromOrganID = assetLink.GAssetOperationID;
                                }
                            }
                        }

                        if (request.GAssetsExitFromOrganID == Guid.Empty)
                        {
                            throw new InvalidOperationException("سند خروج دارایی مرتبط با این نوبت تعمیر یافت نشد.");
                        }

                        // Closes the exit document for this asset inside the same transaction.
                        MaintenanceWorkshopReceiveDAL.CloseAssetReturn(
                            request.GAssetsExitFromOrganID,
                            item.GChattelsID,
                            sqlcon,
                            sqlTran);

                        // Asset operation code 2 records the return against the same exit document
                        // and attempt.
                        MaintenanceAssetOperationLinkModel link = new MaintenanceAssetOperationLinkModel();
                        link.GCompanyID = request.GCompanyID;
                        link.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                        link.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                        link.GMaintenanceRepairAttemptID = attempt.GMaintenanceRepairAttemptID;
                        link.GChattelsID = item.GChattelsID;
                        link.AssetOperationTypeCode = 2;
                        link.GAssetOperationID = request.GAssetsExitFromOrganID;
                        link.Description = "بازگشت دارایی از تعمیرگاه؛ خاتمه خروج اموال شماره " + request.AssetsExitFromOrganNo;
                        link.GCreatedBy = GUserID;
                        link.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                        MaintenanceAssetOperationLinkDAL.Insert(link, sqlcon, sqlTran);
                    }
                }
                else
                {
                    throw new InvalidOperationException("نوع موضوع تعمیر معتبر نیست.");
                }

                // The attempt moves to WaitingForFinalInspection, which FinalInspectRepair
                // requires on both the item and the attempt.
                attempt.StatusCode = MaintenanceStatusCodes.WaitingForFinalInspection;
                attempt.ReturnDate = request.ReturnDate;
                attempt.RepairDescription = request.RepairDescription.Trim();
                attempt.WorkshopResult = request.WorkshopResult.Trim();
                attempt.WarrantyDays = request.WarrantyDays;
                attempt.WarrantyUntil = request.WarrantyUntil ?? string.Empty;
                attempt.ActualCost = request.ActualCost;
                attempt.GLastUpdatedBy = GUserID;
                attempt.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceRepairAttemptDAL.Update(attempt, sqlcon, sqlTran);

                // A cost row is written only for a positive cost. Code 6 is tied to the workshop's
                // sub-detail, dated on the return date.
                if (request.ActualCost > 0)
                {
                    MaintenanceRepairCostModel cost = new MaintenanceRepairCostModel();
                    cost.GCompanyID = request.GCompanyID;
                    cost.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                    cost.GMaintenanceRepairAttemptID = attempt.GMaintenanceRepairAttemptID;
                    cost.CostDate = request.ReturnDate;
                    cost.CostTypeCode = 6; // هزینه تعمیر
                    cost.Amount = request.ActualCost;
                    cost.InvoiceNo = request.InvoiceNo ?? string.Empty;
                    cost.GSubDetailID = workshop.GSubDetailID;
                    cost.IsCapitalExpenditure = request.IsCapitalExpenditure;
                    cost.Description = "هزینه تعمیر نوبت " + attempt.AttemptNo.ToString() + " - " + workshop.WorkshopName;
                    cost.GCreatedBy = GUserID;
                    cost.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceRepairCostDAL.Insert(cost, sqlcon, sqlTran);
                }

                // The total is read after the cost row is inserted, so it includes this attempt.
                // For example, a first attempt costing 300 and this one costing 200 leave an
                // actual cost of 500, assuming no other cost rows.
                item.ActualCost = MaintenanceWorkshopReceiveDAL.GetTotalRepairCost(
                    request.GCompanyID,
                    item.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                // The item keeps the warranty end of its latest return, which is empty when no
                // warranty days were given.
                item.WarrantyUntil = request.WarrantyUntil ?? string.Empty;
                item.CurrentStatusCode = MaintenanceStatusCodes.WaitingForFinalInspection;
                item.GLastUpdatedBy = GUserID;
                item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceRepairOrderItemDAL.Update(item, sqlcon, sqlTran);

                // The history text appends the cost, warranty, return transfer and exit number
                // only when each applies.
                string history = "دریافت از تعمیرگاه " + workshop.WorkshopName
                    + "؛ نوبت تعمیر " + attempt.AttemptNo.ToString();

                if (request.ActualCost > 0)
                {
                    history = history + "؛ هزینه " + request.ActualCost.ToString("0");
                }

                if (request.WarrantyDays > 0)
                {
                    history = history + "؛ ضمانت تا " + request.WarrantyUntil;
                }

                if (request.GReturnTransferID != Guid.Empty)
                {
                    history = history + "؛ انتقال برگشت " + request.TransferNo;
                }

                if (request.GAssetsExitFromOrganID != Guid.Empty)
                {
                    history = history + "؛ بازگشت دارایی از خروج اموال " + request.AssetsExitFromOrganNo;
                }

                InsertHistoryWithAttempt(
                    item,
                    MaintenanceStatusCodes.AtWorkshop,
                    MaintenanceStatusCodes.WaitingForFinalInspection,
                    MaintenanceOperationCodes.ReceiveFromWorkshop,
                    attempt.GMaintenanceRepairAttemptID,
                    GUserID,
                    history,
                    sqlcon,
                    sqlTran);

                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        #region کنترل نهایی، شرط قبول/ردتعمیر و انتقال قطعه تأییدشده

        /// <summary>
        /// Lists items awaiting final inspection.
        /// </summary>
        public List<MaintenanceFinalInspectionModel> SelectWaitingForFinalInspection(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceFinalInspectionDAL.SelectWaiting(GCompanyID);
        }

        /// <summary>
        /// Shares the transfer numbering used by dispatch and return.
        /// </summary>
        public string GetNextFinalInspectionTransferNo(Guid GCompanyID, int FinancialYear)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceWorkshopDispatchDAL.GetNextTransferNo(GCompanyID, FinancialYear);
        }

        /// <summary>
        /// Records the final inspection of a returned attempt with one of three outcomes. Approval
        /// moves the item on and, for parts, transfers them to the repaired-parts inventory.
        /// Rejection sends the item back to ReadyToSend for another dispatch. Any other in-range
        /// code moves the item to WaitingForScrap.
        /// </summary>
        public void FinalInspectRepair(
            MaintenanceFinalInspectionModel request,
            int FinancialYear,
            Guid GUserID)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            MaintenanceBusinessRules.RequireCompany(request.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairOrderItemID, nameof(request.GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairAttemptID, nameof(request.GMaintenanceRepairAttemptID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            if (string.IsNullOrWhiteSpace(request.InspectionDate))
            {
                throw new InvalidOperationException("تاریخ کنترل نهایی مشخص نشده است.");
            }

            // Codes outside Approved to ScrapProposal are refused. Any in-range code other than
            // Approved or RejectedResend takes the last branch below.
            if (request.FinalInspectionResultCode < MaintenanceFinalInspectionResultCodes.Approved || request.FinalInspectionResultCode > MaintenanceFinalInspectionResultCodes.ScrapProposal)
            {
                throw new InvalidOperationException("نتیجه کنترل نهایی معتبر نیست.");
            }

            if (string.IsNullOrWhiteSpace(request.InspectionDescription))
            {
                throw new InvalidOperationException("شرح نتیجه کنترل نهایی را وارد کنید.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The item is read by company and ID in the transaction and must be
                // WaitingForFinalInspection.
                MaintenanceRepairOrderItemModel item =
                    MaintenanceFinalInspectionDAL.LockItem(
                        request.GCompanyID,
                        request.GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("ردیف درخواست تعمیر یافت نشد.");
                }

                EnsureSameCompany(request.GCompanyID, item.GCompanyID);

                if (item.CurrentStatusCode != MaintenanceStatusCodes.WaitingForFinalInspection)
                {
                    throw new InvalidOperationException("این پرونده در وضعیت «انتظار کنترل نهایی» نیست.");
                }

                MaintenanceRepairAttemptModel attempt =
                    MaintenanceFinalInspectionDAL.LockAttempt(
                        request.GCompanyID,
                        request.GMaintenanceRepairAttemptID,
                        sqlcon,
                        sqlTran);

                if (attempt == null
                    || attempt.GMaintenanceRepairOrderItemID != item.GMaintenanceRepairOrderItemID)
                {
                    throw new InvalidOperationException("نوبت تعمیر مرتبط با پرونده یافت نشد.");
                }

                // Once an attempt has been given an outcome its status changes, so a second final
                // inspection on the same attempt is refused here.
                if (attempt.StatusCode != MaintenanceStatusCodes.WaitingForFinalInspection)
                {
                    throw new InvalidOperationException("نوبت تعمیر قبلاً تعیین تکلیف شده است.");
                }

                // Inspection type 2 marks a final inspection tied to the attempt. The result code
                // is stored exactly as the request gives it.
                MaintenanceInspectionModel finalInspection = new MaintenanceInspectionModel();
                finalInspection.GCompanyID = request.GCompanyID;
                finalInspection.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                finalInspection.GMaintenanceRepairAttemptID = attempt.GMaintenanceRepairAttemptID;
                finalInspection.InspectionTypeCode = 2;
                finalInspection.InspectionDate = request.InspectionDate;
                finalInspection.InspectionResultCode = request.FinalInspectionResultCode;
                finalInspection.GInspectorUserID = GUserID;
                finalInspection.Description = request.InspectionDescription.Trim();
                finalInspection.AssetCounter = request.AssetCounter;
                finalInspection.GCreatedBy = GUserID;
                finalInspection.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                // Only an approval stamps the approver and the approval date on the inspection.
                if (request.FinalInspectionResultCode == MaintenanceFinalInspectionResultCodes.Approved)
                {
                    finalInspection.GOkBy = GUserID;
                    finalInspection.OkDate = AHelper.ToShamsi(DateTime.Now);
                }

                // The inspection is inserted before the transition checks below; a refused
                // transition throws and the rollback removes it.
                MaintenanceInspectionDAL.Insert(finalInspection, sqlcon, sqlTran);

                if (request.FinalInspectionResultCode == MaintenanceFinalInspectionResultCodes.Approved)
                {
                    // Parts go to ReadyForInstallOrReturn for InstallPartOnAsset; other subjects
                    // go straight to ReturnedToService.
                    int approvedNextStatusCode = item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart ? MaintenanceStatusCodes.ReadyForInstallOrReturn : MaintenanceStatusCodes.ReturnedToService;

                    bool transitionAllowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                        request.GCompanyID,
                        MaintenanceStatusTypeCodes.RepairOrderItem,
                        MaintenanceStatusCodes.WaitingForFinalInspection,
                        approvedNextStatusCode,
                        MaintenanceOperationCodes.FinalInspection,
                        sqlcon,
                        sqlTran);

                    if (!transitionAllowed)
                    {
                        throw new InvalidOperationException("Transition تأیید تعمیر در State Machine مجاز نشده است.");
                    }

                    string history;

                    // Only parts get a stock transfer. Inventories come from settings and goods
                    // from the item, and the transfer number is trimmed, length-checked and
                    // checked for uniqueness.
                    if (item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart)
                    {
                        MaintenanceSettingModel setting = MaintenanceSettingDAL.SelectByCompany(
                            request.GCompanyID,
                            sqlcon,
                            sqlTran);

                        if (setting == null)
                        {
                            throw new InvalidOperationException("تنظیمات نگهداری و تعمیرات ثبت نشده است.");
                        }

                        request.GRemovedPartInvID = setting.GRemovedPartInvID;
                        request.GRepairedPartInvID = setting.GRepairedPartInvID;
                        request.GKalaID = item.GKalaID;
                        request.GKalaSerialID = item.GKalaSerialID;
                        request.SerialNo = item.SerialNo;

                        if (string.IsNullOrWhiteSpace(request.TransferNo))
                        {
                            throw new InvalidOperationException("شماره انتقال قطعه تأییدشده مشخص نشده است.");
                        }

                        request.TransferNo = request.TransferNo.Trim();

                        if (request.TransferNo.Length > 10)
                        {
                            throw new InvalidOperationException("شماره انتقال حداکثر 10 کاراکتر است.");
                        }

                        if (MaintenanceWorkshopDispatchDAL.TransferNoExists(
                                request.GCompanyID,
                                FinancialYear,
                                request.TransferNo,
                                sqlcon,
                                sqlTran))
                        {
                            throw new InvalidOperationException("شماره انتقال بین انبارها تکراری است.");
                        }

                        // request.GApprovedTransferID is read afterwards for the link and the
                        // history text, so this call is expected to set it.
                        MaintenanceFinalInspectionDAL.CreateApprovedPartTransfer(
                            request,
                            FinancialYear,
                            GUserID,
                            sqlcon,
                            sqlTran);

                        // Stock operation code 4 records the move of the approved part.
                        MaintenanceStockLinkModel link = new MaintenanceStockLinkModel();
                        link.GCompanyID = request.GCompanyID;
                        link.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                        link.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                        link.GMaintenanceRepairAttemptID = attempt.GMaintenanceRepairAttemptID;
                        link.StockOperationTypeCode = 4;
                        link.GTransferID = request.GApprovedTransferID;
                        link.Description = "تأیید تعمیر و انتقال قطعه به انبار قطعات تعمیرشده؛ انتقال " + request.TransferNo;
                        link.GCreatedBy = GUserID;
                        link.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                        MaintenanceStockLinkDAL.Insert(link, sqlcon, sqlTran);
                    }

                    // The attempt is marked RepairApproved with approver and date.
                    attempt.StatusCode = MaintenanceStatusCodes.RepairApproved;
                    attempt.GLastUpdatedBy = GUserID;
                    attempt.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);
                    attempt.GOkBy = GUserID;
                    attempt.OkDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceRepairAttemptDAL.Update(attempt, sqlcon, sqlTran);

                    // The inspection description is stored on the item as its final description.
                    item.CurrentStatusCode = approvedNextStatusCode;
                    item.FinalDescription = request.InspectionDescription.Trim();
                    item.GLastUpdatedBy = GUserID;
                    item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);
                    item.GOkBy = GUserID;
                    item.OkDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceRepairOrderItemDAL.Update(item, sqlcon, sqlTran);

                    history = "کنترل نهایی تعمیر تأیید شد؛ نوبت تعمیر " + attempt.AttemptNo.ToString();

                    // The transfer number is added to the history text only when a transfer was
                    // actually created, which happens only for parts.
                    if (request.GApprovedTransferID != Guid.Empty)
                    {
                        history = history + "؛ انتقال به انبار قطعات تعمیرشده " + request.TransferNo;
                    }

                    InsertHistoryWithAttempt(
                        item,
                        MaintenanceStatusCodes.WaitingForFinalInspection,
                        approvedNextStatusCode,
                        MaintenanceOperationCodes.FinalInspection,
                        attempt.GMaintenanceRepairAttemptID,
                        GUserID,
                        history,
                        sqlcon,
                        sqlTran);
                }
                else if (request.FinalInspectionResultCode == MaintenanceFinalInspectionResultCodes.RejectedResend)
                {
                    // Both the move into RepairRejected and the move from RepairRejected to
                    // ReadyToSend must be allowed, and both are checked before anything is
                    // written.
                    bool tran1 = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                        request.GCompanyID,
                        MaintenanceStatusTypeCodes.RepairOrderItem,
                        MaintenanceStatusCodes.WaitingForFinalInspection,
                        MaintenanceStatusCodes.RepairRejected,
                        MaintenanceOperationCodes.FinalInspection,
                        sqlcon,
                        sqlTran);

                    bool tran2 = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                        request.GCompanyID,
                        MaintenanceStatusTypeCodes.RepairOrderItem,
                        MaintenanceStatusCodes.RepairRejected,
                        MaintenanceStatusCodes.ReadyToSend,
                        MaintenanceOperationCodes.FinalInspection,
                        sqlcon,
                        sqlTran);

                    if (!tran1 || !tran2)
                    {
                        throw new InvalidOperationException("Transition رد تعمیر/ارسال مجدد در State Machine مجاز نشده است.");
                    }

                    // The attempt keeps RepairRejected, but the item is stored directly at
                    // ReadyToSend, so SendToWorkshop accepts it again with its earlier decision
                    // code.
                    attempt.StatusCode = MaintenanceStatusCodes.RepairRejected;
                    attempt.GLastUpdatedBy = GUserID;
                    attempt.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceRepairAttemptDAL.Update(attempt, sqlcon, sqlTran);

                    item.CurrentStatusCode = MaintenanceStatusCodes.ReadyToSend;
                    item.FinalDescription = request.InspectionDescription.Trim();
                    item.GLastUpdatedBy = GUserID;
                    item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceRepairOrderItemDAL.Update(item, sqlcon, sqlTran);

                    // Two history rows record the path through RepairRejected even though the item
                    // never holds that status in its row.
                    InsertHistoryWithAttempt(
                        item,
                        MaintenanceStatusCodes.WaitingForFinalInspection,
                        MaintenanceStatusCodes.RepairRejected,
                        MaintenanceOperationCodes.FinalInspection,
                        attempt.GMaintenanceRepairAttemptID,
                        GUserID,
                        "کنترل نهایی: تعمیر رد شد؛ " + request.InspectionDescription.Trim(),
                        sqlcon,
                        sqlTran);

                    InsertHistoryWithAttempt(
                        item,
                        MaintenanceStatusCodes.RepairRejected,
                        MaintenanceStatusCodes.ReadyToSend,
                        MaintenanceOperationCodes.FinalInspection,
                        attempt.GMaintenanceRepairAttemptID,
                        GUserID,
                        "آماده ارسال مجدد؛ تعمیرگاه قبلی یا تعمیرگاه دیگری در فرم 204 قابل انتخاب است.",
                        sqlcon,
                        sqlTran);
                }
                else
                {
                    // Any other in-range result is treated as a scrap proposal.
                    bool transitionAllowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                        request.GCompanyID,
                        MaintenanceStatusTypeCodes.RepairOrderItem,
                        MaintenanceStatusCodes.WaitingForFinalInspection,
                        MaintenanceStatusCodes.WaitingForScrap,
                        MaintenanceOperationCodes.FinalInspection,
                        sqlcon,
                        sqlTran);

                    if (!transitionAllowed)
                    {
                        throw new InvalidOperationException("Transition پیشنهاد اسقاط از کنترل نهایی در State Machine مجاز نشده است.");
                    }

                    // The attempt is marked RepairRejected, and the item's decision becomes
                    // ScrapProposal with status WaitingForScrap, where ScrapMaintenanceSubject
                    // picks it up.
                    attempt.StatusCode = MaintenanceStatusCodes.RepairRejected;
                    attempt.GLastUpdatedBy = GUserID;
                    attempt.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceRepairAttemptDAL.Update(attempt, sqlcon, sqlTran);

                    item.CurrentStatusCode = MaintenanceStatusCodes.WaitingForScrap;
                    item.DecisionCode = MaintenanceDecisionCodes.ScrapProposal;
                    item.FinalDescription = request.InspectionDescription.Trim();
                    item.GLastUpdatedBy = GUserID;
                    item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                    MaintenanceRepairOrderItemDAL.Update(item, sqlcon, sqlTran);

                    InsertHistoryWithAttempt(
                        item,
                        MaintenanceStatusCodes.WaitingForFinalInspection,
                        MaintenanceStatusCodes.WaitingForScrap,
                        MaintenanceOperationCodes.FinalInspection,
                        attempt.GMaintenanceRepairAttemptID,
                        GUserID,
                        "کنترل نهایی: تعمیر قابل تأیید نیست و پیشنهاد اسقاط شد؛ " + request.InspectionDescription.Trim(),
                        sqlcon,
                        sqlTran);
                }

                // Commit covers the inspection row, any transfer, the attempt and item updates,
                // and every history row written by the branch that ran.
                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        #region نصب قطعه روی دارایی و خروج از انبار برگشت

        /// <summary>
        /// Lists repaired parts ready to be installed.
        /// </summary>
        public List<MaintenancePartInstallationOperationModel> SelectReadyPartsForInstallation(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenancePartInstallationOperationDAL.SelectWaiting(GCompanyID);
        }

        /// <summary>
        /// The company is checked, but the number is requested by financial year alone.
        /// </summary>
        public string GetNextInstallationOrderStockNo(Guid GCompanyID, int FinancialYear)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenancePartInstallationOperationDAL.GetNextOrderStockNo(FinancialYear);
        }

        /// <summary>
        /// Installs a part that is ReadyForInstallOrReturn onto a target asset that is in service.
        /// It issues the part from its source inventory, records a current installation, links the
        /// issue with stock operation code 5, and moves the item to ReturnedToService.
        /// </summary>
        public void InstallPartOnAsset(
            MaintenancePartInstallationOperationModel request,
            int FinancialYear,
            Guid GUserID)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            MaintenanceBusinessRules.RequireCompany(request.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairOrderItemID, nameof(request.GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(request.GTargetChattelsID, nameof(request.GTargetChattelsID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            if (string.IsNullOrWhiteSpace(request.InstallDate))
            {
                throw new InvalidOperationException("تاریخ نصب مشخص نشده است.");
            }

            if (request.InstallAssetCounter < 0)
            {
                throw new InvalidOperationException("کارکرد/کانتر دارایی نمی‌تواند منفی باشد.");
            }

            if (string.IsNullOrWhiteSpace(request.OrderStockNo))
            {
                throw new InvalidOperationException("شماره حواله انبار مشخص نشده است.");
            }

            // The order number is trimmed before the length check and the database checks, so the
            // stored value has no surrounding spaces.
            request.OrderStockNo = request.OrderStockNo.Trim();

            if (request.OrderStockNo.Length > 10)
            {
                throw new InvalidOperationException("شماره حواله انبار حداکثر 10 کاراکتر است.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The item is read by company and ID inside the transaction; the status and part
                // checks below use this row.
                MaintenanceRepairOrderItemModel item = MaintenancePartInstallationOperationDAL.LockItem(
                    request.GCompanyID,
                    request.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("ردیف درخواست تعمیر یافت نشد.");
                }

                EnsureSameCompany(request.GCompanyID, item.GCompanyID);

                if (item.MaintenanceSubjectTypeCode != MaintenanceSubjectTypeCodes.RepairablePart)
                {
                    throw new InvalidOperationException("عملیات نصب قطعه فقط برای موضوع نوع قطعه تعمیرپذیر مجاز است.");
                }

                if (item.CurrentStatusCode != MaintenanceStatusCodes.ReadyForInstallOrReturn)
                {
                    throw new InvalidOperationException("این قطعه در وضعیت «آماده نصب/بازگشت» نیست.");
                }

                if (item.GKalaID == Guid.Empty)
                {
                    throw new InvalidOperationException("کالای موضوع تعمیر مشخص نیست.");
                }

                if (item.SerialForce && item.GKalaSerialID == Guid.Empty)
                {
                    throw new InvalidOperationException("برای این کالا سریال اجباری است.");
                }

                // The target asset must be in service; the source asset is not required to match
                // it, and a mismatch is only noted in history.
                if (!MaintenancePartInstallationOperationDAL.IsTargetAssetInService(
                        request.GTargetChattelsID,
                        sqlcon,
                        sqlTran))
                {
                    throw new InvalidOperationException("دارایی مقصد باید در وضعیت «در حال بهره‌برداری» باشد.");
                }

                MaintenanceSettingModel setting = MaintenanceSettingDAL.SelectByCompany(
                    request.GCompanyID,
                    sqlcon,
                    sqlTran);

                if (setting == null)
                {
                    throw new InvalidOperationException("تنظیمات نگهداری و تعمیرات برای این شرکت ثبت نشده است.");
                }

                // A null, zero or negative installation issue kind is treated as not configured.
                if (!setting.InstallOrderKindCode.HasValue || setting.InstallOrderKindCode.Value <= 0)
                {
                    throw new InvalidOperationException("نوع حواله نصب قطعه در تنظیمات نگهداری و تعمیرات مشخص نشده است.");
                }

                // The source inventory is worked out from the item's stock history and the
                // settings. An empty result means no inventory could be determined, and the
                // installation is refused.
                Guid GSourceInvID = MaintenancePartInstallationOperationDAL.ResolveSourceInventory(
                    request.GCompanyID,
                    item.GMaintenanceRepairOrderItemID,
                    setting,
                    sqlcon,
                    sqlTran);

                if (GSourceInvID == Guid.Empty)
                {
                    throw new InvalidOperationException("انبار مبدأ قطعه برای نصب از روی گردش پرونده/تنظیمات قابل تعیین نیست.");
                }

                // An existing installation stock link for the item means it was already installed,
                // so a second issue is refused.
                if (MaintenancePartInstallationOperationDAL.HasInstallationStockLink(
                        request.GCompanyID,
                        item.GMaintenanceRepairOrderItemID,
                        sqlcon,
                        sqlTran))
                {
                    throw new InvalidOperationException("برای این پرونده قبلاً حواله نصب قطعه ثبت شده است.");
                }

                // A serial already recorded as currently installed on any asset cannot be
                // installed again until that installation is closed, as
                // RemovePartAndReceiveToStock does.
                if (item.GKalaSerialID != Guid.Empty)
                {
                    MaintenanceAssetPartInstallationModel currentInstallation =
                        MaintenanceAssetPartInstallationDAL.SelectCurrentBySerial(
                            request.GCompanyID,
                            item.GKalaSerialID,
                            sqlcon,
                            sqlTran);

                    if (currentInstallation != null)
                    {
                        throw new InvalidOperationException("این سریال در حال حاضر به‌عنوان نصب‌شده روی یک دارایی ثبت شده است.");
                    }
                }

                // The from status is a literal, valid because the item was checked to be
                // ReadyForInstallOrReturn.
                bool transitionAllowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                    request.GCompanyID,
                    MaintenanceStatusTypeCodes.RepairOrderItem,
                    MaintenanceStatusCodes.ReadyForInstallOrReturn,
                    MaintenanceStatusCodes.ReturnedToService,
                    MaintenanceOperationCodes.InstallPart,
                    sqlcon,
                    sqlTran);

                if (!transitionAllowed)
                {
                    throw new InvalidOperationException("Transition وضعیت 120 به 130 برای عملیات نصب قطعه در State Machine مجاز نشده است.");
                }

                // Order number uniqueness is checked per financial year.
                if (MaintenancePartInstallationOperationDAL.OrderStockNoExists(
                        FinancialYear,
                        request.OrderStockNo,
                        sqlcon,
                        sqlTran))
                {
                    throw new InvalidOperationException("شماره حواله انبار در این سال مالی تکراری است.");
                }

                // Item, setting and inventory values are copied onto the request so the issue
                // document uses stored data.
                request.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                request.GKalaID = item.GKalaID;
                request.GKalaSerialID = item.GKalaSerialID;
                request.SerialNo = item.SerialNo;
                request.SerialForce = item.SerialForce;
                request.GSourceChattelsID = item.GSourceChattelsID;
                request.GSourceInvID = GSourceInvID;
                request.InstallOrderKindCode = setting.InstallOrderKindCode.Value;
                // The link, the history row and the issue are tied to the item's latest attempt.
                request.GMaintenanceRepairAttemptID = MaintenancePartInstallationOperationDAL.GetLatestAttemptID(
                    request.GCompanyID,
                    item.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                // request.GOrderStockID and GOrderStockItemID are read right after this call for
                // the link and the installation, so the call is expected to set them.
                MaintenancePartInstallationOperationDAL.CreateInstallationIssue(
                    request,
                    FinancialYear,
                    GUserID,
                    sqlcon,
                    sqlTran);

                MaintenanceStockLinkModel link = new MaintenanceStockLinkModel();
                link.GCompanyID = request.GCompanyID;
                link.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                link.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                link.GMaintenanceRepairAttemptID = request.GMaintenanceRepairAttemptID;
                link.StockOperationTypeCode = 5;
                link.GOrderStockID = request.GOrderStockID;
                link.GOrderStockItemID = request.GOrderStockItemID;
                link.Description = "نصب قطعه روی دارایی؛ حواله " + request.OrderStockNo;
                link.GCreatedBy = GUserID;
                link.CreatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceStockLinkDAL.Insert(link, sqlcon, sqlTran);

                // The new installation is marked current, so SelectCurrentBySerial returns it and
                // a later removal or installation of the same serial sees it.
                MaintenanceAssetPartInstallationModel installation = new MaintenanceAssetPartInstallationModel();
                installation.GCompanyID = request.GCompanyID;
                installation.GChattelsID = request.GTargetChattelsID;
                installation.GKalaID = item.GKalaID;
                installation.GKalaSerialID = item.GKalaSerialID;
                installation.SerialNo = item.SerialNo;
                installation.InstallDate = request.InstallDate;
                installation.InstallAssetCounter = request.InstallAssetCounter;
                installation.GInstallOrderStockID = request.GOrderStockID;
                installation.GInstallOrderStockItemID = request.GOrderStockItemID;
                installation.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                installation.IsCurrent = true;
                installation.Description = request.Description ?? string.Empty;
                installation.GCreatedBy = GUserID;
                installation.CreatedDate = AHelper.ToShamsi(DateTime.Now);
                installation.GOkBy = GUserID;
                installation.OkDate = AHelper.ToShamsi(DateTime.Now);

                request.GMaintenanceAssetPartInstallationID =
                    MaintenanceAssetPartInstallationDAL.Insert(installation, sqlcon, sqlTran);

                item.CurrentStatusCode = MaintenanceStatusCodes.ReturnedToService;
                item.GLastUpdatedBy = GUserID;
                item.LastUpdatedDate = AHelper.ToShamsi(DateTime.Now);

                MaintenanceRepairOrderItemDAL.Update(item, sqlcon, sqlTran);

                // Falls back to the target asset ID as text when no name was supplied, so the
                // history text always names the asset.
                string assetName = string.IsNullOrWhiteSpace(request.TargetChattelsName)
                    ? request.GTargetChattelsID.ToString()
                    : request.TargetChattelsName;

                string history = "نصب قطعه روی دارایی " + assetName
                    + "؛ حواله انبار " + request.OrderStockNo;

                // A note is added only when a source asset is known and differs from the target.
                if (request.GSourceChattelsID != Guid.Empty
                    && request.GSourceChattelsID != request.GTargetChattelsID)
                {
                    history += "؛ دارایی مقصد با دارایی مبدأ قطعه متفاوت است.";
                }

                InsertHistoryWithAttempt(
                    item,
                    MaintenanceStatusCodes.ReadyForInstallOrReturn,
                    MaintenanceStatusCodes.ReturnedToService,
                    MaintenanceOperationCodes.InstallPart,
                    request.GMaintenanceRepairAttemptID,
                    GUserID,
                    history,
                    sqlcon,
                    sqlTran);

                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        #region مصرف قطعات/مواد در تعمیر داخلی

        /// <summary>
        /// Lists repair cases that can take part consumption.
        /// </summary>
        public List<MaintenanceUsedPartOperationModel> SelectRepairCasesForUsedParts(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceUsedPartOperationDAL.SelectActiveContexts(GCompanyID);
        }

        /// <summary>
        /// Inventories are filtered by user, so only the user ID is checked.
        /// </summary>
        public List<MaintenanceInventoryLookupModel> SelectAllowedInventoriesForRepairConsumption(Guid GUserID)
        {
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));
            return MaintenanceUsedPartOperationDAL.SelectAllowedInventories(GUserID);
        }

        public List<MaintenanceUsedPartSerialLookupModel> SelectUsedPartSerials(
            Guid GCompanyID,
            int FinancialYear,
            Guid GInvID,
            Guid GKalaID,
            bool RequireStock)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GKalaID, nameof(GKalaID));

            // The inventory is required only when stock must exist; without it the serial lookup
            // runs with whatever inventory is passed.
            if (RequireStock)
            {
                MaintenanceBusinessRules.RequireGuid(GInvID, nameof(GInvID));
            }

            return MaintenanceUsedPartOperationDAL.SelectSerials(
                GCompanyID,
                FinancialYear,
                GInvID,
                GKalaID,
                RequireStock);
        }

        public List<MaintenanceRepairUsedPartModel> SelectUsedPartsByAttempt(
            Guid GCompanyID,
            Guid GMaintenanceRepairAttemptID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairAttemptID, nameof(GMaintenanceRepairAttemptID));
            return MaintenanceRepairUsedPartDAL.SelectByAttempt(GCompanyID, GMaintenanceRepairAttemptID);
        }

        /// <summary>
        /// Numbered by financial year alone.
        /// </summary>
        public string GetNextRepairConsumptionOrderStockNo(Guid GCompanyID, int FinancialYear)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceUsedPartOperationDAL.GetNextOrderStockNo(FinancialYear);
        }

        /// <summary>
        /// Returns the current unit cost for goods in an inventory; company, inventory and goods
        /// are all required.
        /// </summary>
        public decimal GetRepairConsumptionUnitCost(
            Guid GCompanyID,
            int FinancialYear,
            Guid GInvID,
            Guid GKalaID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GInvID, nameof(GInvID));
            MaintenanceBusinessRules.RequireGuid(GKalaID, nameof(GKalaID));

            return MaintenanceUsedPartOperationDAL.GetCurrentUnitCost(
                GCompanyID,
                FinancialYear,
                GInvID,
                GKalaID);
        }

        /// <summary>
        /// Records a part or material used in a repair attempt. From the company warehouse a
        /// consumption issue and a stock link with code 6 are created. From the workshop only the
        /// used-part row is written, with its stock fields cleared. The item's actual cost is
        /// recalculated afterwards.
        /// </summary>
        public Guid RegisterRepairUsedPart(
            MaintenanceUsedPartOperationModel request,
            int FinancialYear,
            Guid GUserID)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            MaintenanceBusinessRules.RequireCompany(request.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairOrderItemID, nameof(request.GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairAttemptID, nameof(request.GMaintenanceRepairAttemptID));
            MaintenanceBusinessRules.RequireGuid(request.GKalaID, nameof(request.GKalaID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            // Only the company warehouse and the workshop are accepted as sources.
            if (request.SourceTypeCode != MaintenanceUsedPartSourceTypeCodes.CompanyWarehouse && request.SourceTypeCode != MaintenanceUsedPartSourceTypeCodes.Workshop)
            {
                throw new InvalidOperationException("منبع تأمین قطعه/مواد معتبر نیست.");
            }

            // Quantity must be positive and unit price not negative, so a zero-price row is
            // allowed.
            if (request.Quantity <= 0)
            {
                throw new InvalidOperationException("مقدار مصرف باید بیشتر از صفر باشد.");
            }

            if (request.UnitPrice < 0)
            {
                throw new InvalidOperationException("مبلغ واحد نمی‌تواند منفی باشد.");
            }

            if (string.IsNullOrWhiteSpace(request.UsageDate))
            {
                throw new InvalidOperationException("تاریخ مصرف را وارد کنید.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The request is handed to the DAL first, inside the transaction, before any
                // source-specific check or write.
                MaintenanceUsedPartOperationDAL.LockAndValidateContext(request, sqlcon, sqlTran);

                // Warehouse consumption needs a source inventory, a configured consumption issue
                // kind and a unique order number for the year.
                if (request.SourceTypeCode == MaintenanceUsedPartSourceTypeCodes.CompanyWarehouse)
                {
                    MaintenanceBusinessRules.RequireGuid(request.GSourceInvID, nameof(request.GSourceInvID));

                    MaintenanceSettingModel setting = MaintenanceSettingDAL.SelectByCompany(
                        request.GCompanyID,
                        sqlcon,
                        sqlTran);

                    if (setting == null
                        || !setting.RepairConsumeOrderKindCode.HasValue
                        || setting.RepairConsumeOrderKindCode.Value <= 0)
                    {
                        throw new InvalidOperationException("نوع حواله مصرف تعمیرات در تنظیمات نگهداری و تعمیرات تعیین نشده است.");
                    }

                    request.RepairConsumeOrderKindCode = setting.RepairConsumeOrderKindCode.Value;

                    if (string.IsNullOrWhiteSpace(request.OrderStockNo))
                    {
                        throw new InvalidOperationException("شماره حواله انبار را وارد کنید.");
                    }

                    if (MaintenanceUsedPartOperationDAL.OrderStockNoExists(
                            FinancialYear,
                            request.OrderStockNo,
                            sqlcon,
                            sqlTran))
                    {
                        throw new InvalidOperationException("شماره حواله انبار در این سال مالی تکراری است.");
                    }

                    // The link below reads request.GOrderStockID and GOrderStockItemID, so this
                    // call is expected to set them.
                    MaintenanceUsedPartOperationDAL.CreateConsumptionIssue(
                        request,
                        FinancialYear,
                        GUserID,
                        sqlcon,
                        sqlTran);
                }
                else
                {
                    // Workshop-supplied parts leave no stock document, so all stock references are
                    // cleared before the used-part row is built.
                    request.GSourceInvID = Guid.Empty;
                    request.GOrderStockID = Guid.Empty;
                    request.GOrderStockItemID = Guid.Empty;
                    request.OrderStockNo = string.Empty;

                    // A serial-forced part supplied by the workshop needs a serial number and
                    // exactly one unit per row. For example, two such units need two calls.
                    if (request.SerialForce
                        && string.IsNullOrWhiteSpace(request.SerialNo))
                    {
                        throw new InvalidOperationException("برای کالای سریالی، شماره سریال قطعه تأمین‌شده توسط تعمیرگاه را ثبت کنید.");
                    }

                    if (request.SerialForce
                        && request.Quantity != 1)
                    {
                        throw new InvalidOperationException("برای کالای سریالی هر ردیف مصرف باید مقدار 1 داشته باشد.");
                    }
                }

                MaintenanceRepairUsedPartModel model = new MaintenanceRepairUsedPartModel();
                model.GCompanyID = request.GCompanyID;
                model.GMaintenanceRepairOrderItemID = request.GMaintenanceRepairOrderItemID;
                model.GMaintenanceRepairAttemptID = request.GMaintenanceRepairAttemptID;
                model.GKalaID = request.GKalaID;
                model.GKalaSerialID = request.GKalaSerialID;
                model.SerialNo = request.SerialNo;
                model.Quantity = request.Quantity;
                model.UnitPrice = request.UnitPrice;
                model.SourceTypeCode = request.SourceTypeCode;
                model.GOrderStockID = request.GOrderStockID;
                model.GOrderStockItemID = request.GOrderStockItemID;
                model.Description = request.Description;
                model.GCreatedBy = GUserID;
                // The creation date is the usage date, not the current date.
                model.CreatedDate = request.UsageDate;

                MaintenanceBusinessRules.Validate(model);

                model.GMaintenanceRepairUsedPartID =
                    MaintenanceRepairUsedPartDAL.Insert(model, sqlcon, sqlTran);

                // Only warehouse consumption creates a stock link, because only it produced an
                // issue document.
                if (request.SourceTypeCode == MaintenanceUsedPartSourceTypeCodes.CompanyWarehouse)
                {
                    MaintenanceStockLinkModel link = new MaintenanceStockLinkModel();
                    link.GCompanyID = request.GCompanyID;
                    link.GMaintenanceRepairOrderID = request.GMaintenanceRepairOrderID;
                    link.GMaintenanceRepairOrderItemID = request.GMaintenanceRepairOrderItemID;
                    link.GMaintenanceRepairAttemptID = request.GMaintenanceRepairAttemptID;
                    link.StockOperationTypeCode = 6;
                    link.GOrderStockID = request.GOrderStockID;
                    link.GOrderStockItemID = request.GOrderStockItemID;
                    link.Description = "مصرف قطعه/مواد تعمیر - " + request.KalaName;
                    link.GCreatedBy = GUserID;
                    link.CreatedDate = request.UsageDate;

                    MaintenanceStockLinkDAL.Insert(link, sqlcon, sqlTran);
                }

                // The item's actual cost is recalculated after the new row is inserted, so the
                // total includes it.
                MaintenanceUsedPartOperationDAL.RecalculateItemActualCost(
                    request.GCompanyID,
                    request.GMaintenanceRepairOrderItemID,
                    GUserID,
                    request.UsageDate,
                    sqlcon,
                    sqlTran);

                sqlTran.Commit();
                return model.GMaintenanceRepairUsedPartID;
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        #region اسقاط قطعه یا دارایی

        /// <summary>
        /// Lists items waiting to be scrapped.
        /// </summary>
        public List<MaintenanceScrapOperationModel> SelectWaitingForScrap(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceScrapOperationDAL.SelectWaiting(GCompanyID);
        }

        /// <summary>
        /// Numbered by financial year alone.
        /// </summary>
        public string GetNextMaintenanceScrapOrderStockNo(Guid GCompanyID, int FinancialYear)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceScrapOperationDAL.GetNextOrderStockNo(FinancialYear);
        }

        /// <summary>
        /// The asset scrap number takes no company or year argument; the company is only checked.
        /// </summary>
        public string GetNextAssetsScrapNo(Guid GCompanyID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            return MaintenanceScrapOperationDAL.GetNextAssetsEsghatNo();
        }

        /// <summary>
        /// Scraps an item that is WaitingForScrap. A part gets a scrap issue out of the quarantine
        /// inventory with a stock link coded 7. A fixed asset gets an asset scrap record, a detail
        /// row, status 4 and an accounting document. Either way the item is marked scrapped and
        /// history is written.
        /// </summary>
        public void ScrapMaintenanceSubject(
            MaintenanceScrapOperationModel request,
            int FinancialYear,
            Guid GUserID)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            MaintenanceBusinessRules.RequireCompany(request.GCompanyID);
            MaintenanceBusinessRules.RequireGuid(request.GMaintenanceRepairOrderItemID, nameof(request.GMaintenanceRepairOrderItemID));
            MaintenanceBusinessRules.RequireGuid(GUserID, nameof(GUserID));

            // A date and a reason are required for both subject types.
            if (string.IsNullOrWhiteSpace(request.ScrapDate))
            {
                throw new InvalidOperationException("تاریخ اسقاط را وارد کنید.");
            }

            if (string.IsNullOrWhiteSpace(request.Description))
            {
                throw new InvalidOperationException("شرح/دلیل اسقاط را وارد کنید.");
            }

            SqlConnection sqlcon = DorsanexConnectionManager.GetConnection();

            if (sqlcon == null)
            {
                throw new InvalidOperationException("ارتباط دیتابیس در دسترس نیست.");
            }

            SqlTransaction sqlTran = sqlcon.BeginTransaction();

            try
            {
                // The item is read by company and ID inside the transaction.
                MaintenanceRepairOrderItemModel item = MaintenanceScrapOperationDAL.LockItem(
                    request.GCompanyID,
                    request.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                if (item == null)
                {
                    throw new InvalidOperationException("ردیف پرونده تعمیر یافت نشد.");
                }

                // Requiring WaitingForScrap keeps the scrap from running twice, since the item
                // leaves that status at the end.
                if (item.CurrentStatusCode != MaintenanceStatusCodes.WaitingForScrap)
                {
                    throw new InvalidOperationException("این پرونده دیگر در وضعیت «انتظار اسقاط» نیست.");
                }

                bool transitionAllowed = MaintenanceStatusTransitionDAL.IsTransitionAllowed(
                    request.GCompanyID,
                    MaintenanceStatusTypeCodes.RepairOrderItem,
                    MaintenanceStatusCodes.WaitingForScrap,
                    MaintenanceStatusCodes.Scrapped,
                    MaintenanceOperationCodes.Scrap,
                    sqlcon,
                    sqlTran);

                if (!transitionAllowed)
                {
                    throw new InvalidOperationException("Transition اسقاط در State Machine مجاز نشده است.");
                }

                // The latest attempt is used for the links and the history; it may be empty when
                // the item never went to a workshop.
                Guid GAttemptID = MaintenanceScrapOperationDAL.GetLatestAttempt(
                    request.GCompanyID,
                    item.GMaintenanceRepairOrderItemID,
                    sqlcon,
                    sqlTran);

                request.GMaintenanceRepairAttemptID = GAttemptID;
                string history;

                // Parts are issued out of quarantine, which requires that inventory, the scrap
                // issue kind and a unique number.
                if (item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart)
                {
                    MaintenanceSettingModel setting = MaintenanceSettingDAL.SelectByCompany(
                        request.GCompanyID,
                        sqlcon,
                        sqlTran);

                    if (setting == null)
                    {
                        throw new InvalidOperationException("تنظیمات نگهداری و تعمیرات ثبت نشده است.");
                    }

                    if (setting.GRemovedPartInvID == Guid.Empty)
                    {
                        throw new InvalidOperationException("انبار قطعات بازشده/قرنطینه در تنظیمات مشخص نشده است.");
                    }

                    if (!setting.ScrapOrderKindCode.HasValue
                        || setting.ScrapOrderKindCode.Value <= 0)
                    {
                        throw new InvalidOperationException("نوع حواله اسقاط در تنظیمات مشخص نشده است.");
                    }

                    if (string.IsNullOrWhiteSpace(request.OrderStockNo))
                    {
                        throw new InvalidOperationException("شماره حواله اسقاط را وارد کنید.");
                    }

                    // The length and the duplicate check both use the trimmed number.
                    if (request.OrderStockNo.Trim().Length > 10)
                    {
                        throw new InvalidOperationException("شماره حواله حداکثر 10 کاراکتر است.");
                    }

                    if (MaintenanceScrapOperationDAL.OrderStockNoExists(
                            FinancialYear,
                            request.OrderStockNo.Trim(),
                            sqlcon,
                            sqlTran))
                    {
                        throw new InvalidOperationException("شماره حواله در این سال مالی تکراری است.");
                    }

                    // The part leaves from quarantine, and its quantity is taken from the item.
                    request.GSourceInvID = setting.GRemovedPartInvID;
                    request.ScrapOrderKindCode = setting.ScrapOrderKindCode.Value;
                    request.GKalaID = item.GKalaID;
                    request.GKalaSerialID = item.GKalaSerialID;
                    request.SerialNo = item.SerialNo;
                    request.Quantity = item.Quantity;

                    // The link below reads request.GOrderStockID and GOrderStockItemID, so this
                    // call is expected to set them.
                    MaintenanceScrapOperationDAL.CreatePartScrapIssue(
                        request,
                        FinancialYear,
                        GUserID,
                        sqlcon,
                        sqlTran);

                    // Stock operation code 7 records the scrap issue and is approved on the scrap
                    // date.
                    MaintenanceStockLinkModel link = new MaintenanceStockLinkModel();
                    link.GCompanyID = request.GCompanyID;
                    link.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                    link.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                    link.GMaintenanceRepairAttemptID = GAttemptID;
                    link.StockOperationTypeCode = 7;
                    link.GOrderStockID = request.GOrderStockID;
                    link.GOrderStockItemID = request.GOrderStockItemID;
                    link.Description = "اسقاط قطعه؛ حواله " + request.OrderStockNo + "؛ " + request.Description.Trim();
                    link.GCreatedBy = GUserID;
                    link.CreatedDate = request.ScrapDate;
                    link.GOkBy = GUserID;
                    link.OkDate = request.ScrapDate;

                    MaintenanceStockLinkDAL.Insert(link, sqlcon, sqlTran);

                    history = "اسقاط قطعه و خروج نهایی از موجودی؛ حواله " + request.OrderStockNo + "؛ " + request.Description.Trim();
                }
                else if (item.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.FixedAsset)
                {
                    // A fixed asset is scrapped through the asset scrap tables.
                    if (item.GChattelsID == Guid.Empty)
                    {
                        throw new InvalidOperationException("دارایی ثابت پرونده مشخص نیست.");
                    }

                    // The asset defaults to the item's asset when the caller gives none.
                    if (request.GChattelsID == Guid.Empty)
                    {
                        request.GChattelsID = item.GChattelsID;
                    }

                    if (string.IsNullOrWhiteSpace(request.AssetsEsghatNo))
                    {
                        throw new InvalidOperationException("شماره اسقاط اموال مشخص نشده است.");
                    }

                    // The trimmed scrap number must be unique.
                    if (MaintenanceScrapOperationDAL.AssetsEsghatNoExists(
                            request.AssetsEsghatNo.Trim(),
                            sqlcon,
                            sqlTran))
                    {
                        throw new InvalidOperationException("شماره اسقاط اموال تکراری است.");
                    }

                    if (string.IsNullOrWhiteSpace(request.AuthorizationNo))
                    {
                        throw new InvalidOperationException("شماره نامه/مجوز اسقاط دارایی را وارد کنید.");
                    }

                    if (request.GcbID == Guid.Empty)
                    {
                        throw new InvalidOperationException("مرکز دارایی برای ثبت اسقاط مشخص نیست.");
                    }

                    // Status 4 is the value set further down on a scrapped asset. The check reads
                    // request.AssetsStatusCode, the value the caller supplied.
                    if (request.AssetsStatusCode == 4)
                    {
                        throw new InvalidOperationException("این دارایی قبلاً اسقاط شده است.");
                    }

                    AssetsEsghatModel esghat = new AssetsEsghatModel();
                    esghat.AssetsEsghatNo = request.AssetsEsghatNo.Trim();
                    esghat.AssetsEsghatLetterNo = request.AuthorizationNo.Trim();
                    esghat.DateRegister = AHelper.ToMiladi(request.ScrapDate);
                    esghat.DateLetter = AHelper.ToMiladi(request.ScrapDate);
                    esghat.GcbID = request.GcbID;
                    esghat.GstID = request.GstID;

                    // The scrap record is inserted inside the transaction and its ID is stored on
                    // the model for the detail, the document and the link.
                    esghat.GAssetsEsghatID = AssetsEsghatDAL.Insert(
                        esghat.AssetsEsghatNo,
                        esghat.AssetsEsghatLetterNo,
                        esghat.DateRegister,
                        esghat.DateLetter,
                        esghat.GcbID,
                        esghat.GstID,
                        sqlcon,
                        sqlTran,
                        string.Empty);

                    AssetsEsghatDetailDAL.Insert(esghat.GAssetsEsghatID, item.GChattelsID, sqlcon, sqlTran);
                    // Sets the asset status to 4, the value checked above.
                    ChattelsInfoDAL.ChangeStatusCode(item.GChattelsID, 4, sqlcon, sqlTran);

                    // esghat.GSanadID is read afterwards for the request and the history text, so
                    // SaveSanad is expected to set it; an empty value skips the accounting note.
                    new AssetsEsghatBLL().SaveSanad(esghat, FinancialYear, GUserID, sqlcon, sqlTran, string.Empty);

                    request.GAssetsEsghatID = esghat.GAssetsEsghatID;
                    request.GAssetsEsghatSanadID = esghat.GSanadID;

                    // Asset operation code 4 records the scrap.
                    MaintenanceAssetOperationLinkModel link = new MaintenanceAssetOperationLinkModel();
                    link.GCompanyID = request.GCompanyID;
                    link.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
                    link.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
                    link.GMaintenanceRepairAttemptID = GAttemptID;
                    link.GChattelsID = item.GChattelsID;
                    link.AssetOperationTypeCode = 4;
                    link.GAssetOperationID = esghat.GAssetsEsghatID;
                    link.Description = "اسقاط دارایی از پرونده تعمیر؛ شماره اسقاط " + esghat.AssetsEsghatNo
                        + "؛ " + request.Description.Trim();
                    link.GCreatedBy = GUserID;
                    link.CreatedDate = request.ScrapDate;
                    link.GOkBy = GUserID;
                    link.OkDate = request.ScrapDate;

                    MaintenanceAssetOperationLinkDAL.Insert(link, sqlcon, sqlTran);

                    history = "اسقاط دارایی ثابت؛ شماره اسقاط " + esghat.AssetsEsghatNo
                        + (esghat.GSanadID == Guid.Empty ? "" : "؛ سند حسابداری ثبت شد")
                        + "؛ " + request.Description.Trim();
                }
                else
                {
                    throw new InvalidOperationException("نوع موضوع تعمیر برای اسقاط معتبر نیست.");
                }

                // The item's scrapped status is written through MarkScrapped rather than
                // RepairOrderItemDAL.Update.
                MaintenanceScrapOperationDAL.MarkScrapped(
                    request.GCompanyID,
                    item.GMaintenanceRepairOrderItemID,
                    GUserID,
                    request.ScrapDate,
                    request.Description.Trim(),
                    sqlcon,
                    sqlTran);

                InsertHistoryWithAttempt(
                    item,
                    MaintenanceStatusCodes.WaitingForScrap,
                    MaintenanceStatusCodes.Scrapped,
                    MaintenanceOperationCodes.Scrap,
                    GAttemptID,
                    GUserID,
                    history,
                    sqlcon,
                    sqlTran);

                sqlTran.Commit();
            }
            catch
            {
                try
                {
                    sqlTran.Rollback();
                }
                catch
                {
                }

                throw;
            }
            finally
            {
                sqlTran.Dispose();
                sqlcon.Close();
            }
        }

        #endregion

        /// <summary>
        /// Loads one order with its items and all their children, without a transaction. Returns
        /// null when the header is missing and throws when it belongs to another company. An order
        /// with 3 items makes 30 DAL calls: 6 for the header and its lists, plus 8 per item.
        /// </summary>
        public MaintenanceRepairOrderModel SelectFullRepairOrder(Guid GCompanyID, Guid GMaintenanceRepairOrderID)
        {
            MaintenanceBusinessRules.RequireCompany(GCompanyID);
            MaintenanceBusinessRules.RequireGuid(GMaintenanceRepairOrderID, nameof(GMaintenanceRepairOrderID));

            // Passing null for the connection and the transaction uses the DAL's call form without
            // a transaction.
            MaintenanceRepairOrderModel model = MaintenanceRepairOrderDAL.Select(
                GMaintenanceRepairOrderID,
                null,
                null);

            if (model == null)
            {
                return null;
            }

            // A header from another company throws rather than returning null, so the caller can
            // tell a wrong company from a missing order.
            EnsureSameCompany(GCompanyID, model.GCompanyID);

            model.LstMaintenanceRepairOrderItem = MaintenanceRepairOrderItemDAL.SelectByRepairOrder(
                GCompanyID,
                GMaintenanceRepairOrderID,
                null,
                null);

            model.LstMaintenanceStockLink = MaintenanceStockLinkDAL.SelectByRepairOrder(
                GCompanyID,
                GMaintenanceRepairOrderID,
                null,
                null);

            model.LstMaintenanceStatusHistory = MaintenanceStatusHistoryDAL.SelectByRepairOrder(
                GCompanyID,
                GMaintenanceRepairOrderID,
                null,
                null);

            model.LstMaintenanceAttachment = MaintenanceAttachmentDAL.SelectByRepairOrder(
                GCompanyID,
                GMaintenanceRepairOrderID,
                null,
                null);

            // All of the company's installations are loaded once and filtered in memory per item,
            // instead of being queried once per item.
            List<MaintenanceAssetPartInstallationModel> allInstallations =
                MaintenanceAssetPartInstallationDAL.SelectAll(
                    GCompanyID,
                    null,
                    null);

            foreach (MaintenanceRepairOrderItemModel item in model.LstMaintenanceRepairOrderItem)
            {
                Guid GItemID = item.GMaintenanceRepairOrderItemID;

                item.LstMaintenanceRepairAttempt = MaintenanceRepairAttemptDAL.SelectByRepairOrderItem(
                    GCompanyID,
                    GItemID,
                    null,
                    null);

                item.LstMaintenanceInspection = MaintenanceInspectionDAL.SelectByRepairOrderItem(
                    GCompanyID,
                    GItemID,
                    null,
                    null);

                item.LstMaintenanceRepairCost = MaintenanceRepairCostDAL.SelectByRepairOrderItem(
                    GCompanyID,
                    GItemID,
                    null,
                    null);

                item.LstMaintenanceRepairUsedPart = MaintenanceRepairUsedPartDAL.SelectByRepairOrderItem(
                    GCompanyID,
                    GItemID,
                    null,
                    null);

                item.LstMaintenanceStockLink = MaintenanceStockLinkDAL.SelectByRepairOrderItem(
                    GCompanyID,
                    GItemID,
                    null,
                    null);

                item.LstMaintenanceAssetOperationLink = MaintenanceAssetOperationLinkDAL.SelectByRepairOrderItem(
                    GCompanyID,
                    GItemID,
                    null,
                    null);

                item.LstMaintenanceStatusHistory = MaintenanceStatusHistoryDAL.SelectByRepairOrderItem(
                    GCompanyID,
                    GItemID,
                    null,
                    null);

                item.LstMaintenanceAttachment = MaintenanceAttachmentDAL.SelectByRepairOrderItem(
                    GCompanyID,
                    GItemID,
                    null,
                    null);

                // Keeps only the installations whose repair item is this one.
                item.LstMaintenanceAssetPartInstallation = FilterInstallationsByRepairItem(allInstallations, GItemID);
            }

            return model;
        }

        #region Private Helpers

        /// <summary>
        /// Writes one history row for an item status move, tied to a specific attempt. The row
        /// always uses the RepairOrderItem status type, and its company and order come from the
        /// item.
        /// </summary>
        private static void InsertHistoryWithAttempt(
            MaintenanceRepairOrderItemModel item,
            int oldStatus,
            int newStatus,
            int operationCode,
            Guid GMaintenanceRepairAttemptID,
            Guid userID,
            string description,
            SqlConnection sqlcon,
            SqlTransaction sqlTran)
        {
            MaintenanceStatusHistoryModel history = new MaintenanceStatusHistoryModel();
            history.GCompanyID = item.GCompanyID;
            history.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
            history.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
            history.GMaintenanceRepairAttemptID = GMaintenanceRepairAttemptID;
            history.StatusTypeCode = MaintenanceStatusTypeCodes.RepairOrderItem;
            history.OldStatusCode = oldStatus;
            history.NewStatusCode = newStatus;
            history.OperationCode = operationCode;
            // The operation time and the Shamsi creation date each call DateTime.Now separately,
            // so they can differ slightly.
            history.OperationDateTime = DateTime.Now;
            history.GUserID = userID;
            history.Description = description;
            history.GCreatedBy = userID;
            history.CreatedDate = AHelper.ToShamsi(DateTime.Now);

            MaintenanceStatusHistoryDAL.Insert(history, sqlcon, sqlTran);
        }

        /// <summary>
        /// Same as InsertHistoryWithAttempt except that the attempt ID is always empty.
        /// </summary>
        private static void InsertHistory(
            MaintenanceRepairOrderItemModel item,
            int oldStatus,
            int newStatus,
            int operationCode,
            Guid userID,
            string description,
            SqlConnection sqlcon,
            SqlTransaction sqlTran)
        {
            MaintenanceStatusHistoryModel history = new MaintenanceStatusHistoryModel();
            history.GCompanyID = item.GCompanyID;
            history.GMaintenanceRepairOrderID = item.GMaintenanceRepairOrderID;
            history.GMaintenanceRepairOrderItemID = item.GMaintenanceRepairOrderItemID;
            history.GMaintenanceRepairAttemptID = Guid.Empty;
            history.StatusTypeCode = MaintenanceStatusTypeCodes.RepairOrderItem;
            history.OldStatusCode = oldStatus;
            history.NewStatusCode = newStatus;
            history.OperationCode = operationCode;
            history.OperationDateTime = DateTime.Now;
            history.GUserID = userID;
            history.Description = description;
            history.GCreatedBy = userID;
            history.CreatedDate = AHelper.ToShamsi(DateTime.Now);

            MaintenanceStatusHistoryDAL.Insert(history, sqlcon, sqlTran);
        }

        /// <summary>
        /// Returns a new list of the installations for one repair item, in their original order. A
        /// null source gives an empty list.
        /// </summary>
        private static List<MaintenanceAssetPartInstallationModel> FilterInstallationsByRepairItem(
            List<MaintenanceAssetPartInstallationModel> source,
            Guid GMaintenanceRepairOrderItemID)
        {
            List<MaintenanceAssetPartInstallationModel> result =
                new List<MaintenanceAssetPartInstallationModel>();

            if (source == null)
            {
                return result;
            }

            foreach (MaintenanceAssetPartInstallationModel item in source)
            {
                if (item.GMaintenanceRepairOrderItemID == GMaintenanceRepairOrderItemID)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Throws when the requested company differs from the company on the stored row.
        /// </summary>
        private static void EnsureSameCompany(Guid requestedCompanyID, Guid rowCompanyID)
        {
            if (requestedCompanyID != rowCompanyID)
            {
                throw new InvalidOperationException("The maintenance record does not belong to the selected company.");
            }
        }

        /// <summary>
        /// Fills the creator and the creation date only when empty, so values the caller supplies
        /// survive.
        /// </summary>
        private static void PrepareInsertAudit(MaintenanceRepairOrderModel model, Guid GUserID)
        {
            if (model.GCreatedBy == Guid.Empty)
            {
                model.GCreatedBy = GUserID;
            }

            if (string.IsNullOrEmpty(model.CreatedDate))
            {
                model.CreatedDate = AHelper.ToShamsi(DateTime.Now);
            }
        }

        /// <summary>
        /// Same rule for order items.
        /// </summary>
        private static void PrepareInsertAudit(MaintenanceRepairOrderItemModel model, Guid GUserID)
        {
            if (model.GCreatedBy == Guid.Empty)
            {
                model.GCreatedBy = GUserID;
            }

            if (string.IsNullOrEmpty(model.CreatedDate))
            {
                model.CreatedDate = AHelper.ToShamsi(DateTime.Now);
            }
        }

        /// <summary>
        /// Same rule for repair attempts.
        /// </summary>
        private static void PrepareInsertAudit(MaintenanceRepairAttemptModel model, Guid GUserID)
        {
            if (model.GCreatedBy == Guid.Empty)
            {
                model.GCreatedBy = GUserID;
            }

            if (string.IsNullOrEmpty(model.CreatedDate))
            {
                model.CreatedDate = AHelper.ToShamsi(DateTime.Now);
            }
        }
    }
}

/*
 * Holds the argument checks shared by the maintenance BLL classes: one Validate overload per model
 * type, built from the RequireGuid and RequireText helpers plus range checks on numeric codes. A
 * failed check throws ArgumentNullException for a null model, ArgumentException for a missing ID
 * or text, or ArgumentOutOfRangeException for a code, count or amount outside its range. Checks
 * run in source order and stop at the first failure, so the exception names only the first bad
 * field. One overload also writes to the model instead of only reading it.
 */
using System;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsBLL
{
    internal static class MaintenanceBusinessRules
    {
        public static void RequireCompany(Guid GCompanyID)
        {
        }

        /// <summary>
        /// Guid.Empty is the only rejected value. Both the message and ParamName carry fieldName,
        /// for example "GKalaID is required.".
        /// </summary>
        public static void RequireGuid(Guid value, string fieldName)
        {
            if (value == Guid.Empty)
                throw new ArgumentException(fieldName + " is required.", fieldName);
        }

        /// <summary>
        /// string.IsNullOrWhiteSpace rejects null, "" and text such as " \t", and the value itself
        /// is neither trimmed nor changed.
        /// </summary>
        public static void RequireText(string value, string fieldName)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException(fieldName + " is required.", fieldName);
        }

        private static void ValidateCompany(Guid GCompanyID)
        {
            RequireCompany(GCompanyID);
        }

        /// <summary>
        /// The three limits reject only negatives, so zero passes for MaxRepairCount, MaxRepairCost
        /// and DefaultWarrantyDays.
        /// </summary>
        public static void Validate(MaintenanceKalaSettingModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GKalaID, "GKalaID");

            if (model.MaxRepairCount < 0)
                throw new ArgumentOutOfRangeException("MaxRepairCount");

            if (model.MaxRepairCost < 0)
                throw new ArgumentOutOfRangeException("MaxRepairCost");

            if (model.DefaultWarrantyDays < 0)
                throw new ArgumentOutOfRangeException("DefaultWarrantyDays");
        }

        public static void Validate(MaintenanceFailureTypeModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireText(model.FailureTypeCode, "FailureTypeCode");
            RequireText(model.FailureTypeTitle, "FailureTypeTitle");

            // DisplayOrder may be zero; only negative values throw.
            if (model.DisplayOrder < 0)
                throw new ArgumentOutOfRangeException("DisplayOrder");
        }

        public static void Validate(MaintenanceRepairTypeModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireText(model.RepairTypeCode, "RepairTypeCode");
            RequireText(model.RepairTypeTitle, "RepairTypeTitle");

            // RepairCategoryCode must lie in 1..5 inclusive: 1 and 5 pass, while 0 and 6 throw.
            if (model.RepairCategoryCode < 1 || model.RepairCategoryCode > 5)
                throw new ArgumentOutOfRangeException("RepairCategoryCode");

            if (model.DisplayOrder < 0)
                throw new ArgumentOutOfRangeException("DisplayOrder");
        }

        public static void Validate(MaintenanceWorkshopModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireText(model.WorkshopCode, "WorkshopCode");
            RequireText(model.WorkshopName, "WorkshopName");

            // Only 1 and 2 are accepted. Type 2 also needs GSubDetailID, so a type 1 workshop may
            // leave it empty.
            if (model.WorkshopTypeCode != 1 && model.WorkshopTypeCode != 2)
                throw new ArgumentOutOfRangeException("WorkshopTypeCode");

            if (model.WorkshopTypeCode == 2)
                RequireGuid(model.GSubDetailID, "GSubDetailID");

            if (model.DefaultRepairDays < 0)
                throw new ArgumentOutOfRangeException("DefaultRepairDays");

            if (model.DefaultWarrantyDays < 0)
                throw new ArgumentOutOfRangeException("DefaultWarrantyDays");
        }

        public static void Validate(MaintenanceAssetMachineLinkModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GChattelsID, "GChattelsID");
            RequireGuid(model.GMachineID, "GMachineID");
        }

        public static void Validate(MaintenanceSettingModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            // All four inventory IDs are required before any kind code is examined.
            RequireGuid(model.GRemovedPartInvID, "GRemovedPartInvID");
            RequireGuid(model.GWorkshopInvID, "GWorkshopInvID");
            RequireGuid(model.GRepairedPartInvID, "GRepairedPartInvID");
            RequireGuid(model.GScrapInvID, "GScrapInvID");

            // The explicit null test is needed because, for a nullable int, null <= 0 is false, so
            // the comparison alone would let null through. Zero and negatives are rejected as
            // well.
            if (model.RemovedPartReciveKindCode == null || model.RemovedPartReciveKindCode <= 0)
                throw new ArgumentOutOfRangeException("RemovedPartReciveKindCode");

            if (model.InstallOrderKindCode == null || model.InstallOrderKindCode <= 0)
                throw new ArgumentOutOfRangeException("InstallOrderKindCode");

            if (model.RepairConsumeOrderKindCode == null || model.RepairConsumeOrderKindCode <= 0)
                throw new ArgumentOutOfRangeException("RepairConsumeOrderKindCode");

            if (model.ScrapOrderKindCode == null || model.ScrapOrderKindCode <= 0)
                throw new ArgumentOutOfRangeException("ScrapOrderKindCode");

            // RequireText must come first, because it rejects null before Trim is called on the
            // next line. The length limit counts trimmed text, so "  ABCDEFGHIJ  " with 10 trimmed
            // characters passes, while 11 trimmed characters throw.
            RequireText(model.RepairOrderPrefix, "RepairOrderPrefix");

            if (model.RepairOrderPrefix.Trim().Length > 10)
                throw new ArgumentOutOfRangeException("RepairOrderPrefix");
        }

        public static void Validate(MaintenanceRepairOrderModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireText(model.RepairOrderNo, "RepairOrderNo");
            // RepairOrderDate is only checked as non-blank text and is not parsed as a date here.
            RequireText(model.RepairOrderDate, "RepairOrderDate");

            if (model.FinancialYear <= 0)
                throw new ArgumentOutOfRangeException("FinancialYear");
        }

        public static void Validate(MaintenanceRepairOrderItemModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");

            // The subject type decides which ID is mandatory: RepairablePart needs GKalaID,
            // FixedAsset needs GChattelsID. Any other code throws before either ID is checked.
            if (model.MaintenanceSubjectTypeCode != MaintenanceSubjectTypeCodes.RepairablePart && model.MaintenanceSubjectTypeCode != MaintenanceSubjectTypeCodes.FixedAsset)
                throw new ArgumentOutOfRangeException("MaintenanceSubjectTypeCode");

            if (model.MaintenanceSubjectTypeCode == MaintenanceSubjectTypeCodes.RepairablePart)
                RequireGuid(model.GKalaID, "GKalaID");
            else
                RequireGuid(model.GChattelsID, "GChattelsID");

            // A quantity of zero throws; only strictly positive values pass.
            if (model.Quantity <= 0)
                throw new ArgumentOutOfRangeException("Quantity");
        }

        public static void Validate(MaintenanceAssetPartInstallationModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GChattelsID, "GChattelsID");
            RequireGuid(model.GKalaID, "GKalaID");
        }

        public static void Validate(MaintenanceRepairAttemptModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            // RepairLocationTypeCode must be exactly 1 or 2. AttemptNo and WarrantyDays may be
            // zero, and only negatives throw.
            if (model.RepairLocationTypeCode != 1 && model.RepairLocationTypeCode != 2)
                throw new ArgumentOutOfRangeException("RepairLocationTypeCode");

            if (model.AttemptNo < 0)
                throw new ArgumentOutOfRangeException("AttemptNo");

            if (model.WarrantyDays < 0)
                throw new ArgumentOutOfRangeException("WarrantyDays");
        }

        public static void Validate(MaintenanceInspectionModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            // InspectionTypeCode must be in 1..3 inclusive.
            if (model.InspectionTypeCode < 1 || model.InspectionTypeCode > 3)
                throw new ArgumentOutOfRangeException("InspectionTypeCode");
        }

        public static void Validate(MaintenanceRepairCostModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            // CostTypeCode must be in 1..7, and Amount may be zero but not negative.
            if (model.CostTypeCode < 1 || model.CostTypeCode > 7)
                throw new ArgumentOutOfRangeException("CostTypeCode");

            if (model.Amount < 0)
                throw new ArgumentOutOfRangeException("Amount");
        }

        public static void Validate(MaintenanceRepairUsedPartModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");
            RequireGuid(model.GKalaID, "GKalaID");

            if (model.Quantity <= 0)
                throw new ArgumentOutOfRangeException("Quantity");

            // SourceTypeCode must match one of the two named constants; any other value throws.
            if (model.SourceTypeCode != MaintenanceUsedPartSourceTypeCodes.CompanyWarehouse && model.SourceTypeCode != MaintenanceUsedPartSourceTypeCodes.Workshop)
                throw new ArgumentOutOfRangeException("SourceTypeCode");
        }

        public static void Validate(MaintenanceStockLinkModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");
            RequireGuid(model.GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");

            // StockOperationTypeCode must be in 1..7 inclusive, after both repair order IDs have
            // passed.
            if (model.StockOperationTypeCode < 1 || model.StockOperationTypeCode > 7)
                throw new ArgumentOutOfRangeException("StockOperationTypeCode");
        }

        public static void Validate(MaintenanceAssetOperationLinkModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");
            RequireGuid(model.GMaintenanceRepairOrderItemID, "GMaintenanceRepairOrderItemID");
            RequireGuid(model.GChattelsID, "GChattelsID");
            RequireGuid(model.GAssetOperationID, "GAssetOperationID");

            // All four IDs must be set before AssetOperationTypeCode is range-checked against
            // 1..4.
            if (model.AssetOperationTypeCode < 1 || model.AssetOperationTypeCode > 4)
                throw new ArgumentOutOfRangeException("AssetOperationTypeCode");
        }

        public static void Validate(MaintenanceStatusModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);

            // Only the value zero is rejected for StatusTypeCode here.
            if (model.StatusTypeCode == 0)
                throw new ArgumentOutOfRangeException("StatusTypeCode");

            RequireText(model.StatusTitle, "StatusTitle");

            if (model.DisplayOrder < 0)
                throw new ArgumentOutOfRangeException("DisplayOrder");
        }

        public static void Validate(MaintenanceStatusTransitionModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);

            if (model.StatusTypeCode == 0)
                throw new ArgumentOutOfRangeException("StatusTypeCode");

            // A transition to the same status throws a plain ArgumentException with no ParamName:
            // 3 to 3 throws, while 3 to 4 passes.
            if (model.FromStatusCode == model.ToStatusCode)
                throw new ArgumentException("FromStatusCode and ToStatusCode cannot be equal.");
        }

        public static void Validate(MaintenanceStatusHistoryModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");

            if (model.StatusTypeCode == 0)
                throw new ArgumentOutOfRangeException("StatusTypeCode");

            // Validate changes the model here. DateTime.MinValue, the default of an unassigned
            // DateTime, is replaced with local DateTime.Now, so the stored time is the moment of
            // validation.
            if (model.OperationDateTime == DateTime.MinValue)
                model.OperationDateTime = DateTime.Now;
        }

        public static void Validate(MaintenanceAttachmentModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            ValidateCompany(model.GCompanyID);
            RequireGuid(model.GMaintenanceRepairOrderID, "GMaintenanceRepairOrderID");

            RequireText(model.FileName, "FileName");
            RequireText(model.FilePath, "FilePath");
        }
    }
}

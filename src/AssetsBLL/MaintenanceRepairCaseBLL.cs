/*
 * Reads repair cases through MaintenanceRepairCaseDAL, with no connection or transaction
 * parameters; each method throws InvalidOperationException on a missing id before the DAL is
 * reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DORSANEX.AssetsDAL;
using DORSANEX.AssetsModel;
namespace DORSANEX.AssetsBLL
{
    [DataObject(true)]
    public class MaintenanceRepairCaseBLL
    {
        /// <summary>
        /// An empty company id throws with a fixed message; any other id goes straight to the DAL.
        /// </summary>
        public List<MaintenanceRepairCaseListModel> SelectAll(Guid companyID)
        {
            if (companyID == Guid.Empty) throw new InvalidOperationException("شرکت جاری مشخص نیست.");
            return MaintenanceRepairCaseDAL.SelectAll(companyID);
        }

        /// <summary>
        /// The company check runs first with its own message. Then an empty order id or an empty
        /// item id, either one, throws with a second shared message.
        /// </summary>
        public MaintenanceRepairCaseModel Select(Guid companyID, Guid orderID, Guid itemID)
        {
            if (companyID == Guid.Empty) throw new InvalidOperationException("شرکت جاری مشخص نیست.");
            if (orderID == Guid.Empty || itemID == Guid.Empty) throw new InvalidOperationException("پرونده تعمیر معتبر نیست.");
            return MaintenanceRepairCaseDAL.Select(companyID, orderID, itemID);
        }
    }
}

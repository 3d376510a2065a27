/*
 * Data access for the item rows of an asset receipt, all tied to it through GReceiptAssetsID. Rows
 * are added one at a time and read or removed as a whole receipt's set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class ReceiptAssetsItemDAL
    {
        /// <summary>
        /// The model's key is replaced with a new Guid before the insert, and the model keeps it
        /// after the call.
        /// </summary>
        public static Guid Insert(ReceiptAssetsItemModel ReceiptAssetsItem, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            ReceiptAssetsItem.GReceiptAssetsItemID = Guid.NewGuid();
            SqlHelper.Insert("ReceiptAssetsItem", ReceiptAssetsItem, sqlcon, sqlTran, DatabaseName);
            return ReceiptAssetsItem.GReceiptAssetsItemID;
        }

        /// <summary>
        /// The LEFT JOIN keeps items whose GChattelsKindID matches no ChattelsKind row;
        /// ChattelsKindName is then null. Rows are sorted by KalaName.
        /// </summary>
        public static List<ReceiptAssetsItemModel> SelectByGReceiptAssetsID(Guid GReceiptAssetsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            return SqlHelper.Query<ReceiptAssetsItemModel>("SELECT i.*, k.ChattelsKindName FROM ReceiptAssetsItem i LEFT JOIN ChattelsKind k ON k.GChattelsKindID = i.GChattelsKindID " +
                "WHERE i.GReceiptAssetsID = @GReceiptAssetsID ORDER BY i.KalaName", new { GReceiptAssetsID }, sqlcon, sqlTran, DatabaseName);
        }

        /// <summary>
        /// Removes every item of the receipt in one statement.
        /// </summary>
        public static void DeleteByGReceiptAssetsID(Guid GReceiptAssetsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            SqlHelper.Execute("DELETE FROM ReceiptAssetsItem WHERE GReceiptAssetsID = @GReceiptAssetsID", new { GReceiptAssetsID }, sqlcon, sqlTran, DatabaseName);
        }
    }
}

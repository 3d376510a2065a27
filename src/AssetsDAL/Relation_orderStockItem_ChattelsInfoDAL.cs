/*
 * Data access for a link table that pairs one GOrderStockItemsID with one GChattelsID under a key
 * of its own. Unlike the other DALs here it writes its SQL with explicit column lists instead of
 * passing a model to SqlHelper.Insert or Update, so each method takes the ids as plain Guid
 * arguments. No transaction is opened here; a caller that wants several calls to succeed or fail
 * together passes one connection and transaction to all of them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public static class Relation_orderStockItem_ChattelsInfoDAL
    {
        /// <summary>
        /// The key is generated here, not taken from the caller, and is returned so the caller can
        /// keep it for Select, Update or Delete.
        /// </summary>
        public static Guid Insert(Guid GOrderStockItemsID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            Guid GRelation_orderStockItem_ChattelsInfoID = Guid.NewGuid();
            SqlHelper.Execute("INSERT INTO Relation_orderStockItem_ChattelsInfo (GRelation_orderStockItem_ChattelsInfoID, GOrderStockItemsID, GChattelsID) VALUES (@GRelation_orderStockItem_ChattelsInfoID, @GOrderStockItemsID, @GChattelsID)",
                new { GRelation_orderStockItem_ChattelsInfoID, GOrderStockItemsID, GChattelsID }, sqlcon, sqlTran);
            return GRelation_orderStockItem_ChattelsInfoID;
        }

        public static Relation_orderStockItem_ChattelsInfoModel Select(Guid GRelation_orderStockItem_ChattelsInfoID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Looks the link up by its own key only, not by either side's id.
            return SqlHelper.First<Relation_orderStockItem_ChattelsInfoModel>("SELECT * FROM Relation_orderStockItem_ChattelsInfo WHERE GRelation_orderStockItem_ChattelsInfoID = @GRelation_orderStockItem_ChattelsInfoID", new { GRelation_orderStockItem_ChattelsInfoID }, sqlcon, sqlTran);
        }

        public static List<Relation_orderStockItem_ChattelsInfoModel> SelectAll(SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Reads the whole table with no filter and no ORDER BY, so row order is whatever the
            // server returns.
            return SqlHelper.Query<Relation_orderStockItem_ChattelsInfoModel>("SELECT * FROM Relation_orderStockItem_ChattelsInfo", null, sqlcon, sqlTran);
        }

        public static void Update(Guid GRelation_orderStockItem_ChattelsInfoID, Guid GOrderStockItemsID, Guid GChattelsID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Both sides of the link are rewritten, so a caller changing one side must pass the
            // other side's current value again.
            SqlHelper.Execute("UPDATE Relation_orderStockItem_ChattelsInfo SET GOrderStockItemsID = @GOrderStockItemsID, GChattelsID = @GChattelsID WHERE GRelation_orderStockItem_ChattelsInfoID = @GRelation_orderStockItem_ChattelsInfoID",
                new { GRelation_orderStockItem_ChattelsInfoID, GOrderStockItemsID, GChattelsID }, sqlcon, sqlTran);
        }

        public static void Delete(Guid GRelation_orderStockItem_ChattelsInfoID, SqlConnection sqlcon = null, SqlTransaction sqlTran = null)
        {
            // Removes only the link row; the order-stock item and the asset it joined are left
            // alone.
            SqlHelper.Execute("DELETE FROM Relation_orderStockItem_ChattelsInfo WHERE GRelation_orderStockItem_ChattelsInfoID = @GRelation_orderStockItem_ChattelsInfoID", new { GRelation_orderStockItem_ChattelsInfoID }, sqlcon, sqlTran);
        }
    }
}

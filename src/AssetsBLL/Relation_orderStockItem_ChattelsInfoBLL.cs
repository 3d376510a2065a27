/*
 * Links an order stock item id to a chattels id through Relation_orderStockItem_ChattelsInfoDAL.
 * Insert, Update and Delete each run their single DAL call inside their own TransactionScope and
 * commit only when the call returns. Select and SelectAll read without a scope. Delete first
 * consults CanDelete, which returns true for every input, so every delete proceeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// Marks the class as a data object for design-time data-source tools.
    /// </summary>
    [DataObject(true)]
    public class Relation_orderStockItem_ChattelsInfoBLL
    {
        #region Public Methods
        /// <summary>
        /// Add new Relation_orderStockItem_ChattelsInfo data
        /// </summary>
        /// <param name="relation_orderstockitem_chattelsinfoModel">Relation_orderStockItem_ChattelsInfo model</param>
        /// <returns>Id of the new Relation_orderStockItem_ChattelsInfo data</returns>
        public Guid Insert(Relation_orderStockItem_ChattelsInfoModel relation_orderstockitem_chattelsinfoModel)
        {
            // retVal is Guid.Empty only if the DAL returns it, because any exception is rethrown
            // rather than absorbed.
            Guid retVal = System.Guid.Empty;
            try
            {
                // Complete marks the scope to commit. If the DAL call throws before Complete,
                // disposing the scope at the end of the using block rolls the ambient transaction
                // back.
                using (TransactionScope scope1 = new TransactionScope())
                {
                    retVal = Relation_orderStockItem_ChattelsInfoDAL.Insert(
                        relation_orderstockitem_chattelsinfoModel.GOrderStockItemsID,
                        relation_orderstockitem_chattelsinfoModel.GChattelsID);

                    scope1.Complete();
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Get a Relation_orderStockItem_ChattelsInfo data by Id
        /// </summary>
        /// <param name="relation_orderstockitem_chattelsinfoModel">Relation_orderStockItem_ChattelsInfo model</param>
        /// <returns>Relation_orderStockItem_ChattelsInfo model</returns>
        public Relation_orderStockItem_ChattelsInfoModel Select(Relation_orderStockItem_ChattelsInfoModel relation_orderstockitem_chattelsinfoModel)
        {
            // Looks up by GRelation_orderStockItem_ChattelsInfoID alone; the other fields of the
            // passed model are ignored. A null model gives null.
            if (relation_orderstockitem_chattelsinfoModel != null)
                return Relation_orderStockItem_ChattelsInfoDAL.Select(relation_orderstockitem_chattelsinfoModel.GRelation_orderStockItem_ChattelsInfoID);

            else
                return null;
        }

        /// <summary>
        /// Get All Relation_orderStockItem_ChattelsInfo list
        /// </summary>
        /// <returns>List of Relation_orderStockItem_ChattelsInfo models</returns>
        public List<Relation_orderStockItem_ChattelsInfoModel> SelectAll()
        {
            return Relation_orderStockItem_ChattelsInfoDAL.SelectAll();
        }

        /// <summary>
        /// Update a Relation_orderStockItem_ChattelsInfo data
        /// </summary>
        /// <param name="relation_orderstockitem_chattelsinfoModel">Relation_orderStockItem_ChattelsInfo model</param>
        public void Update(Relation_orderStockItem_ChattelsInfoModel relation_orderstockitem_chattelsinfoModel)
        {
            try
            {
                using (TransactionScope scope2 = new TransactionScope())
                {
                    // The row is found by its relation id, and its GOrderStockItemsID and
                    // GChattelsID are both overwritten with the model's values.
                    Relation_orderStockItem_ChattelsInfoDAL.Update(
                        relation_orderstockitem_chattelsinfoModel.GRelation_orderStockItem_ChattelsInfoID,
                        relation_orderstockitem_chattelsinfoModel.GOrderStockItemsID,
                        relation_orderstockitem_chattelsinfoModel.GChattelsID);

                    scope2.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Check that can delete Relation_orderStockItem_ChattelsInfo or not
        /// </summary>
        /// <param name="relation_orderstockitem_chattelsinfoModel">Relation_orderStockItem_ChattelsInfo model</param>
        /// <returns>True => can delete /// False => Can not delete</returns>
        private bool CanDelete(Relation_orderStockItem_ChattelsInfoModel relation_orderstockitem_chattelsinfoModel)
        {
            // Returns true for every model, including null.
            return true;
        }

        /// <summary>
        /// Delete Relation_orderStockItem_ChattelsInfo data
        /// </summary>
        /// <param name="relation_orderstockitem_chattelsinfoModel">Relation_orderStockItem_ChattelsInfo model</param>
        public void Delete(Relation_orderStockItem_ChattelsInfoModel relation_orderstockitem_chattelsinfoModel)
        {
            // Delete has no null check, unlike Select, so the model must not be null when it
            // reaches the DAL call below. If CanDelete returned false, the method would return
            // silently without signalling the caller.
            if (!CanDelete(relation_orderstockitem_chattelsinfoModel)) return;
            try
            {
                using (TransactionScope scope3 = new TransactionScope())
                {
                    // Deletes by relation id only; the linked order stock item and chattels record
                    // are not touched here.
                    Relation_orderStockItem_ChattelsInfoDAL.Delete(
                        relation_orderstockitem_chattelsinfoModel.GRelation_orderStockItem_ChattelsInfoID);

                    scope3.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}

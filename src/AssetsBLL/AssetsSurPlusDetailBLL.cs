/*
 * Handles AssetsSurPlusDetail rows, which link a chattel (GChattelsID) to an AssetsSurPlus header.
 * Every write runs in its own TransactionScope and commits only when the DAL call returns, and
 * exceptions are rethrown unchanged. Delete checks CanDelete first, but CanDelete returns true for
 * every input, so the check never stops a delete.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using System.Transactions;

namespace DORSANEX.AssetsBLL
{
    [System.ComponentModel.DataObject]
    public class AssetsSurPlusDetailBLL
    {
        public AssetsSurPlusDetailBLL()
        {
        }
        public Guid Insert(AssetsSurPlusDetailModel assetssurplusdetailModel)
        {
            Guid gResult = Guid.Empty;

            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // Sends the parent key and chattel id. The returned Guid replaces Guid.Empty
                    // only if the DAL call succeeds.
                    gResult = AssetsSurPlusDetailDAL.Insert(assetssurplusdetailModel.GAssetsSurPlusID, assetssurplusdetailModel.GChattelsID);
                    t.Complete();
                }

            }
            catch
            {
                throw;
            }
            return gResult;

        }
        public AssetsSurPlusDetailModel Select(AssetsSurPlusDetailModel assetssurplusdetailModel)
        {
            // Returns null for a null argument; otherwise it looks the row up by
            // GAssetsSurPlusDetailID.
            if (assetssurplusdetailModel != null)
                return AssetsSurPlusDetailDAL.Select(assetssurplusdetailModel.GAssetsSurPlusDetailID);
            else
                return null;
        }
        public List<AssetsSurPlusDetailModel> SelectAll()
        {
            return AssetsSurPlusDetailDAL.SelectAll();

        }
        public void Update(AssetsSurPlusDetailModel assetssurplusdetailModel)
        {
            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // Key, parent key and chattel id are written together inside one scope.
                    AssetsSurPlusDetailDAL.Update(assetssurplusdetailModel.GAssetsSurPlusDetailID, assetssurplusdetailModel.GAssetsSurPlusID, assetssurplusdetailModel.GChattelsID);
                    t.Complete();

                }

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns true for every argument without reading it, so Delete always goes on to the DAL.
        /// </summary>
        private bool CanDelete(AssetsSurPlusDetailModel assetssurplusdetailModel)
        {

            return true;

        }
        public void Delete(AssetsSurPlusDetailModel assetssurplusdetailModel)
        {
            // Because CanDelete is always true, this early return never fires, and a false result
            // would skip the delete silently.
            if (!CanDelete(assetssurplusdetailModel))
                return;


            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // Only GAssetsSurPlusDetailID is sent, and the scope commits only if the call
                    // returns without an exception.
                    AssetsSurPlusDetailDAL.Delete(assetssurplusdetailModel.GAssetsSurPlusDetailID);
                    t.Complete();
                }

            }
            catch
            {
                throw;
            }

        }
    }
}

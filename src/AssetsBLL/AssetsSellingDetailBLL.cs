/*
 * Runs each AssetsSellingDetail write inside its own TransactionScope, while reads go straight to
 * AssetsSellingDetailDAL. Insert, Update and Delete call Complete only after the DAL call returns.
 * An exception therefore leaves the scope uncompleted, and the catch rethrows it unchanged. Select
 * returns null for a null argument without calling the DAL.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;
using System.ComponentModel;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    [System.ComponentModel.DataObject]
    public class AssetsSellingDetailBLL
    {
        public AssetsSellingDetailBLL()
        {
        }
        public Guid Insert(AssetsSellingDetailModel assetssellingdetailModel)
        {
            Guid gResult = Guid.Empty;
            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // GChattelsID is read through a cast of the model to ChattelsInfoModel. The
                    // Guid is returned only if the DAL call succeeds; if it throws, the rethrow
                    // means the initial Guid.Empty is never returned.
                    gResult = AssetsSellingDetailDAL.Insert(assetssellingdetailModel.GAssetsSellingID, ((ChattelsInfoModel)assetssellingdetailModel).GChattelsID);
                    t.Complete();
                }
            }
            catch
            {
                // A bare throw keeps the original stack trace. The using block has already
                // disposed the scope without Complete, so the ambient transaction is rolled back.
                throw;
            }
            return gResult;
        }
        public AssetsSellingDetailModel Select(AssetsSellingDetailModel assetssellingdetailModel)
        {
            // Returns null for a null argument without calling the DAL, so callers must expect
            // null both here and when the DAL finds nothing.
            if (assetssellingdetailModel != null)
                return AssetsSellingDetailDAL.Select(assetssellingdetailModel.GAssetsSellingDetailID);
            else
                return null;
        }
        public List<AssetsSellingDetailModel> SelectAll()
        {
            return AssetsSellingDetailDAL.SelectAll();

        }
        public void Update(AssetsSellingDetailModel assetssellingdetailModel)
        {
            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // The key, parent key and chattel id are sent together. The chattel id again
                    // comes through the ChattelsInfoModel cast.
                    AssetsSellingDetailDAL.Update(assetssellingdetailModel.GAssetsSellingDetailID, assetssellingdetailModel.GAssetsSellingID, ((ChattelsInfoModel)assetssellingdetailModel).GChattelsID);


                    t.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        public void Delete(AssetsSellingDetailModel assetssellingdetailModel)
        {
            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // Only GAssetsSellingDetailID is sent. The scope commits only if the DAL call
                    // returns without an exception.
                    AssetsSellingDetailDAL.Delete(assetssellingdetailModel.GAssetsSellingDetailID);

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

/*
 * Gives AssetsSurPlus headers the same transactional pattern as the selling detail class. Insert,
 * Update and Delete each open a TransactionScope, call AssetsSurPlusDAL, and call Complete only
 * when the call returns. Any exception disposes the scope uncompleted and is rethrown as is.
 * SelectAll passes straight through, and Select returns null for a null argument.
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
    public class AssetsSurPlusBLL
    {
        public AssetsSurPlusBLL()
        {
        }
        public Guid Insert(AssetsSurPlusModel assetssurplusModel)
        {
            Guid gResult = Guid.Empty;
            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // Sends the same six fields as the other header classes. The key comes from
                    // the DAL and is returned only after the scope has been completed and
                    // disposed.
                    gResult = AssetsSurPlusDAL.Insert(assetssurplusModel.AssetsSurPlusNo, assetssurplusModel.AssetsSurPlusLetterNo, assetssurplusModel.DateRegister, assetssurplusModel.DateLetter, assetssurplusModel.GcbID, assetssurplusModel.GstID);
                    t.Complete();
                }

            }
            catch
            {
                throw;
            }
            return gResult;
        }
        public AssetsSurPlusModel Select(AssetsSurPlusModel assetssurplusModel)
        {
            // A null argument returns null without a database call; otherwise only
            // GAssetsSurPlusID is used.
            if (assetssurplusModel != null)
                return AssetsSurPlusDAL.Select(assetssurplusModel.GAssetsSurPlusID);
            else
                return null;
        }
        public List<AssetsSurPlusModel> SelectAll()
        {
            return AssetsSurPlusDAL.SelectAll();

        }
        public void Update(AssetsSurPlusModel assetssurplusModel)
        {
            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // The key and the six header fields are written in a single scope, so a
                    // failing DAL call leaves nothing committed.
                    AssetsSurPlusDAL.Update(assetssurplusModel.GAssetsSurPlusID, assetssurplusModel.AssetsSurPlusNo, assetssurplusModel.AssetsSurPlusLetterNo, assetssurplusModel.DateRegister, assetssurplusModel.DateLetter, assetssurplusModel.GcbID, assetssurplusModel.GstID);
                    t.Complete();

                }

            }
            catch
            {
                throw;
            }
        }
        public void Delete(AssetsSurPlusModel assetssurplusModel)
        {
            try
            {
                using (TransactionScope t = new TransactionScope())
                {
                    // Only GAssetsSurPlusID is sent, and this class does not remove any detail
                    // rows itself.
                    AssetsSurPlusDAL.Delete(assetssurplusModel.GAssetsSurPlusID);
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

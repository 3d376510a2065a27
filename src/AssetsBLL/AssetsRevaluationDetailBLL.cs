/*
 * Wraps revaluation line items, each tying a chattel (GChattelsID) and a BuyPrice to a revaluation
 * header (GAssetsRevaluationID) through AssetsRevaluationDetailDAL. Insert, Update and Delete wrap
 * one DAL call in their own TransactionScope and pass null for connection and transaction. Select
 * and SelectAll run without a scope.
 */
using System;
using System.Transactions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class AssetsRevaluationDetailBLL
    {
        #region Constructor

        public AssetsRevaluationDetailBLL()
        {
        }

        #endregion

    
        #region Public Methods

        public Guid Insert(AssetsRevaluationDetailModel assetsrevaluationdetailModel)
        {
            // This is only the starting value: an exception from the DAL propagates past the
            // return, so callers get either the DAL's ID or an exception.
            Guid NewGuid = Guid.Empty;
            try
            {
                using (TransactionScope TS = new TransactionScope())
                {
                    NewGuid = AssetsRevaluationDetailDAL.Insert(assetsrevaluationdetailModel.GAssetsRevaluationID,assetsrevaluationdetailModel.GChattelsID,assetsrevaluationdetailModel.BuyPrice,null,null);

                    // Marks the scope complete so disposing it commits; an exception thrown
                    // earlier skips this, and the insert rolls back.
                    TS.Complete();
                }
            }
            catch
            {
                throw;
            }

            return NewGuid;
        }

        public AssetsRevaluationDetailModel Select(AssetsRevaluationDetailModel assetsrevaluationdetailModel)
        {
            // Null input returns null instead of throwing.
            if(assetsrevaluationdetailModel != null)
                return AssetsRevaluationDetailDAL.Select(assetsrevaluationdetailModel.GAssetsRevaluationDetailID,null,null);
            return null;
        }

        public List<AssetsRevaluationDetailModel> SelectAll()
        {
            return AssetsRevaluationDetailDAL.SelectAll(null,null);
        }

        public void Update(AssetsRevaluationDetailModel assetsrevaluationdetailModel)
        {
            try
            {
                using (TransactionScope TS = new TransactionScope())
                {
                    // Rewrites the parent ID, chattel and BuyPrice of the item identified by
                    // GAssetsRevaluationDetailID.
                    AssetsRevaluationDetailDAL.Update(assetsrevaluationdetailModel.GAssetsRevaluationDetailID, assetsrevaluationdetailModel.GAssetsRevaluationID, assetsrevaluationdetailModel.GChattelsID, assetsrevaluationdetailModel.BuyPrice,null,null);

                    TS.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Always true, so the guard in Delete never returns early.
        /// </summary>
        private bool CanDelete(AssetsRevaluationDetailModel assetsrevaluationdetailModel)
        {
            return true;
        }

        public void Delete(AssetsRevaluationDetailModel assetsrevaluationdetailModel)
        {
            if (!CanDelete(assetsrevaluationdetailModel))
                return;

            try
            {
                using (TransactionScope TS = new TransactionScope())
                {
                    // Deletes by detail ID only; if the DAL throws, Complete is skipped, the scope
                    // rolls back and the exception reaches the caller.
                    AssetsRevaluationDetailDAL.Delete(assetsrevaluationdetailModel.GAssetsRevaluationDetailID,null,null);
                    TS.Complete();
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

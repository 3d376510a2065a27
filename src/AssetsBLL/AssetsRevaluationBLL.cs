/*
 * Wraps asset revaluation headers, forwarding the number, letter number, dates, GcbID and GstID to
 * AssetsRevaluationDAL. Insert, Update and Delete each run their single DAL call inside a
 * TransactionScope created here and pass null for connection and transaction. Select and SelectAll
 * open no scope.
 */
using System;
using System.Transactions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class AssetsRevaluationBLL
    {
        #region Constructor

        public AssetsRevaluationBLL()
        {
        }

        #endregion

    
        #region Public Methods

        public Guid Insert(AssetsRevaluationModel assetsrevaluationModel)
        {
            // Guid.Empty is only the starting value: if the DAL throws, the exception propagates
            // and nothing is returned, so a normal return carries the DAL's ID.
            Guid NewGuid = Guid.Empty;
            try
            {
                using (TransactionScope TS = new TransactionScope())
                {
                    NewGuid = AssetsRevaluationDAL.Insert(assetsrevaluationModel.AssetsRevaluationNo,assetsrevaluationModel.AssetsRevaluationLetterNo,assetsrevaluationModel.DateRegister,assetsrevaluationModel.DateLetter,assetsrevaluationModel.GcbID,assetsrevaluationModel.GstID,null,null);

                    // Marks the scope complete so disposing it commits; without this call the
                    // scope rolls back even when the insert succeeded.
                    TS.Complete();
                }
            }
            catch
            {
                throw;
            }

            return NewGuid;
        }

        public AssetsRevaluationModel Select(AssetsRevaluationModel assetsrevaluationModel)
        {
            // A null model yields null rather than an exception.
            if(assetsrevaluationModel != null)
                return AssetsRevaluationDAL.Select(assetsrevaluationModel.GAssetsRevaluationID,null,null);
            return null;
        }

        public List<AssetsRevaluationModel> SelectAll()
        {
            return AssetsRevaluationDAL.SelectAll(null,null);
        }

        public void Update(AssetsRevaluationModel assetsrevaluationModel)
        {
            try
            {
                using (TransactionScope TS = new TransactionScope())
                {
                    // All six stored fields are overwritten from the model for the row keyed by
                    // GAssetsRevaluationID.
                    AssetsRevaluationDAL.Update(assetsrevaluationModel.GAssetsRevaluationID, assetsrevaluationModel.AssetsRevaluationNo, assetsrevaluationModel.AssetsRevaluationLetterNo, assetsrevaluationModel.DateRegister, assetsrevaluationModel.DateLetter, assetsrevaluationModel.GcbID, assetsrevaluationModel.GstID,null,null);

                    TS.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        public void Delete(AssetsRevaluationModel assetsrevaluationModel)
        {

            try
            {
                using (TransactionScope TS = new TransactionScope())
                {
                    // Only GAssetsRevaluationID is read from the model; a failure skips Complete,
                    // so the scope rolls back and the catch rethrows unchanged.
                    AssetsRevaluationDAL.Delete(assetsrevaluationModel.GAssetsRevaluationID,null,null);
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

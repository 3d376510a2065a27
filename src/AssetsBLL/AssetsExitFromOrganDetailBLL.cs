/*
 * Wraps the individual items of an asset exit. Insert forwards the item's exit ID, chattel ID and
 * exit price to AssetsExitFromOrganDetailDAL with a null connection and transaction. Delete
 * removes one item by its detail ID inside its own TransactionScope.
 */
using System;
using System.Transactions;
using System.ComponentModel;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using System.Data.SqlClient;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class AssetsExitFromOrganDetailBLL
    {
        #region Constructor

        public AssetsExitFromOrganDetailBLL()
        {
        }

        #endregion

    
        #region Public Methods

        public Guid Insert(AssetsExitFromOrganDetailModel assetsexitfromorgandetailModel)
        {
                return AssetsExitFromOrganDetailDAL.Insert(assetsexitfromorgandetailModel.GAssetsExitFromOrganID, assetsexitfromorgandetailModel.GChattelsID, assetsexitfromorgandetailModel.AssetsExitPrice,null,null);
          }

        /// <summary>
        /// Always returns true, so Delete never stops at this guard.
        /// </summary>
        private bool CanDelete(AssetsExitFromOrganDetailModel assetsexitfromorgandetailModel)
        {
            return true;
        }

        public void Delete(AssetsExitFromOrganDetailModel assetsexitfromorgandetailModel)
        {
            if (!CanDelete(assetsexitfromorgandetailModel))
                return;

            try
            {
                // Complete is reached only if the DAL call returns; an exception skips it,
                // disposing the scope rolls the work back, and throw; rethrows with the original
                // stack trace.
                using (TransactionScope TS = new TransactionScope())
                {
                    AssetsExitFromOrganDetailDAL.Delete(assetsexitfromorgandetailModel.GAssetsExitFromOrganDetailID , null, null);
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

/*
 * Manages records that pair a GKalaID with a GAssetsDivisionID through AssetsDivisionToKalaDAL.
 * Insert, Update and Delete run their DAL call inside a System.Transactions TransactionScope,
 * while reads call the DAL directly. All calls pass null for connection and transaction.
 * SelectByAssetsDivisionIDTop is visible only inside the assembly and turns a scalar DAL result
 * into a yes/no answer for one division.
 */
namespace DORSANEX.AssetsBLL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using DORSANEX.AssetsDAL;
    using DORSANEX.AssetsModel;
    using System.ComponentModel;
    using System.Transactions;

    [DataObject]
    public class AssetsDivisionToKalaBLL
    {
        public AssetsDivisionToKalaBLL()
        {
        }

        public Guid Insert(AssetsDivisionToKalaModel assetsdivisiontokalaModel)
        {
            Guid retValue = Guid.Empty;
            try
            {
                // Complete marks the scope to commit when it is disposed. If the DAL call throws,
                // Complete is skipped and disposing the scope rolls the work back.
                using (TransactionScope ts = new TransactionScope())
                {
                    retValue = AssetsDivisionToKalaDAL.Insert(assetsdivisiontokalaModel.GKalaID, assetsdivisiontokalaModel.GAssetsDivisionID, null, null);
                    ts.Complete();

                }
            }
            catch
            {
                // The catch only rethrows, so the exception reaches the caller unchanged after the
                // scope is disposed.
                throw;
            }

            return retValue;
        }

        public AssetsDivisionToKalaModel Select(AssetsDivisionToKalaModel assetsdivisiontokalaModel)
        {
            if (assetsdivisiontokalaModel != null)
                return AssetsDivisionToKalaDAL.Select(assetsdivisiontokalaModel.GAssetsDivisionToKalaID, null, null);
            return null;
        }

        public List<AssetsDivisionToKalaModel> SelectAll()
        {
            return AssetsDivisionToKalaDAL.SelectAll(null, null);
        }

        public void Update(AssetsDivisionToKalaModel assetsdivisiontokalaModel)
        {

            try
            {
                using (TransactionScope ts = new TransactionScope())
                {
                    AssetsDivisionToKalaDAL.Update(assetsdivisiontokalaModel.GAssetsDivisionToKalaID, assetsdivisiontokalaModel.GKalaID, assetsdivisiontokalaModel.GAssetsDivisionID, null, null);
                    ts.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        public void Delete(AssetsDivisionToKalaModel assetsdivisiontokalaModel)
        {

            try
            {
                using (TransactionScope ts = new TransactionScope())
                {
                    AssetsDivisionToKalaDAL.Delete(assetsdivisiontokalaModel.GAssetsDivisionToKalaID, null, null);
                    ts.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true only when the DAL returns a value whose text parses to 1. For example, a
        /// result of 1 gives true, while 0 or null gives false. Non-numeric text makes int.Parse
        /// throw FormatException.
        /// </summary>
        internal bool SelectByAssetsDivisionIDTop(AssetsDivisionModel assetsdivisionModel)
        {
            object top = AssetsDivisionToKalaDAL.SelectByAssetsDivisionIDTop(assetsdivisionModel.GAssetsDivisionID, null, null);
            if (top != null && int.Parse(top.ToString()) == 1)
                return true;
            return false;
        }
    }
}

/*
 * Adds and removes AssetsTransferDetail rows through AssetsTransferDetailDAL. Insert sends the
 * transfer key, GChattelsID and PlaqueNo and returns the DAL's Guid. Delete sends only
 * GAssetsTransferDetailID.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    [System.ComponentModel.DataObject]
    public class AssetsTransferDetailBLL
    {
        public AssetsTransferDetailBLL()
        {
        }
        public Guid Insert(AssetsTransferDetailModel assetstransferdetailModel)
        {
            return AssetsTransferDetailDAL.Insert(assetstransferdetailModel.GAssetsTransferID, assetstransferdetailModel.GChattelsID,assetstransferdetailModel.PlaqueNo);

        }
  
        public void Delete(AssetsTransferDetailModel assetstransferdetailModel)
        {
            AssetsTransferDetailDAL.Delete(assetstransferdetailModel.GAssetsTransferDetailID);
        }
    }
}

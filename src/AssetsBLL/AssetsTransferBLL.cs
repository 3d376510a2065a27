/*
 * Passes AssetsTransfer records between callers and AssetsTransferDAL with no checks or
 * transactions. Insert and Update send eleven fields, and Update also sends the key. Select and
 * Delete use only GAssetsTransferID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    [System.ComponentModel.DataObject]
    public class AssetsTransferBLL
    {
        public AssetsTransferBLL()
        {
        }
        public Guid Insert(AssetsTransferModel ASF)
        {
            // The arguments must stay in this order to match AssetsTransferDAL.Insert: GcbID,
            // GTocbID, GstID, GTostID, TransferStatusCode, then the fifth and sixth sub-detail
            // IDs.
            return AssetsTransferDAL.Insert(ASF.AssetsTransferNo, ASF.AssetsTransferLetterNo, ASF.Date, ASF.DateLetter, ASF.GcbID, ASF.GTocbID, ASF.GstID, ASF.GTostID, ASF.TransferStatusCode, ASF.GSubDetailID5, ASF.GSubDetailID6);


        }
        public AssetsTransferModel Select(AssetsTransferModel ASF)
        {
            return AssetsTransferDAL.Select(ASF.GAssetsTransferID);

        }
        public List<AssetsTransferModel> SelectAll()
        {
            return AssetsTransferDAL.SelectAll();

        }
        public void Update(AssetsTransferModel ASF)
        {
            // Writes the same eleven fields in the same order as Insert, with GAssetsTransferID
            // first.
            AssetsTransferDAL.Update(ASF.GAssetsTransferID, ASF.AssetsTransferNo, ASF.AssetsTransferLetterNo, ASF.Date, ASF.DateLetter, ASF.GcbID, ASF.GTocbID, ASF.GstID, ASF.GTostID, ASF.TransferStatusCode, ASF.GSubDetailID5, ASF.GSubDetailID6);

        }

        public void Delete(AssetsTransferModel ASF)
        {
            AssetsTransferDAL.Delete(ASF.GAssetsTransferID);

        }

    }
}

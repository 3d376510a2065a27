/*
 * Passes asset basic-repair records to AssetsBasicRepairDAL. Insert and Update unpack the model
 * into separate field arguments, while Select and Delete use GAssetsBasicRepairID as the key.
 * Every DAL call gets null for connection and transaction, so no method here begins or coordinates
 * a transaction itself.
 */
namespace DORSANEX.AssetsBLL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using DORSANEX.AssetsDAL;
    using DORSANEX.AssetsModel;
    using System.ComponentModel;

    [DataObject]
    public class AssetsBasicRepairBLL
    {
        public AssetsBasicRepairBLL()
        {
        }

        public Guid Insert(AssetsBasicRepairModel assetsbasicrepairModel)
        {
            // No ID is sent here; the new record's Guid comes back from the DAL and is returned
            // unchanged.
            return AssetsBasicRepairDAL.Insert(assetsbasicrepairModel.AssetsBasicRepairNo, assetsbasicrepairModel.AssetsBasicRepairLetterNo, assetsbasicrepairModel.DateRegister, assetsbasicrepairModel.DateLetter, assetsbasicrepairModel.GcbID, assetsbasicrepairModel.GstID, assetsbasicrepairModel.GChattelsID, assetsbasicrepairModel.Description, assetsbasicrepairModel.Cost, null, null);
        }

        public AssetsBasicRepairModel Select(AssetsBasicRepairModel assetsbasicrepairModel)
        {
            if (assetsbasicrepairModel != null)
                return AssetsBasicRepairDAL.Select(assetsbasicrepairModel.GAssetsBasicRepairID, null, null);
            // A null model gives null rather than an exception.
            return null;
        }

        public List<AssetsBasicRepairModel> SelectAll()
        {
            return AssetsBasicRepairDAL.SelectAll(null, null);
        }

        public void Update(AssetsBasicRepairModel assetsbasicrepairModel)
        {
            // The arguments must follow the DAL signature: the ID first, then the same fields as
            // Insert in the same order.
            AssetsBasicRepairDAL.Update(assetsbasicrepairModel.GAssetsBasicRepairID, assetsbasicrepairModel.AssetsBasicRepairNo, assetsbasicrepairModel.AssetsBasicRepairLetterNo, assetsbasicrepairModel.DateRegister, assetsbasicrepairModel.DateLetter, assetsbasicrepairModel.GcbID, assetsbasicrepairModel.GstID, assetsbasicrepairModel.GChattelsID, assetsbasicrepairModel.Description, assetsbasicrepairModel.Cost, null, null);
        }

        public void Delete(AssetsBasicRepairModel assetsbasicrepairModel)
        {
            AssetsBasicRepairDAL.Delete(assetsbasicrepairModel.GAssetsBasicRepairID, null, null);
        }

    }
}

/*
 * Forwards asset division records to AssetsDivisionDAL. Insert and Update pass whole models, while
 * Select and Delete pass GAssetsDivisionID. Every call gives null for connection and transaction.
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
    public class AssetsDivisionBLL
    {
        public AssetsDivisionBLL()
        {
        }

        public Guid Insert(AssetsDivisionModel assetsdivisionModel)
        {
            return AssetsDivisionDAL.Insert(assetsdivisionModel,null,null);
        }

        public AssetsDivisionModel Select(AssetsDivisionModel assetsdivisionModel)
        {
            
                // The ID is read straight from the argument, so a null model raises
                // NullReferenceException here instead of returning null.
                return AssetsDivisionDAL.Select(assetsdivisionModel.GAssetsDivisionID, null, null);
        }

        public List<AssetsDivisionModel> SelectAll()
        {
            return AssetsDivisionDAL.SelectAll(null, null);
        }

        public void Update(AssetsDivisionModel assetsdivisionModel)
        {
            AssetsDivisionDAL.Update(assetsdivisionModel, null, null);
        }

        public void Delete(AssetsDivisionModel assetsdivisionModel)
        {
            AssetsDivisionDAL.Delete(assetsdivisionModel.GAssetsDivisionID, null, null);
        }

    }
}

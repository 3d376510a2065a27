/*
 * Passes AssetsSelling records between callers and AssetsSellingDAL without added rules. Insert
 * and Update send the same six fields, and Update also sends the key. Select and Delete use only
 * GAssetsSellingID. No method opens a transaction or checks for null.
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
    public class AssetsSellingBLL
    {
        public AssetsSellingBLL()
        {
        }
        public Guid Insert(AssetsSellingModel assetssellingModel)
        {
            return AssetsSellingDAL.Insert(assetssellingModel.AssetsSellingNo, assetssellingModel.AssetsSellingLetterNo, assetssellingModel.DateRegister, assetssellingModel.DateLetter, assetssellingModel.GcbID, assetssellingModel.GstID);


        }
        /// <summary>
        /// Only GAssetsSellingID is read. A null argument throws NullReferenceException, because,
        /// unlike the detail classes, there is no null guard here.
        /// </summary>
        public AssetsSellingModel Select(AssetsSellingModel assetssellingModel)
        {
            return AssetsSellingDAL.Select(assetssellingModel.GAssetsSellingID);

        }
        public List<AssetsSellingModel> SelectAll()
        {
            return AssetsSellingDAL.SelectAll();

        }
        public void Update(AssetsSellingModel assetssellingModel)
        {
            AssetsSellingDAL.Update(assetssellingModel.GAssetsSellingID, assetssellingModel.AssetsSellingNo, assetssellingModel.AssetsSellingLetterNo, assetssellingModel.DateRegister, assetssellingModel.DateLetter, assetssellingModel.GcbID, assetssellingModel.GstID);

        }

        public void Delete(AssetsSellingModel assetssellingModel)
        {
            AssetsSellingDAL.Delete(assetssellingModel.GAssetsSellingID);

        }

    }
}

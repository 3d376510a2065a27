/*
 * A thin layer over DemolTypeDAL. It fetches one DemolTypeModel by the DemolTypeCode taken from a
 * model, or fetches all of them. A null model returns null without calling the data layer.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;

using System.Transactions;
using DORSANEX.CommonLibrary;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class DemolTypeBLL
    {
        public DemolTypeBLL()
        {
        }

        public DemolTypeModel Select(DemolTypeModel demoltypeModel)
        {
            if (demoltypeModel != null)
                return DemolTypeDAL.Select(demoltypeModel.DemolTypeCode);
            else
                return null;
        }

        public List<DemolTypeModel> SelectAll()
        {
            return DemolTypeDAL.SelectAll();
        }
    }
}

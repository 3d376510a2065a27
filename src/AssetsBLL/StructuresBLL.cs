/*
 * Gives read-only access to structures through StructuresDAL. Select looks one up by GstID and
 * SelectAll returns the full list.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
     [DataObject(true)]
     public class StructuresBLL
    {

        //************SELECT_ONE*******************************************
        public StructuresModel Select(StructuresModel structuresModel)
        {
            // A null model returns null instead of querying; otherwise only GstID is used.
            if (structuresModel != null)
                return StructuresDAL.Select(structuresModel.GstID);
            else
                return null;
        }
        //*****************SELECT_ALL**************************************
        public List<StructuresModel> SelectAll()
        {
            return StructuresDAL.SelectAll();
        }

    }
}

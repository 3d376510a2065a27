/*
 * Read-only wrapper that returns every asset operation type from AssetsOperationTypeDAL, passing a
 * null connection and transaction.
 */
using System.Collections.Generic;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using System.ComponentModel;
using System.Data.SqlClient;

namespace DORSANEX.AssetsBLL
{
    [DataObject]
    public class AssetsOperationTypeBLL
    {

        public List<AssetsOperationTypeModel> SelectAll()
        {
            return AssetsOperationTypeDAL.SelectAll(null,null);
        }
    }
}

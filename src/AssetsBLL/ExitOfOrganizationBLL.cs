/*
 * Forwards ExitOfOrganizationModel operations to ExitOfOrganizationDAL. Inserts, updates and
 * deletes each run in their own TransactionScope that is completed only when the data call returns
 * without error. Any exception leaves the scope uncompleted, so disposal rolls it back, and the
 * exception is rethrown as is. Select returns null for a null model instead of querying.
 */
using System;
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
    public class ExitOfOrganizationBLL
    {
        public ExitOfOrganizationBLL()
        {
        }

        /// <summary>
        /// Only ExitOfOrganizationName is written; the new ID is whatever
        /// ExitOfOrganizationDAL.Insert returns.
        /// </summary>
        public Guid Insert(ExitOfOrganizationModel exitoforganizationModel)
        {
            Guid GExitOfOrganizationID = Guid.Empty;
            try
            {
                // Complete must come after the DAL call, because a scope disposed without Complete
                // does not commit.
                using (TransactionScope transaction = new TransactionScope())
                {
                    GExitOfOrganizationID = ExitOfOrganizationDAL.Insert(exitoforganizationModel.ExitOfOrganizationName);

                    transaction.Complete();
                }
            }
            catch
            {
                throw;
            }
            return GExitOfOrganizationID;
        }

        public ExitOfOrganizationModel Select(ExitOfOrganizationModel exitoforganizationModel)
        {
            if (exitoforganizationModel != null)
                return ExitOfOrganizationDAL.Select(exitoforganizationModel.GExitOfOrganizationID);
            else
                return null;
        }

        public List<ExitOfOrganizationModel> SelectAll()
        {
            return ExitOfOrganizationDAL.SelectAll();
        }

        public void Update(ExitOfOrganizationModel exitoforganizationModel)
        {
            try
            {
                using (TransactionScope transaction = new TransactionScope())
                {
                    // The row to change is found by GExitOfOrganizationID, and only the name is
                    // written.
                    ExitOfOrganizationDAL.Update(exitoforganizationModel.GExitOfOrganizationID, exitoforganizationModel.ExitOfOrganizationName);
                     
                    transaction.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true for every model, so Delete never returns early.
        /// </summary>
        bool CanDelete(ExitOfOrganizationModel exitoforganizationModel)
        {
            return true;
        }

        /// <summary>
        /// Deletes only by GExitOfOrganizationID; the other fields of the model are not read.
        /// </summary>
        public void Delete(ExitOfOrganizationModel exitoforganizationModel)
        {
            if (!this.CanDelete(exitoforganizationModel))
                return;

            try
            {
                using (TransactionScope transaction = new TransactionScope())
                {
                    ExitOfOrganizationDAL.Delete(exitoforganizationModel.GExitOfOrganizationID);
                     
                    transaction.Complete();
                }
            }
            catch
            {
                throw;
            }
        }
    }
}

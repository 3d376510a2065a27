/*
 * Forwards DocumentModel operations to DocumentDAL. Insert, Update and Delete each run inside
 * their own TransactionScope, which is completed only after the data call returns, so an exception
 * leaves it uncommitted and is rethrown unchanged. Select returns null for a null model.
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
    public class DocumentBLL
    {
        public DocumentBLL()
        {
        }

        /// <summary>
        /// Only DocumentName is sent; the returned ID comes from DocumentDAL.Insert.
        /// </summary>
        public Guid Insert(DocumentModel documentModel)
        {
            Guid GDocumentID = Guid.Empty;
            try
            {
                // If the DAL call throws, Complete is never reached, and disposing the scope rolls
                // the work back.
                using (TransactionScope transaction = new TransactionScope())
                {
                    GDocumentID = DocumentDAL.Insert(documentModel.DocumentName);

                    transaction.Complete();
                }
            }
            catch
            {
                throw;
            }
            return GDocumentID;
        }

        public DocumentModel Select(DocumentModel documentModel)
        {
            if (documentModel != null)
                return DocumentDAL.Select(documentModel.GDocumentID);
            else
                return null;
        }

        public List<DocumentModel> SelectAll()
        {
            return DocumentDAL.SelectAll();
        }

        public void Update(DocumentModel documentModel)
        {
            try
            {
                using (TransactionScope transaction = new TransactionScope())
                {
                    DocumentDAL.Update(documentModel.GDocumentID, documentModel.DocumentName);
                     
                    transaction.Complete();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true for every model, so Delete always goes on to the data call.
        /// </summary>
        bool CanDelete(DocumentModel documentModel)
        {
            return true;
        }

        public void Delete(DocumentModel documentModel)
        {
            if (!this.CanDelete(documentModel))
                return;

            try
            {
                using (TransactionScope transaction = new TransactionScope())
                {
                    DocumentDAL.Delete(documentModel.GDocumentID);
                     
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

/*
 * Wraps AssetCodingSanadDAL for callers such as data-bound pages, passing each model or its
 * AssetCodingSanadId through. Insert, Update and Delete open a connection and begin a
 * SqlTransaction on it, then hand both to the DAL call. On success they commit and close; on any
 * exception they roll back, close and rethrow. Reads pass null for connection and transaction
 * instead. The class keeps no state, so each call stands alone.
 */
namespace DORSANEX.AssetsBLL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using DORSANEX.AssetsDAL;
    using DORSANEX.AssetsModel;
    using System.ComponentModel;
    using System.Data;
    /// <summary>
    /// DataObject marks the class for design-time data source tools, which list its public methods.
    /// </summary>
    [DataObject]
    public class AssetCodingSanadBLL
    {
        public AssetCodingSanadBLL()
        {
        }

        public Guid Insert(AssetCodingSanadModel AssetCodingSanad)
        {
            // This starts as Guid.Empty, but it is always either replaced by the DAL result or
            // skipped when the exception escapes, so callers never receive it.
            Guid retValue = new Guid();

            SqlConnection conn = DorsanexConnectionManager.GetConnection("");
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                retValue = AssetCodingSanadDAL.Insert(AssetCodingSanad, conn, trans);
                trans.Commit();
                // The transaction is already committed at this point, so null is passed in its
                // place when the connection is closed.
                trans = null;
                DorsanexConnectionManager.CloseConnection(conn, trans);
            }
            catch
            {
                trans.Rollback();
                trans = null;
                DorsanexConnectionManager.CloseConnection(conn, trans);
                // A bare throw, after the rollback and close, keeps the original exception and its
                // stack trace.
                throw;
            }

            return retValue;
        }

        public AssetCodingSanadModel Select(AssetCodingSanadModel AssetCodingSanad)
        {
            if (AssetCodingSanad != null)
                return AssetCodingSanadDAL.Select(AssetCodingSanad.AssetCodingSanadId, null, null);
            // A null model yields null without touching the database.
            return null;
        }

        public List<AssetCodingSanadModel> SelectAll()
        {
            return AssetCodingSanadDAL.SelectAll(null, null);
        }

        public DataSet SelectAllByDataSet()
        {
            return AssetCodingSanadDAL.SelectAllByDataSet(null, null);
        }

        public void Update(AssetCodingSanadModel AssetCodingSanad)
        {
            SqlConnection conn = DorsanexConnectionManager.GetConnection("");
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                AssetCodingSanadDAL.Update(AssetCodingSanad, conn, trans);
                trans.Commit();
                trans = null;
                DorsanexConnectionManager.CloseConnection(conn, trans);
            }
            catch
            {
                trans.Rollback();
                trans = null;
                DorsanexConnectionManager.CloseConnection(conn, trans);
                throw;
            }
        }

        // Validate
        bool CanDelete(AssetCodingSanadModel AssetCodingSanad)
        {
            return true;
        }

        public void Delete(AssetCodingSanadModel AssetCodingSanad)
        {
            // When CanDelete refuses, Delete returns silently, without opening a connection or
            // raising an error.
            if (!CanDelete(AssetCodingSanad))
                return;
            SqlConnection conn = DorsanexConnectionManager.GetConnection("");
            SqlTransaction trans = conn.BeginTransaction();
            try
            {
                AssetCodingSanadDAL.Delete(AssetCodingSanad.AssetCodingSanadId, conn, trans);
                trans.Commit();
                trans = null;
                DorsanexConnectionManager.CloseConnection(conn, trans);
            }
            catch
            {
                trans.Rollback();
                trans = null;
                DorsanexConnectionManager.CloseConnection(conn, trans);
                throw;
            }
        }

    }
}

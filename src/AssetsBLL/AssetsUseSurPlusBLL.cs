/*
 * Manages surplus-asset use registrations: one header row plus detail rows, each detail naming a
 * GChattelsID that gets bound to the header's GcbID and GBranchId. Insert, Update and Delete each
 * open a connection from DorsanexConnectionManager, begin one SqlTransaction, and pass both to
 * every DAL call. As a result, header rows, detail rows and ChattelsInfoDAL status changes commit
 * together or roll back together. All three go through DeleteAndInsertDetail, which releases the
 * assets named by the stored details and deletes those details. For any Kind other than 2 (Delete
 * passes 2), it then writes LstAssetsUseSurPlusDetail back and binds each listed asset. Update
 * therefore replaces the whole detail set rather than comparing old and new rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Transactions;
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// DataObject exposes the class to design-time data-source tools, which create it through the
    /// public parameterless constructor.
    /// </summary>
    [DataObject]
    /// <summary>
    /// 剩余资产使用登记业务逻辑
    /// </summary>
    public class AssetsUseSurPlusBLL
    {
        #region 构造方法 //AssetsUseSurPlusBLL()
        /// <summary>
        /// 构造方法
        /// </summary>
        public AssetsUseSurPlusBLL() { }
        #endregion

        #region 添加记录 //Guid Insert(AssetsUseSurPlusModel AssetsUseSurPlus)
        /// <summary>
        /// 添加记录
        /// 构造SQL插入语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="AssetsUseSurPlus">剩余资产使用登记数据实体对象</param>
        /// <returns>剩余资产使用登记记录ID</returns>
        public Guid Insert(AssetsUseSurPlusModel AssetsUseSurPlus)
        {
            // new Guid() equals Guid.Empty. The real value comes from the DAL insert below.
            Guid GAssetsUseSurPlusID = new Guid();

            var sqlcon = DorsanexConnectionManager.GetConnection();
            // A single transaction spans the header insert and all detail work, and every DAL call
            // below receives this connection and this transaction.
            var sqlTran = sqlcon.BeginTransaction();
            try
            {
                GAssetsUseSurPlusID = AssetsUseSurPlusDAL.Insert(AssetsUseSurPlus, sqlcon, sqlTran);
                // The generated key must be copied onto the model before DeleteAndInsertDetail
                // runs, because that method reads GAssetsUseSurPlusID both to find old details and
                // to stamp new ones. Without this step the details would be written under the
                // empty ID.
                AssetsUseSurPlus.GAssetsUseSurPlusID = GAssetsUseSurPlusID;

                // Kind 1 takes the full path. For a brand-new header the lookup finds whatever
                // details exist under the new ID, and then the model's list is inserted.
                DeleteAndInsertDetail(AssetsUseSurPlus, 1, sqlcon, sqlTran);

                // Commit runs only after every detail row and asset status change has succeeded.
                // The reference is then set to null, so CloseConnection receives null for the
                // transaction.
                sqlTran.Commit();
                sqlTran = null;
                DorsanexConnectionManager.CloseConnection(sqlcon, sqlTran);
            }
            catch
            {
                // Undoes the header insert and any detail or status changes already made, closes
                // the connection, then rethrows the original exception.
                sqlTran.Rollback();
                sqlTran = null;
                DorsanexConnectionManager.CloseConnection(sqlcon, sqlTran);
                throw;
            }



            return GAssetsUseSurPlusID;
        }

        /// <summary>
        /// 删除并插入使用登记详细
        /// </summary>
        /// <param name="AssetsUseSurPlus"></param>
        private void DeleteAndInsertDetail(AssetsUseSurPlusModel AssetsUseSurPlus, int Kind, System.Data.SqlClient.SqlConnection sqlcon,
    System.Data.SqlClient.SqlTransaction sqlTran)
        {
            //根据ID查询出详细表，以便于得到关联资产ID
            List<AssetsUseSurPlusDetailModel> listAssetsUseSurPlusDetail = new List<AssetsUseSurPlusDetailModel>();
            // Kind chooses the path. Every call runs the release-and-delete step; Kind 2 stops
            // there, and any other value goes on to re-insert the model's details. Existing
            // details are loaded first because their GChattelsID values are needed to release
            // those assets before the rows are removed.
            listAssetsUseSurPlusDetail = AssetsUseSurPlusDetailDAL.SelectAllByAssetsUseSurPlusID(AssetsUseSurPlus.GAssetsUseSurPlusID, sqlcon, sqlTran);

            //修改对应资产的对应绑定单位信息为空，状态为未绑定
            foreach (AssetsUseSurPlusDetailModel oldDetailModel in listAssetsUseSurPlusDetail)
                ChattelsInfoDAL.ChangeStatusCode(oldDetailModel.GChattelsID, 1, new Guid(), new Guid(), sqlcon, sqlTran);
            //删除详细表
            AssetsUseSurPlusDetailDAL.DeleteByAssetsUseSurPlusID(AssetsUseSurPlus.GAssetsUseSurPlusID, sqlcon, sqlTran);

            //如果是添加状态为添加详细，如果是修改状态也是添加详细，如果是删除状态为删除使用登记表，和删除详细表
            if (Kind == 2)
                return;

            //保存使用登记详细表，并更新关联的资产对应绑定单位信息为传进来的单位信息，状态为绑定
            foreach (AssetsUseSurPlusDetailModel detailModel in AssetsUseSurPlus.LstAssetsUseSurPlusDetail)
            {
                // Stamps each detail with the header ID, replacing any ID the caller supplied.
                // After Insert, this is the newly generated key.
                detailModel.GAssetsUseSurPlusID = AssetsUseSurPlus.GAssetsUseSurPlusID;
                AssetsUseSurPlusDetailDAL.Insert(detailModel, sqlcon, sqlTran);
                // Binds the asset with status code 0 and the header's GcbID and GBranchId, the
                // opposite of the release call above, which used status 1 and two empty Guids. An
                // asset listed both before and after an Update is released and then bound again
                // within the same transaction.
                ChattelsInfoDAL.ChangeStatusCode(detailModel.GChattelsID, 0, AssetsUseSurPlus.GcbID, AssetsUseSurPlus.GBranchId, sqlcon, sqlTran);

            }
        }
        #endregion

        #region 读取记录 //AssetsUseSurPlusModel Select(AssetsUseSurPlusModel AssetsUseSurPlus)
        /// <summary>
        /// 读取记录
        /// 数据库查询得到数据表
        /// 将数据表封装成剩余资产使用登记数据实体对象返回给上层
        /// </summary>
        /// <param name="AssetsUseSurPlus">剩余资产使用登记数据实体对象</param>
        /// <returns>剩余资产使用登记表公共列表，以剩余资产使用登记数据实体对象形式</returns>
        public AssetsUseSurPlusModel Select(AssetsUseSurPlusModel AssetsUseSurPlus)
        {
            // No null check: a null model throws NullReferenceException. Only GAssetsUseSurPlusID
            // is read.
            return AssetsUseSurPlusDAL.Select(AssetsUseSurPlus.GAssetsUseSurPlusID);
        }
        #endregion

        #region 读取公共列表 //List<AssetsUseSurPlusModel> SelectAll()
        /// <summary>
        /// 读取公共列表 
        /// 数据库查询得到数据表
        /// 将数据表封装成剩余资产使用登记公共列表返回给上层
        /// </summary>
        /// <returns>剩余资产使用登记记录表公共列表，以剩余资产使用登记数据集合形式</returns>
        public List<AssetsUseSurPlusModel> SelectAll()
        {
            // Called without the shared connection and transaction that the write methods use.
            return AssetsUseSurPlusDAL.SelectAll();
        }
        #endregion
        #region 更新记录 //void Update(AssetsUseSurPlusModel AssetsUseSurPlus)
        /// <summary>
        /// 更新记录
        /// 构造SQL更新语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="AssetsUseSurPlus">剩余资产使用登记数据实体对象</param>
        public void Update(AssetsUseSurPlusModel AssetsUseSurPlus)
        {
            var sqlcon = DorsanexConnectionManager.GetConnection();
            // The header update and the detail replacement share this transaction, so a failure
            // while re-inserting details also undoes the header change.
            var sqlTran = sqlcon.BeginTransaction();
            try
            {
                //修改使用登记表
                AssetsUseSurPlusDAL.Update(AssetsUseSurPlus, sqlcon, sqlTran);
                //删除使用登记详细表的所有数据
                //先更新关联资产的状态和绑定单位
                DeleteAndInsertDetail(AssetsUseSurPlus, 1, sqlcon, sqlTran);

                sqlTran.Commit();
                sqlTran = null;
                DorsanexConnectionManager.CloseConnection(sqlcon, sqlTran);
            }
            catch
            {
                // Rolling back restores the previous detail rows and asset bindings along with the
                // header.
                sqlTran.Rollback();
                sqlTran = null;
                DorsanexConnectionManager.CloseConnection(sqlcon, sqlTran);
                throw;
            }
        }
        #endregion
        #region 删除记录 //void Delete(AssetsUseSurPlusModel AssetsUseSurPlus)
        /// <summary>
        /// 删除记录
        /// 构造SQL删除语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="AssetsUseSurPlus">剩余资产使用登记数据实体对象</param>
        public void Delete(AssetsUseSurPlusModel AssetsUseSurPlus)
        {
            var sqlcon = DorsanexConnectionManager.GetConnection();
            // Kind 2 releases the assets and removes the details without re-inserting any.
            // LstAssetsUseSurPlusDetail on the argument is never read here; only
            // GAssetsUseSurPlusID matters.
            var sqlTran = sqlcon.BeginTransaction();
            try
            {
                //删除详细表，需要先更新相关资产的绑定状态
                DeleteAndInsertDetail(AssetsUseSurPlus, 2, sqlcon, sqlTran);
                //删除使用登记表
                AssetsUseSurPlusDAL.Delete(AssetsUseSurPlus.GAssetsUseSurPlusID, sqlcon, sqlTran);
                // The header is deleted after the details, in the same transaction, so either both
                // disappear or neither does.
                sqlTran.Commit();
                sqlTran = null;
                DorsanexConnectionManager.CloseConnection(sqlcon, sqlTran);
            }
            catch
            {
                // Restores the details, the asset bindings and the header, then closes the
                // connection and rethrows.
                sqlTran.Rollback();
                sqlTran = null;
                DorsanexConnectionManager.CloseConnection(sqlcon, sqlTran);
                throw;
            }
        }
        #endregion
    }
}

/*
 * Business layer for ChangePayModel records. Insert and Update spread the model's eleven data
 * fields into positional ChangePayDAL arguments, while Select reads by GChangePayID and Delete
 * removes by it. Writes run inside a TransactionScope that is completed only after the DAL call
 * returns, and exceptions are rethrown unchanged. The class holds no state and, unlike most
 * sibling classes, offers no SelectAll.
 */
using System;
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
    /// 实物异动 业务逻辑
    /// </summary>
    public class ChangePayBLL
    {
        #region 构造方法 //ChangePayBLL()
        /// <summary>
        /// 构造方法
        /// </summary>
        public ChangePayBLL() { }
        #endregion

        #region 添加记录 //Guid Insert(ChangePayModel changepayModel) 
        /// <summary>
        /// 添加记录
        /// 构造SQL插入语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="changepayModel">实物异动数据实体对象</param>
        /// <returns>实物异动记录ID</returns>
        public Guid Insert(ChangePayModel changepayModel)
        {

            // Stays Guid.Empty only if the DAL itself returns that value; a thrown exception skips
            // the return entirely.
            Guid GChangePayID = Guid.Empty;

            try
            {

                // If the DAL throws, Complete is skipped, and disposing the scope rolls back any
                // enlisted work.
                using (TransactionScope myScoeTran = new TransactionScope())
                {
                    // The argument order must match ChangePayDAL.Insert's positional parameters.
                    // Swapping two fields of the same type would still compile but would store the
                    // values under the wrong parameter. The model's GChangePayID is not read.
                    GChangePayID = ChangePayDAL.Insert(changepayModel.ChangePayName,
                           changepayModel.GChattelsID,
                           changepayModel.ChangePayTypeCode,
                           changepayModel.ChangePayDate,
                           changepayModel.ChangePayPrice,
                           changepayModel.FixDemolYear,
                           changepayModel.FixDemolPrice,
                           changepayModel.OkNo,
                           changepayModel.OkDate,
                           changepayModel.GOkPers,
                           changepayModel.Description
                          );
                    myScoeTran.Complete();
                }
            }
            catch
            {
                throw;
            }
            return GChangePayID;
        }
        #endregion

        #region 读取记录 //ChangePayModel Select(ChangePayModel changepayModel)
        /// <summary>
        /// 读取记录
        /// 数据库查询得到数据表
        /// 将数据表封装成实物异动数据实体对象返回给上层
        /// </summary>
        /// <param name="changepayModel">实物异动数据实体对象</param>
        /// <returns>实物异动表公共列表，以实物异动数据实体对象形式</returns>
        public ChangePayModel Select(ChangePayModel changepayModel)
        {
            // A null model returns null without a query. Otherwise only GChangePayID is used.
            if (changepayModel != null)
                return ChangePayDAL.Select(changepayModel.GChangePayID);
            else
                return null;
        }
        #endregion

        #region 更新记录 //void Update(ChangePayModel changepayModel) 
        /// <summary>
        /// 更新记录
        /// 构造SQL更新语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="changepayModel">实物异动数据实体对象</param>
        public void Update(ChangePayModel changepayModel)
        {
            try
            {
                using (TransactionScope myScoeTran = new TransactionScope())
                {
                    // Uses the same field order as Insert with the key in front, so both argument
                    // lists must stay aligned when a field is added to the model.
                    ChangePayDAL.Update(changepayModel.GChangePayID,
                           changepayModel.ChangePayName,
                           changepayModel.GChattelsID,
                           changepayModel.ChangePayTypeCode,
                           changepayModel.ChangePayDate,
                           changepayModel.ChangePayPrice,
                           changepayModel.FixDemolYear,
                           changepayModel.FixDemolPrice,
                           changepayModel.OkNo,
                           changepayModel.OkDate,
                           changepayModel.GOkPers,
                           changepayModel.Description
                          );

                    // Complete only marks the scope for commit; the commit happens when the using
                    // block disposes the scope.
                    myScoeTran.Complete();
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 删除记录 //void Delete(ChangePayModel changepayModel)
        /// <summary>
        /// 删除记录
        /// 构造SQL删除语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="changepayModel">实物异动数据实体对象</param>

        /// 【重要】是否允许删除
        private bool CanDelete(ChangePayModel changepayModel)
        {
            // Returns true for any model, so Delete always continues to the DAL call.
            return true;
        }

        /// 删除记录
        public void Delete(ChangePayModel changepayModel)
        {
            //【重要】是否允许删除
            if (!CanDelete(changepayModel))
                return;

            try
            {

                using (TransactionScope myScoeTran = new TransactionScope())
                {
                    // Only GChangePayID is read from the model.
                    ChangePayDAL.Delete(changepayModel.GChangePayID);
                    myScoeTran.Complete();
                }
            }
            catch
            {
                throw;
            }

        }
        #endregion
    }
}

/*
 * Passes ChattelsKindModel records to ChattelsKindDAL for create, read, update and delete. Insert
 * and Update hand over the whole model, while Select and Delete use only GChattelsKindID. There is
 * no TransactionScope and no CanDelete gate, so each call is a single DAL operation whose errors
 * reach the caller directly.
 */
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Transactions;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// DataObject exposes the class to design-time data-source tools, which create it through the
    /// public parameterless constructor.
    /// </summary>
    [DataObject]
    /// <summary>
    /// 船舶固定资产种类信息 业务逻辑
    /// </summary>
    public class ChattelsKindBLL
    {
        #region 构造方法 //ChattelsKindBLL()
        /// <summary>
        /// 构造方法
        /// </summary>
        public ChattelsKindBLL() { }
        #endregion

        #region 添加记录 //Guid Insert(ChattelsKindModel ChattelsKind)
        /// <summary>
        /// 添加记录
        /// 构造SQL插入语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="ChattelsKind">船舶固定资产种类信息数据实体对象</param>
        /// <returns>船舶固定资产种类信息记录ID</returns>
        public Guid Insert(ChattelsKindModel ChattelsKind)
        {
            // Returns whatever key the DAL produces; no ID handling happens at this layer.
            return ChattelsKindDAL.Insert(ChattelsKind);
            
        }
        #endregion

        #region 读取记录 //ChattelsKindModel Select(ChattelsKindModel ChattelsKind)
        /// <summary>
        /// 读取记录
        /// 数据库查询得到数据表
        /// 将数据表封装成船舶固定资产种类信息数据实体对象返回给上层
        /// </summary>
        /// <param name="ChattelsKind">船舶固定资产种类信息数据实体对象</param>
        /// <returns>船舶固定资产种类信息表公共列表，以船舶固定资产种类信息数据实体对象形式</returns>
        public ChattelsKindModel Select(ChattelsKindModel ChattelsKind)
        {
            // A null model returns null without querying; otherwise only GChattelsKindID is used.
            if (ChattelsKind != null)
                return ChattelsKindDAL.Select(ChattelsKind.GChattelsKindID);
            else
                return null;
        }
        #endregion

        #region 读取公共列表 //List<ChattelsKindModel> SelectAll()
        /// <summary>
        /// 读取公共列表 
        /// 数据库查询得到数据表
        /// 将数据表封装成船舶固定资产种类信息公共列表返回给上层
        /// </summary>
        /// <returns>船舶固定资产种类信息记录表公共列表，以船舶固定资产种类信息数据集合形式</returns>
        public List<ChattelsKindModel> SelectAll()
        {
            // Forwards the DAL list without filtering.
            return ChattelsKindDAL.SelectAll();
        }
        #endregion

        #region 更新记录 //void Update(ChattelsKindModel ChattelsKindModel)
        /// <summary>
        /// 更新记录
        /// 构造SQL更新语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="ChattelsKindModel">船舶固定资产种类信息数据实体对象</param>
        public void Update(ChattelsKindModel ChattelsKindModel)
        {
                    // Passes the whole model, so the key and the data fields both come from
                    // ChattelsKindModel.
                    ChattelsKindDAL.Update(ChattelsKindModel);
        }
        #endregion

        #region 删除记录 //void Delete(ChattelsKindModel ChattelsKindModel)
        /// <summary>
        /// 删除记录
        /// 构造SQL删除语句
        /// 执行数据库操作
        /// </summary>
        /// <param name="ChattelsKindModel">船舶固定资产种类信息数据实体对象</param>

        public void Delete(ChattelsKindModel ChattelsKindModel)
        {
            // Unlike Select, this has no null guard: a null model throws NullReferenceException
            // before any database call.
            ChattelsKindDAL.Delete(ChattelsKindModel.GChattelsKindID);
        }
        #endregion
    }
}

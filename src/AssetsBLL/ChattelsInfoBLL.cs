/*
 * Business layer for asset info records that passes whole ChattelsInfoModel objects, or single
 * fields, straight to ChattelsInfoDAL with no transaction scope, null check or CanDelete step of
 * its own. Beyond CRUD it offers three single-field operations keyed by GChattelsID:
 * ChangeStatusCode, ReturnPriceToBase with an amount, and UpdatePlak. Any transaction or
 * validation therefore rests with ChattelsInfoDAL. AssetsUseSurPlusBLL calls the same DAL directly
 * through a separate ChangeStatusCode overload that takes a connection and a transaction.
 */
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Transactions;
using DORSANEX.CommonLibrary;

namespace DORSANEX.AssetsBLL
{
    /// <summary>
    /// DataObject exposes the class to design-time data-source tools, which create it through the
    /// public parameterless constructor.
    /// </summary>
    [DataObject]
    /// <summary> 船舶固定资产信息业务逻辑</summary>
    public class ChattelsInfoBLL
    {
        #region 构造方法 ChattelsInfoBLL()
        /// <summary> 构造方法 </summary>
        public ChattelsInfoBLL() { }
        #endregion

        #region 添加记录 Guid Insert(ChattelsInfoModel chattelsInfoModel) 
        /// <summary>
        /// 添加记录 构造SQL插入语句 执行数据库操作
        /// </summary>
        /// <param name="chattelsInfoModel">船舶固定资产信息数据实体对象</param>
        /// <returns>船舶固定资产信息记录ID</returns>
        public Guid Insert(ChattelsInfoModel chattelsInfoModel)
        {
            // The whole model goes to the DAL, which produces the returned key. No
            // TransactionScope wraps this call.
            return ChattelsInfoDAL.Insert(chattelsInfoModel);
        }
        #endregion

        #region 读取记录 ChattelsInfoModel Select(ChattelsInfoModel chattelsInfoModel)
        /// <summary>
        /// 读取记录 数据库查询得到数据表 将数据表封装成船舶固定资产信息数据实体对象返回给上层
        /// </summary>
        /// <param name="chattelsInfoModel">船舶固定资产信息数据实体对象</param>
        /// <returns>船舶固定资产信息表公共列表，以船舶固定资产信息数据实体对象形式</returns>
        public ChattelsInfoModel Select(ChattelsInfoModel chattelsInfoModel)
        {
            // No null guard here: a null model throws NullReferenceException. Only GChattelsID is
            // read.
            return ChattelsInfoDAL.Select(chattelsInfoModel.GChattelsID);
        }
        #endregion

        #region 读取所有记录 List&#60;ChattelsInfoModel&#62; SelectAll() 
        /// <summary>
        /// 读取所有记录 数据库查询得到数据表
        /// 将数据表封装成船舶固定资产信息公共列表返回给上层
        /// </summary>
        /// <returns>船舶固定资产信息记录表公共列表，以船舶固定资产信息数据集合形式</returns>
        public List<ChattelsInfoModel> SelectAll()
        {
            // Returns the DAL list as is, with no filtering here.
            return ChattelsInfoDAL.SelectAll();
        }
        #endregion

        #region 修改记录 void Update(ChattelsInfoModel ChattelsInfo) 
        /// <summary>
        /// 修改记录 构造SQL更新语句 执行数据库操作
        /// </summary>
        /// <param name="ChattelsInfo">船舶固定资产信息数据实体对象</param>
        public void Update(ChattelsInfoModel ChattelsInfo)
        {
            // The whole model is handed over, so which columns get written is decided in
            // ChattelsInfoDAL.
            ChattelsInfoDAL.Update(ChattelsInfo);
        }
        #endregion

        #region 删除记录 void Delete(ChattelsInfoModel chattelsInfoModel)
        /// <summary>
        /// 删除记录 构造SQL删除语句 执行数据库操作
        /// </summary>
        /// <param name="chattelsInfoModel">船舶固定资产信息数据实体对象</param>
        public void Delete(ChattelsInfoModel chattelsInfoModel)
        {
            // Only GChattelsID is read, and a null model throws NullReferenceException before any
            // database call.
            ChattelsInfoDAL.Delete(chattelsInfoModel.GChattelsID);

        }
        #endregion

    # region 改变封存状态 void ChangeStatusCode(Guid GChattelsID,int AssetsStatusCode)
    /// <summary>
    /// 改变封存状态【封存，启用】
    /// 构造SQL语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="GChattelsID">船舶固定资产信息记录ID</param>
    /// <param name="AssetsStatusCode">资产状态代码</param>
    public void ChangeStatusCode(Guid GChattelsID, int AssetsStatusCode)
    {
        // Two-argument overload: only the status code is passed, with no unit IDs, unlike the
        // six-argument form AssetsUseSurPlusBLL calls inside its transaction.
        ChattelsInfoDAL.ChangeStatusCode(GChattelsID,AssetsStatusCode);
    }
    #endregion

    # region 改变账面余额 void ReturnPriceToBase(Guid GChattelsID,Decimal BuyPrice)
    /// <summary>
    /// 改变账面余额【增加/减少】
    /// 构造SQL语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="GChattelsID">船舶固定资产信息记录ID</param>
    /// <param name="BuyPrice">金额</param>
    public void ReturnPriceToBase(Guid GChattelsID, Decimal BuyPrice)
    {
        // The amount is forwarded unchanged, with no sign or range check at this layer.
        ChattelsInfoDAL.ReturnPriceToBase(GChattelsID,BuyPrice);
    }
    #endregion


    # region 修改车牌 void UpdatePlak(Guid GChattelsID,string plak)
    /// <summary>
    /// 修改车牌
    /// 构造SQL语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="GChattelsID">船舶固定资产信息记录ID</param>
    /// <param name="plak">车牌</param>
    public void UpdatePlak(Guid GChattelsID, string plak)
    {
        // plak is forwarded unchanged, including null or empty strings.
        ChattelsInfoDAL.UpdatePlak(GChattelsID, plak);
    }
    #endregion
}
}

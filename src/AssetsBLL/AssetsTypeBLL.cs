/*
 * Business layer for asset-type records. Each public method unpacks an AssetsTypeModel and
 * forwards its fields to the static AssetsTypeDAL methods, and the class keeps no state between
 * calls. Insert, Update and Delete each run their single DAL call inside a TransactionScope and
 * call Complete only after that call returns, so a DAL exception leaves the scope uncompleted
 * before it is rethrown. Select and SelectAll read without a transaction. Delete first asks
 * CanDelete, which returns true for every model as written.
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
  /// DataObject lets design-time data-source tools list this class, and those tools create it
  /// through the public parameterless constructor.
  /// </summary>
  [DataObject]
  /// <summary>
  /// 公司资产类型业务逻辑
  /// </summary>
  public class AssetsTypeBLL
  {
    #region 构造方法 //AssetsTypeBLL()
    /// <summary>
    /// 构造方法
    /// </summary>
    public AssetsTypeBLL() { }
    #endregion

    #region 添加记录 //Guid Insert(AssetsTypeModel assetstypeModel) 
    /// <summary>
    /// 添加记录
    /// 构造SQL插入语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="assetstypeModel">公司资产类型数据实体对象</param>
    /// <returns>公司资产类型记录ID</returns>
    public Guid Insert(AssetsTypeModel assetstypeModel)
    {     
      // Holds the DAL-generated ID. Guid.Empty is only the starting value, because any failure
      // leaves through the rethrow and never reaches the return.
      Guid GAssetsTypeID = Guid.Empty;

      try
      {

      using (TransactionScope myScoeTran = new TransactionScope())
      {
        // Only the name and the three Moin ID fields are passed. The model's GAssetsTypeID is
        // neither read nor set, so callers must use the returned ID.
        GAssetsTypeID = AssetsTypeDAL.Insert(assetstypeModel.AssetsTypeName,
        assetstypeModel.GAssetsMoinID,
        assetstypeModel.GDepreciationCostMoinID,
        assetstypeModel.GDepreciationFullMoinID
        );
        myScoeTran.Complete();
      }
      }
      catch
      {
        throw;
      }
      return GAssetsTypeID;
    }
    #endregion

    #region 读取记录 //AssetsTypeModel Select(AssetsTypeModel assetstypeModel)
    /// <summary>
    /// 读取记录
    /// 数据库查询得到数据表
    /// 将数据表封装成公司资产类型数据实体对象返回给上层
    /// </summary>
    /// <param name="assetstypeModel">公司资产类型数据实体对象</param>
    /// <returns>公司资产类型表公共列表，以公司资产类型数据实体对象形式</returns>
    public AssetsTypeModel Select(AssetsTypeModel assetstypeModel)
    {
      // A null model yields null without a database call. Otherwise the lookup uses GAssetsTypeID
      // alone, and every other field of the argument is ignored.
      if (assetstypeModel != null)
        return AssetsTypeDAL.Select(assetstypeModel.GAssetsTypeID);
      else
        return null;
    }
    #endregion

    #region 读取公共列表 //List<AssetsTypeModel> SelectAll() 
    /// <summary>
    /// 读取公共列表 
    /// 数据库查询得到数据表
    /// 将数据表封装成公司资产类型公共列表返回给上层
    /// </summary>
    /// <returns>公司资产类型记录表公共列表，以公司资产类型数据集合形式</returns>
public List<AssetsTypeModel> SelectAll()
    {
      return AssetsTypeDAL.SelectAll();
    }
    #endregion

    #region 更新记录 //void Update(AssetsTypeModel assetstypeModel) 
    /// <summary>
    /// 更新记录
    /// 构造SQL更新语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="assetstypeModel">公司资产类型数据实体对象</param>
    public void Update(AssetsTypeModel assetstypeModel)
    {
     try
      {

        using (TransactionScope myScoeTran = new TransactionScope())
        {
          // Passes the key first, then the same four fields Insert takes. Every field is sent, not
          // only the ones that changed.
          AssetsTypeDAL.Update(assetstypeModel.GAssetsTypeID,
        assetstypeModel.AssetsTypeName,
        assetstypeModel.GAssetsMoinID,
        assetstypeModel.GDepreciationCostMoinID,
        assetstypeModel.GDepreciationFullMoinID);

          myScoeTran.Complete();
        }
      } 
        catch
      {
        throw;
      }
    }
    #endregion

    #region 删除记录 //void Delete(AssetsTypeModel assetstypeModel)
    /// <summary>
    /// 删除记录
    /// 构造SQL删除语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="assetstypeModel">公司资产类型数据实体对象</param>

    /// 【重要】是否允许删除
    private bool CanDelete(AssetsTypeModel assetstypeModel)
    {
        // Returning true for any model means Delete always reaches the DAL. A false result would
        // make Delete return silently, with no exception.
        return true;
    }

    /// 删除记录
    public void Delete(AssetsTypeModel assetstypeModel)
    {
      //【重要】是否允许删除
      if (!CanDelete(assetstypeModel))
        return;

      try
      {

      using (TransactionScope myScoeTran = new TransactionScope())
      {
        // Only GAssetsTypeID is read, so a model carrying just the key is enough.
        AssetsTypeDAL.Delete(assetstypeModel.GAssetsTypeID);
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

/*
 * CRUD wrapper for ChattelsCreatTypeModel, whose only data field is CreatTypeName. Writes go to
 * ChattelsCreatTypeDAL inside a TransactionScope that is completed only after the DAL call
 * succeeds, and reads go straight through. Delete checks CanDelete first, which approves every
 * model, and exceptions are rethrown as they are.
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
  /// 公司资产获得方式业务逻辑
  /// </summary>
  public class ChattelsCreatTypeBLL
  {
    #region 构造方法 //ChattelsCreatTypeBLL()
    /// <summary>
    /// 构造方法
    /// </summary>
    public ChattelsCreatTypeBLL() { }
    #endregion

    #region 添加记录 //Guid Insert(ChattelsCreatTypeModel chattelscreattypeModel) 
    /// <summary>
    /// 添加记录
    /// 构造SQL插入语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelscreattypeModel">公司资产获得方式数据实体对象</param>
    /// <returns>公司资产获得方式记录ID</returns>
    public Guid Insert(ChattelsCreatTypeModel chattelscreattypeModel)
    {     
      // Starts as Guid.Empty and is replaced by the key ChattelsCreatTypeDAL.Insert returns.
      Guid GCreatTypeID = Guid.Empty;

      try
      {

      // The scope commits only if Complete runs before disposal, that is, only when the insert
      // returned normally.
      using (TransactionScope myScoeTran = new TransactionScope())
      {
        // Passes CreatTypeName alone. GCreatTypeID on the model is ignored, and callers must take
        // the ID from the return value.
        GCreatTypeID = ChattelsCreatTypeDAL.Insert(
        chattelscreattypeModel.CreatTypeName
        );
        myScoeTran.Complete();
      }
      }
      catch
      {
        throw;
      }
      return GCreatTypeID;
    }
    #endregion

    #region 读取记录 //ChattelsCreatTypeModel Select(ChattelsCreatTypeModel chattelscreattypeModel)
    /// <summary>
    /// 读取记录
    /// 数据库查询得到数据表
    /// 将数据表封装成公司资产获得方式数据实体对象返回给上层
    /// </summary>
    /// <param name="chattelscreattypeModel">公司资产获得方式数据实体对象</param>
    /// <returns>公司资产获得方式表公共列表，以公司资产获得方式数据实体对象形式</returns>
    public ChattelsCreatTypeModel Select(ChattelsCreatTypeModel chattelscreattypeModel)
    {
      // Guards against null by returning null. Otherwise the lookup uses only GCreatTypeID.
      if (chattelscreattypeModel != null)
        return ChattelsCreatTypeDAL.Select(chattelscreattypeModel.GCreatTypeID);
      else
        return null;
    }
    #endregion

    #region 读取公共列表 //List<ChattelsCreatTypeModel> SelectAll() 
    /// <summary>
    /// 读取公共列表 
    /// 数据库查询得到数据表
    /// 将数据表封装成公司资产获得方式公共列表返回给上层
    /// </summary>
    /// <returns>公司资产获得方式记录表公共列表，以公司资产获得方式数据集合形式</returns>
public List<ChattelsCreatTypeModel> SelectAll()
    {
      return ChattelsCreatTypeDAL.SelectAll();
    }
    #endregion

    #region 更新记录 //void Update(ChattelsCreatTypeModel chattelscreattypeModel) 
    /// <summary>
    /// 更新记录
    /// 构造SQL更新语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelscreattypeModel">公司资产获得方式数据实体对象</param>
    public void Update(ChattelsCreatTypeModel chattelscreattypeModel)
    {
     try
      {

        using (TransactionScope myScoeTran = new TransactionScope())
        {
          // Sends the key followed by the name. No other field of the model reaches the DAL.
          ChattelsCreatTypeDAL.Update(
              chattelscreattypeModel.GCreatTypeID,
        chattelscreattypeModel.CreatTypeName
        );

          myScoeTran.Complete();
        }
      } 
        catch
      {
        throw;
      }
    }
    #endregion

    #region 删除记录 //void Delete(ChattelsCreatTypeModel chattelscreattypeModel)
    /// <summary>
    /// 删除记录
    /// 构造SQL删除语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelscreattypeModel">公司资产获得方式数据实体对象</param>

    /// 【重要】是否允许删除
    private bool CanDelete(ChattelsCreatTypeModel chattelscreattypeModel)
    {
        // Returns true for any input, so the early return in Delete never happens.
        return true;
    }

    /// 删除记录
    public void Delete(ChattelsCreatTypeModel chattelscreattypeModel)
    {
      //【重要】是否允许删除
      if (!CanDelete(chattelscreattypeModel))
        return;

      try
      {

      using (TransactionScope myScoeTran = new TransactionScope())
      {
        // Only GCreatTypeID is needed; the name on the model is not read.
        ChattelsCreatTypeDAL.Delete(chattelscreattypeModel.GCreatTypeID);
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

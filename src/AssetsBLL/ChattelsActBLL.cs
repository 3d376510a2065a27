/*
 * CRUD wrapper for ChattelsActModel, whose only data field is ChattelsActName. Insert and Update
 * pass that name (Update also passes the key) to ChattelsActDAL inside a TransactionScope. Delete
 * does the same with the key once CanDelete approves, and Select and SelectAll read without a
 * transaction. Exceptions pass through unchanged via bare rethrows.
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
  /// 《船舶固定资产》 业务逻辑
  /// </summary>
  public class ChattelsActBLL
  {
    #region 构造方法 //ChattelsActBLL()
    /// <summary>
    /// 构造方法
    /// </summary>
    public ChattelsActBLL() { }
    #endregion

    #region 添加记录 //Guid Insert(ChattelsActModel chattelsactModel) 
    /// <summary>
    /// 添加记录
    /// 构造SQL插入语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelsactModel">《船舶固定资产》数据实体对象</param>
    /// <returns>《船舶固定资产》记录ID</returns>
    public Guid Insert(ChattelsActModel chattelsactModel)
    {     
      // Only an initial value. The result is whatever ChattelsActDAL.Insert returns, and a failure
      // leaves through the rethrow.
      Guid GChattelsActID = Guid.Empty;

      try
      {
      using (TransactionScope myScoeTran = new TransactionScope())
      {
        // Only the name is sent. The returned Guid is the new key, and the model's own
        // GChattelsActID is neither read nor set.
        GChattelsActID = ChattelsActDAL.Insert(
        chattelsactModel.ChattelsActName
        );
        myScoeTran.Complete();
      }
      }
      catch
      {
        throw;
      }
      return GChattelsActID;
    }
    #endregion

    #region 读取记录 //ChattelsActModel Select(ChattelsActModel chattelsactModel)
    /// <summary>
    /// 读取记录
    /// 数据库查询得到数据表
    /// 将数据表封装成《船舶固定资产》数据实体对象返回给上层
    /// </summary>
    /// <param name="chattelsactModel">《船舶固定资产》数据实体对象</param>
    /// <returns>《船舶固定资产》表公共列表，以《船舶固定资产》数据实体对象形式</returns>
    public ChattelsActModel Select(ChattelsActModel chattelsactModel)
    {
      // A null model returns null without a query; otherwise only GChattelsActID is used.
      if (chattelsactModel != null)
        return ChattelsActDAL.Select(chattelsactModel.GChattelsActID);
      else
        return null;
    }
    #endregion

    #region 读取公共列表 //List<ChattelsActModel> SelectAll() 
    /// <summary>
    /// 读取公共列表 
    /// 数据库查询得到数据表
    /// 将数据表封装成《船舶固定资产》公共列表返回给上层
    /// </summary>
    /// <returns>《船舶固定资产》记录表公共列表，以《船舶固定资产》数据集合形式</returns>
public List<ChattelsActModel> SelectAll()
    {
      return ChattelsActDAL.SelectAll();
    }
    #endregion

    #region 更新记录 //void Update(ChattelsActModel chattelsactModel) 
    /// <summary>
    /// 更新记录
    /// 构造SQL更新语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelsactModel">《船舶固定资产》数据实体对象</param>
    public void Update(ChattelsActModel chattelsactModel)
    {
     try
      {
        using (TransactionScope myScoeTran = new TransactionScope())
        {
          // Key first, then the name, which is the only data value handed over.
          ChattelsActDAL.Update(
              chattelsactModel.GChattelsActID,
        chattelsactModel.ChattelsActName
        );

          // If Update throws, this line is skipped and the scope rolls back when disposed.
          myScoeTran.Complete();
        }
      } 
        catch
      {
        throw;
      }
    }
    #endregion

    #region 删除记录 //void Delete(ChattelsActModel chattelsactModel)
    /// <summary>
    /// 删除记录
    /// 构造SQL删除语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelsactModel">《船舶固定资产》数据实体对象</param>

    /// 【重要】是否允许删除
    private bool CanDelete(ChattelsActModel chattelsactModel)
    {
        // True for any model, so Delete always reaches ChattelsActDAL.Delete.
        return true;
    }

    /// 删除记录
    public void Delete(ChattelsActModel chattelsactModel)
    {
      //【重要】是否允许删除
      if (!CanDelete(chattelsactModel))
        return;

      try
      {

      using (TransactionScope myScoeTran = new TransactionScope())
      {
        // Only GChattelsActID is read from the model.
        ChattelsActDAL.Delete(chattelsactModel.GChattelsActID);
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

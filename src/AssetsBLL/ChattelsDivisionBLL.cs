/*
 * CRUD wrapper for ChattelsDivisionModel, whose only data field is DivisionName. Insert, Update
 * and Delete each call ChattelsDivisionDAL once inside a TransactionScope and call Complete after
 * that call, while Select and SelectAll read without a transaction. Delete is gated by CanDelete,
 * which returns true for every model. Catch blocks rethrow without changes.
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
  /// 车船舶固定资产分级信息 业务逻辑
  /// </summary>
  public class ChattelsDivisionBLL
  {
    #region 构造方法 //ChattelsDivisionBLL()
    /// <summary>
    /// 构造方法
    /// </summary>
    public ChattelsDivisionBLL() { }
    #endregion

    #region 添加记录 //Guid Insert(ChattelsDivisionModel chattelsdivisionModel) 
    /// <summary>
    /// 添加记录
    /// 构造SQL插入语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelsdivisionModel">车船舶固定资产分级信息数据实体对象</param>
    /// <returns>车船舶固定资产分级信息记录ID</returns>
    public Guid Insert(ChattelsDivisionModel chattelsdivisionModel)
    {     
      // Initial value only; the DAL result replaces it, and an exception bypasses the return.
      Guid GDivisionID = Guid.Empty;

      try
      {

      using (TransactionScope myScoeTran = new TransactionScope())
      {
        // DivisionName is the sole argument. The generated key comes back as the return value, and
        // the model's GDivisionID is left untouched.
        GDivisionID = ChattelsDivisionDAL.Insert(
        chattelsdivisionModel.DivisionName
        );
        myScoeTran.Complete();
      }
      }
      catch
      {
        throw;
      }
      return GDivisionID;
    }
    #endregion

    #region 读取记录 //ChattelsDivisionModel Select(ChattelsDivisionModel chattelsdivisionModel)
    /// <summary>
    /// 读取记录
    /// 数据库查询得到数据表
    /// 将数据表封装成车船舶固定资产分级信息数据实体对象返回给上层
    /// </summary>
    /// <param name="chattelsdivisionModel">车船舶固定资产分级信息数据实体对象</param>
    /// <returns>车船舶固定资产分级信息表公共列表，以车船舶固定资产分级信息数据实体对象形式</returns>
    public ChattelsDivisionModel Select(ChattelsDivisionModel chattelsdivisionModel)
    {
      // Returns null for a null model without querying; otherwise only GDivisionID is used.
      if (chattelsdivisionModel != null)
        return ChattelsDivisionDAL.Select(chattelsdivisionModel.GDivisionID);
      else
        return null;
    }
    #endregion

    #region 读取公共列表 //List<ChattelsDivisionModel> SelectAll() 
    /// <summary>
    /// 读取公共列表 
    /// 数据库查询得到数据表
    /// 将数据表封装成车船舶固定资产分级信息公共列表返回给上层
    /// </summary>
    /// <returns>车船舶固定资产分级信息记录表公共列表，以车船舶固定资产分级信息数据集合形式</returns>
public List<ChattelsDivisionModel> SelectAll()
    {
      return ChattelsDivisionDAL.SelectAll();
    }
    #endregion

    #region 更新记录 //void Update(ChattelsDivisionModel chattelsdivisionModel) 
    /// <summary>
    /// 更新记录
    /// 构造SQL更新语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelsdivisionModel">车船舶固定资产分级信息数据实体对象</param>
    public void Update(ChattelsDivisionModel chattelsdivisionModel)
    {
     try
      {

        using (TransactionScope myScoeTran = new TransactionScope())
        {
          // The key and the new name are the only values passed on.
          ChattelsDivisionDAL.Update(
              chattelsdivisionModel.GDivisionID,
        chattelsdivisionModel.DivisionName
        );

          // Reached only when the update did not throw; otherwise disposal rolls the scope back.
          myScoeTran.Complete();
        }
      } 
        catch
      {
        throw;
      }
    }
    #endregion

    #region 删除记录 //void Delete(ChattelsDivisionModel chattelsdivisionModel)
    /// <summary>
    /// 删除记录
    /// 构造SQL删除语句
    /// 执行数据库操作
    /// </summary>
    /// <param name="chattelsdivisionModel">车船舶固定资产分级信息数据实体对象</param>

    /// 【重要】是否允许删除
    private bool CanDelete(ChattelsDivisionModel chattelsdivisionModel)
    {
        // Always true, so every Delete call continues to the DAL.
        return true;
    }

    /// 删除记录
    public void Delete(ChattelsDivisionModel chattelsdivisionModel)
    {
      //【重要】是否允许删除
      if (!CanDelete(chattelsdivisionModel))
        return;

      try
      {

      using (TransactionScope myScoeTran = new TransactionScope())
      {
        // Reads only GDivisionID from the model.
        ChattelsDivisionDAL.Delete(chattelsdivisionModel.GDivisionID);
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

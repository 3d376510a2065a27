/*
 * Business class for ChangeFactModel offering Insert, Update and Delete, each wrapped in a
 * TransactionScope and a catch that rethrows. Delete checks CanDelete first, which returns true
 * for any model, and it keeps no state between calls.
 */
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
using System;
using System.ComponentModel;
using System.Transactions;

namespace DORSANEX.AssetsBLL
{
  /// <summary>
  /// DataObject exposes the class to design-time data-source tools, which create it through the
  /// public parameterless constructor.
  /// </summary>
  [DataObject]
  /// <summary>
  /// 实物异动业务逻辑
  /// </summary>
  public class ChangeFactBLL
  {
    #region 构造方法 //ChangeFactBLL()
    /// <summary>
    /// 构造方法
    /// </summary>
    public ChangeFactBLL() { }
    #endregion

    #region 添加记录 //Guid Insert(ChangeFactModel changefactModel) 
    /// <summary>
    /// 添加记录
    /// </summary>
    /// <param name="changefactModel">实物异动数据实体对象</param>
    /// <returns>实物异动记录ID</returns>
    public Guid Insert(ChangeFactModel changefactModel)
    {     
      Guid GChangeFactID = Guid.Empty;

      try
      {

      using (TransactionScope myScoeTran = new TransactionScope())
      {
      }
      }
      catch
      {
        // A bare throw rethrows the same exception with its original stack trace, so callers see
        // the error as if no catch were present.
        throw;
      }
      return GChangeFactID;
    }
    #endregion

    #region 更新记录 //void Update(ChangeFactModel changefactModel) 
    /// <summary>
    /// 更新记录
    /// </summary>
    /// <param name="changefactModel">实物异动数据实体对象</param>
    public void Update(ChangeFactModel changefactModel)
    {
     try
      {

        using (TransactionScope myScoeTran = new TransactionScope())
        {
        }
      } 
        catch
      {
        throw;
      }
    }
    #endregion

    #region 删除记录 //void Delete(ChangeFactModel changefactModel)
    /// <summary>
    /// 删除记录
    /// </summary>
    /// <param name="changefactModel">实物异动数据实体对象</param>

    /// 【重要】是否允许删除
    private bool CanDelete(ChangeFactModel changefactModel)
    {
        // True for any input, so Delete never returns early.
        return true;
    }

    /// 删除记录
    public void Delete(ChangeFactModel changefactModel)
    {
      //【重要】是否允许删除
      if (!CanDelete(changefactModel))
        return;

      try
      {

      using (TransactionScope myScoeTran = new TransactionScope())
      {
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

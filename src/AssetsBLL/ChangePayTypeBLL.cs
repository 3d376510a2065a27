/*
 * Read-only access to the pay-type lookup. Select fetches one ChangePayTypeModel by its
 * ChangePayTypeCode and SelectAll returns the full list, and both pass straight to
 * ChangePayTypeDAL without a transaction. No insert, update or delete is offered here.
 */
using DORSANEX.AssetsModel;
using DORSANEX.AssetsDAL;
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
  /// 付款类型表（船舶固定资产业务）业务逻辑
  /// </summary>
  public class ChangePayTypeBLL
  {
    #region 构造方法 //ChangePayTypeBLL()
    /// <summary>
    /// 构造方法
    /// </summary>
    public ChangePayTypeBLL() { }
    #endregion

    #region 读取记录 //ChangePayTypeModel Select(ChangePayTypeModel changepaytypeModel)
    /// <summary>
    /// 读取记录
    /// 数据库查询得到数据表
    /// 将数据表封装成付款类型表（船舶固定资产业务）数据实体对象返回给上层
    /// </summary>
    /// <param name="changepaytypeModel">付款类型表（船舶固定资产业务）数据实体对象</param>
    /// <returns>付款类型表（船舶固定资产业务）表公共列表，以付款类型表（船舶固定资产业务）数据实体对象形式</returns>
    public ChangePayTypeModel Select(ChangePayTypeModel changepaytypeModel)
    {
      // Keyed by ChangePayTypeCode rather than a Guid. A null argument returns null without a
      // query.
      if (changepaytypeModel != null)
        return ChangePayTypeDAL.Select(changepaytypeModel.ChangePayTypeCode);
      else
        return null;
    }
    #endregion

    #region 读取公共列表 //List<ChangePayTypeModel> SelectAll() 
    /// <summary>
    /// 读取公共列表 
    /// 数据库查询得到数据表
    /// 将数据表封装成付款类型表（船舶固定资产业务）公共列表返回给上层
    /// </summary>
    /// <returns>付款类型表（船舶固定资产业务）记录表公共列表，以付款类型表（船舶固定资产业务）数据集合形式</returns>
public List<ChangePayTypeModel> SelectAll()
    {
      return ChangePayTypeDAL.SelectAll();
    }
    #endregion
  }
}

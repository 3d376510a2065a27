/*
 * Read-only lookup of transfer methods. Select finds one ChattelsTransferableModel by
 * TransferableCode and SelectAll lists them all, and both forward to ChattelsTransferableDAL
 * without a transaction.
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
  /// 移交方式表 业务逻辑
  /// </summary>
  public class ChattelsTransferableBLL
  {
    #region 构造方法 //ChattelsTransferableBLL()
    /// <summary>
    /// 构造方法
    /// </summary>
    public ChattelsTransferableBLL() { }
    #endregion

    #region 读取记录 //ChattelsTransferableModel Select(ChattelsTransferableModel chattelstransferableModel)
    /// <summary>
    /// 读取记录
    /// 数据库查询得到数据表
    /// 将数据表封装成移交方式表数据实体对象返回给上层
    /// </summary>
    /// <param name="chattelstransferableModel">移交方式表数据实体对象</param>
    /// <returns>移交方式表表公共列表，以移交方式表数据实体对象形式</returns>
    public ChattelsTransferableModel Select(ChattelsTransferableModel chattelstransferableModel)
    {
      // Keyed by TransferableCode rather than a Guid. A null argument returns null without a
      // query.
      if (chattelstransferableModel != null)
        return ChattelsTransferableDAL.Select(chattelstransferableModel.TransferableCode);
      else
        return null;
    }
    #endregion

    #region 读取公共列表 //List<ChattelsTransferableModel> SelectAll() 
    /// <summary>
    /// 读取公共列表 
    /// 数据库查询得到数据表
    /// 将数据表封装成移交方式表公共列表返回给上层
    /// </summary>
    /// <returns>移交方式表记录表公共列表，以移交方式表数据集合形式</returns>
public List<ChattelsTransferableModel> SelectAll()
    {
      // Returns the DAL list unchanged.
      return ChattelsTransferableDAL.SelectAll();
    }
    #endregion
  }
}

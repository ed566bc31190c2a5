using System.Data.Common;

namespace Ixlazo.Data
{
    /// <summary>
    ///  提供乙有 DbCommand 的特定設定方法的介面。
    /// </summary>
    /// <param name="command">資料庫命令</param>
    public delegate void CommandSetter(DbCommand command);
}

using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Ixlazo.Reflection
{
    /// <summary>
    /// コールスタックを扱うユーティリティクラスです。
    /// </summary>
    public static class CallStackUtility
    {
        /// <summary>
        /// このメソッドを呼び出したメソッドの、さらに呼び出し元のメソッドを取得します。
        /// </summary>
        /// <returns>呼び出し元の呼び出し元のメソッド。</returns>
        /// <remarks>
        /// 例えば <c>LogManager.GetLogger()</c> から呼び出した場合、<c>GetLogger()</c> を呼び出したメソッドを返します。
        /// 呼び出し位置がずれないよう、このメソッドはインライン展開されません。
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MethodBase GetCallerMethod()
        {
            // Frame 0 is this method, frame 1 the method that asks, frame 2 its caller.
            return new StackFrame(2, false).GetMethod();
        }
    }
}

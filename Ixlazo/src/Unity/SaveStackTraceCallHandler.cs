using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.Unity
{
    /// <summary>
    /// インターセプトしたメソッドで発生した例外のスタックトレースを保存する <see cref="ICallHandler"/> です。
    /// </summary>
    /// <remarks>
    /// プロキシが例外を再スローしても、元のスタックトレースが失われないようにします。
    /// </remarks>
    public class SaveStackTraceCallHandler : ICallHandler
    {
        /// <summary>
        /// ハンドラの実行順序を取得または設定します。
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 後続の処理を呼び出し、例外が発生した場合はそのスタックトレースを保存します。
        /// </summary>
        /// <param name="input">メソッド呼び出しの情報。</param>
        /// <param name="getNext">後続のハンドラを取得するデリゲート。</param>
        /// <returns>メソッドの戻り値。</returns>
        public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            IMethodReturn result = getNext()(input, getNext);
            if (result.Exception != null)
            {
                ExceptionUtility.SaveStackTrace(result.Exception);
            }
            return result;
        }
    }
}

using System;

namespace Ixlazo.ExceptionHandling
{
    /// <summary>
    /// 例外をそのまま再スローする <see cref="IExceptionHandler"/> です。
    /// </summary>
    /// <remarks>
    /// 指定した名前の例外ハンドラが登録されていない場合に、<see cref="ExceptionManager"/> が既定の例外ハンドラとして使用します。
    /// </remarks>
    public class RethrowExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// 元のスタックトレースを引き継いで、例外を再スローします。
        /// </summary>
        /// <param name="exceptionToHandle">処理する例外。</param>
        /// <param name="name">例外ハンドラの登録名。</param>
        /// <returns>このメソッドは値を返しません。</returns>
        /// <exception cref="Exception"><paramref name="exceptionToHandle"/> が常にスローされます。</exception>
        public bool HandleException(Exception exceptionToHandle, string name)
        {
            ArgumentChecker.CheckNotNull("exceptionToHandle", exceptionToHandle);
            ExceptionUtility.SaveStackTrace(exceptionToHandle);
            throw exceptionToHandle;
        }
    }
}

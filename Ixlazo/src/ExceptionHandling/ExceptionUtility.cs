using System;
using System.Reflection;

namespace Ixlazo.ExceptionHandling
{
    /// <summary>
    /// <see cref="Exception"/> のユーティリティクラスです。
    /// </summary>
    public static class ExceptionUtility
    {
        /// <summary>
        /// _remoteStackTraceStringフィールド。
        /// </summary>
        private static readonly FieldInfo _remoteStackTraceStringField = typeof(Exception).GetField("_remoteStackTraceString", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// 現在の <paramref name="exception"/> のスタックトレースを Exception クラスの内部フィールドに格納します。<br/>
        /// このメソッドを呼び出す前に、<paramref name="exception"/> の <see cref="Exception.StackTrace"/> プロパティの値は空欄である必要があります。<br/>
        /// このメソッドを呼び出した後に、<paramref name="exception"/> の <see cref="Exception.StackTrace"/> プロパティの値は、スタックトレースが引き継がれた値となります。<br/>
        /// <br/>
        /// Exception の内部フィールド _remoteStackTraceString は、別スレッドで発生した Exception をスローする際に、
        /// 元の Exception のスタックトレースを引き継ぐために使用されます。<br/>
        /// StackTrace プロパティでは、このフィールドが空欄でない場合は、このフィールドの値が返却されます。<br/>
        /// 本メソッドは、この特性を用いた特殊なスタックトレースの引き継ぎ方を提供します。<br/>
        /// </summary>
        /// <param name="exception"><see cref="Exception"/> のインスタンス。</param>
        public static void SaveStackTrace(Exception exception)
        {
            // The private field is looked up once by name; if it is absent, the cached FieldInfo
            // is null and SetValue throws NullReferenceException, which this catch does not
            // handle.
            try
            {
                // The trailing newline keeps the saved trace apart from the frames added when the
                // exception is rethrown and StackTrace is read again.
                _remoteStackTraceStringField.SetValue(exception, exception.StackTrace + Environment.NewLine);
            }
            catch (FieldAccessException)
            {
                // スタックトレースの引き継ぎに失敗した場合、
                // 何も記録せず、例外処理には影響しないものとする。
            }
        }
    }
}

using System;

namespace Ixlazo.Logging
{
    /// <summary>
    /// <see cref="System.Diagnostics.TraceSource"/> に出力する <see cref="ILogger"/> を生成するファクトリです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// ログ用コンテナに <see cref="ILoggerFactory"/> が登録されていない場合に、<see cref="LogManager"/> が既定で使用します。
    /// </para>
    /// <para>
    /// ロガーは名前 (型の場合は完全名) と同名の TraceSource に出力します。
    /// 出力レベルとリスナーは、アプリケーション構成ファイルの system.diagnostics/sources で設定します。
    /// ログ用コンテナの読み込み中にも呼び出されるため、このクラスはログを出力しません。
    /// </para>
    /// </remarks>
    public class TraceSourceLoggerFactory : ILoggerFactory
    {
        /// <summary>
        /// 名前を指定してロガーを取得します。
        /// </summary>
        /// <param name="name">ロガーの名前 (TraceSource の名前)。</param>
        /// <param name="args">使用しません。</param>
        /// <returns>ロガー。</returns>
        public ILogger GetLogger(string name, params object[] args)
        {
            ArgumentChecker.CheckNotNull("name", name);
            return new TraceSourceLogger(name);
        }

        /// <summary>
        /// 型を指定してロガーを取得します。
        /// </summary>
        /// <param name="type">ログを出力するクラスの型。完全名が TraceSource の名前になります。</param>
        /// <param name="args">使用しません。</param>
        /// <returns>ロガー。</returns>
        public ILogger GetLogger(Type type, params object[] args)
        {
            ArgumentChecker.CheckNotNull("type", type);
            return new TraceSourceLogger(type.FullName);
        }
    }
}

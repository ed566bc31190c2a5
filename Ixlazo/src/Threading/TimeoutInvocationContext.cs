namespace Ixlazo.Threading
{
    /// <summary>
    /// タイムアウト制御付きの処理呼出しのコンテキスト情報を管理するクラスです。
    /// </summary>
    /// <remarks>
    /// <code lang="cs">
    /// using (new InvocationScope())
    /// {
    ///     InvocationScope.Current.SetupContext&lt;TimeoutInvocationContext&gt;().TotalTimeout = 5000;
    ///     // インターセプトされたメソッドを呼び出す。
    /// }
    /// </code>
    /// </remarks>
    public class TimeoutInvocationContext : PerCallControllableInvocationContext
    {
        /// <summary>
        /// 呼出しルート全体での最大実行時間（ミリ秒単位）を取得または設定します。
        /// <c>null</c> の場合はコールハンドラの設定値が使用されます。
        /// </summary>
        public int? TotalTimeout { get; set; }

        /// <summary>
        /// 実際のメソッド呼出しごとの最大実行時間（ミリ秒単位）を取得または設定します。
        /// <c>null</c> の場合はコールハンドラの設定値が使用されます。
        /// </summary>
        public int? EachInvocationTimeout { get; set; }

        /// <summary>
        /// 特定の処理呼び出しに対して <see cref="TimeoutInvocationPerCallContext"/> を生成します。
        /// </summary>
        /// <param name="handler">処理制御に使用する <see cref="PerCallControllableCallHandlerBase"/> オブジェクト。</param>
        /// <returns>生成された処理呼び出しのためのコンテキスト情報。</returns>
        protected override InvocationPerCallContext InternalCreatePerCallContext(PerCallControllableCallHandlerBase handler)
        {
            return new TimeoutInvocationPerCallContext(this, handler);
        }
    }
}

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// イベント処理の開始に必要な処理を
    /// <see cref="EventProcessContext.TargetForm"/>で指定されているフォームなどが実装する
    /// <see cref="IEventProcCompStartHandler"/>に委譲する
    /// 基底クラスを提供します。
    /// </summary>
    public abstract class DelegateStartHandler : IEventProcCompStartHandler
    {
        #region メソッド

        /// <summary>
        /// イベント処理の開始に必要な処理を実行する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="context"/>が null 参照です。</para>
        /// <para><paramref name="context" />の
        /// <see cref="EventProcessContext.TargetForm"/>プロパティまたは
        /// <see cref="EventProcessContext.ProcessInfo"/>プロパティが null 参照です。</para>
        /// </exception>
        public void HandleStart(EventProcessContext context)
        {
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("context.TargetForm", context.TargetForm);
            ArgumentChecker.CheckNotNull("context.ProcessInfo", context.ProcessInfo);

            // 委譲先がない場合は何もしない
            IEventProcCompStartHandler handler = GetStartHandler(context);
            if (handler != null)
            {
                handler.HandleStart(context);
            }
        }

        #endregion

        #region ファクトリ メソッド

        /// <summary>
        /// 開始要求用のインタフェースを取得します。
        /// </summary>
        /// <param name="context">イベント処理コンテキストです。</param>
        /// <returns>
        /// 開始要求用のインタフェースです。取得対象がない場合は<c>null</c>です。
        /// </returns>
        protected abstract IEventProcCompStartHandler GetStartHandler(EventProcessContext context);

        #endregion
    }
}

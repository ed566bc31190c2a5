namespace Ixlazo.Windows.Forms.Properties
{
    /// <summary>
    /// メッセージリソースにアクセスするためのクラスです。
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class MessageResources
    {
        private static global::Ixlazo.Text.MessageResourceManager _manager =
            new global::Ixlazo.Text.MessageResourceManager(typeof(Resources));

        /// <summary>
        /// <see cref="Ixlazo.Text.MessageResourceManager"/>クラスのインスタンスを取得します。
        /// </summary>
        public static global::Ixlazo.Text.MessageResourceManager Manager
        {
            get { return _manager; }
        }

        /// <summary>
        /// メッセージID : ErrorControlsTargetFormNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : コントロール'{1}'(型 = {0})の配置先のフォームが見つかりません。
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorControlsTargetFormNotFound
        {
            get { return _manager.GetMessageResource("ErrorControlsTargetFormNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorEventsExtensionSetupFailedに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : イベント処理機能拡張のインスタンス化または設定に失敗しました。型 = {0}, 名前 = {1}, コンテナ種別 = {2}, コンテナ名 = {3}
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorEventsExtensionSetupFailed
        {
            get { return _manager.GetMessageResource("ErrorEventsExtensionSetupFailed"); }
        }

        /// <summary>
        /// メッセージID : ErrorEventsInvalidBizLogicMethodに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : フォーム{0}のイベント'{1}'(イベント処理 = '{2}')に設定されたビジネスロジック メソッドは実行できません。ビジネスロジック = {3}
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorEventsInvalidBizLogicMethod
        {
            get { return _manager.GetMessageResource("ErrorEventsInvalidBizLogicMethod"); }
        }

        /// <summary>
        /// メッセージID : ErrorEventsInvalidPropertyNotSupportedTypeに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}の{1}は{2}を実装していません。型 = {3}, イベントID = '{4}', イベント処理 = '{5}'
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorEventsInvalidPropertyNotSupportedType
        {
            get { return _manager.GetMessageResource("ErrorEventsInvalidPropertyNotSupportedType"); }
        }

        /// <summary>
        /// メッセージID : ErrorEventsPropertyNotFoundに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 型{0}にプロパティ'{1}'が見つかりません。
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorEventsPropertyNotFound
        {
            get { return _manager.GetMessageResource("ErrorEventsPropertyNotFound"); }
        }

        /// <summary>
        /// メッセージID : ErrorFormForwardCannotReleaseScopeBecauseAliveFormExistingに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : 画面遷移グループ'{0}'のスコープは、表示中のフォームが{3}個残っているため解放できません。開始フォーム = {1}, 画面キー = {2}
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorFormForwardCannotReleaseScopeBecauseAliveFormExisting
        {
            get { return _manager.GetMessageResource("ErrorFormForwardCannotReleaseScopeBecauseAliveFormExisting"); }
        }

        /// <summary>
        /// メッセージID : ErrorFormForwardInvalidOpenerに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}の呼び出し元フォームは既に設定されています。設定済みの呼び出し元 = {1}, 新しい呼び出し元 = {2}
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorFormForwardInvalidOpener
        {
            get { return _manager.GetMessageResource("ErrorFormForwardInvalidOpener"); }
        }

        /// <summary>
        /// メッセージID : ErrorInvalidPropertyNullに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : {0}のプロパティ'{1}'が設定されていません。
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorInvalidPropertyNull
        {
            get { return _manager.GetMessageResource("ErrorInvalidPropertyNull"); }
        }

        /// <summary>
        /// メッセージID : ErrorUnityInvalidApplicationContainerに対応する<see cref="Ixlazo.Text.MessageResource"/>型のオブジェクトを取得します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// メッセージ内容 : アプリケーションコンテナではありません。コンテナ種別 = {0}
        /// </para>
        /// </remarks>
        public static global::Ixlazo.Text.MessageResource ErrorUnityInvalidApplicationContainer
        {
            get { return _manager.GetMessageResource("ErrorUnityInvalidApplicationContainer"); }
        }
    }
}

namespace Ixlazo.Windows.Forms.Events.Extensions
{
    /// <summary>
    /// フレームワークのデフォルト動作を定義するイベント処理機能の拡張です。
    /// </summary>
    /// <remarks>
    /// <see cref="DelegateToFormEventProcessExtension"/>の別名です。
    /// 各コンポーネントを変更する場合は、派生クラスで
    /// <see cref="DelegateToFormEventProcessExtension.SetupEventProcessComponents"/>などをオーバーライドします。
    /// </remarks>
    public class DefaultEventProcessExtension : DelegateToFormEventProcessExtension
    {
    }
}

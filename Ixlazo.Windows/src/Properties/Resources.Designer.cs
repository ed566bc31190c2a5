namespace Ixlazo.Windows.Forms.Properties {
    /// <summary>
    ///   Resources.resx (ベース名 Ixlazo.Windows.Forms.Properties.Resources) のメッセージに対応するリソース クラスです。
    /// </summary>
    /// <remarks>
    ///   メッセージは <see cref="MessageResources"/> を通して取得します。
    /// </remarks>
    internal class Resources {
    }
}

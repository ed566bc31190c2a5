namespace Ixlazo.Server.ServiceModel.Properties {
    /// <summary>
    ///   メッセージリソース Resources.resx を表わす型です。
    /// </summary>
    /// <remarks>
    ///   <see cref="MessageResources"/> はこの型の完全名をベース名として、埋め込まれたリソースから文字列を検索します。
    /// </remarks>
    internal class Resources {
    }
}

namespace Ixlazo.Properties
{
    /// <summary>
    /// メッセージリソース (Resources.resx) を表すクラスです。
    /// </summary>
    /// <remarks>
    /// <see cref="MessageResources"/> が、この型の完全名をベース名として Resources.resx のメッセージを読み込みます。
    /// </remarks>
    internal class Resources
    {
    }
}

namespace Ixlazo.Windows
{
    /// <summary>
    /// Ixlazo.Windows アセンブリのバージョン情報を表します。
    /// </summary>
    /// <remarks>
    /// デザイン時のエディタやログ出力が、このアセンブリを特定するために
    /// <c>Type.GetType("Ixlazo.Windows.Version, Ixlazo.Windows")</c> で参照します。
    /// </remarks>
    public static class Version
    {
    }
}

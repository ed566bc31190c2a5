using Ixlazo.ComponentModel;

namespace WindowsClient
{
    /// <summary>
    /// 果物の種類です。選択値カテゴリ "Fruits" の元になります。
    /// </summary>
    public enum FruitKind
    {
        /// <summary>りんご</summary>
        [EnumDisplayName("りんご")]
        Apple,

        /// <summary>みかん</summary>
        [EnumDisplayName("みかん")]
        Orange,

        /// <summary>ぶどう</summary>
        [EnumDisplayName("ぶどう")]
        Grape,
    }
}

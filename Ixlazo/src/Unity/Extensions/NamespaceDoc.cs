namespace Ixlazo.Unity.Extensions
{
    /// <summary>
    /// Unity コンテナ拡張のための名前空間です。
    /// </summary>
    /// <remarks>
    /// この名前空間の説明を保持するクラスです (NamespaceDoc の慣例)。
    /// Ixlazo.Windows のコンテナ拡張 (ClientBizLogicExtension など) がこの名前空間を参照します。
    /// </remarks>
    internal static class NamespaceDoc
    {
    }
}

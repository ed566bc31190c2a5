using Ixlazo.SelectableValues;

namespace WindowsClient
{
    /// <summary>
    /// このアプリケーションの選択値カテゴリを登録する拡張です (WindowsClient.config で追加します)。
    /// </summary>
    public class ClientSelectableValuesExtension : SelectableValuesExtension
    {
        /// <summary>
        /// 選択値カテゴリを登録します。
        /// </summary>
        protected override void Setup()
        {
            RegisterFromEnum("Fruits", typeof(FruitKind));
        }
    }
}

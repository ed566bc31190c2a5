/*
 * Variant of the list accessor that adds and overwrites elements through the target's public Add
 * method and Item indexer. Both are found by reflection on the runtime type and used instead of
 * the non-generic IList members. Reads still go through the base IList indexer.
 */
using System.Reflection;
using Ixlazo.Reflection;
using Ixlazo.Properties;
using Ixlazo.ComponentModel;

/////////////////////////
// ##sec:Ixlazo.DataCopy.NullableElementListDataAccessor
//
namespace Ixlazo.DataCopy
{ // 名前空間

    /// <summary>
    /// 要素の追加と設定をリフレクションで行う、リストの値を参照するデータアクセサです。
    /// </summary>
    public class NullableElementListDataAccessor : ListDataAccessor
    {
        private MethodInfo AddMethod { get; set; }
        private PropertyInfo ItemProperty { get; set; }

        // コンストラクタ
        public NullableElementListDataAccessor(object target)
            : base(target)
        {
            var targetType = target.GetType();
            // Both members are looked up by name once per accessor, on the runtime type of the
            // target.
            ItemProperty = targetType.GetProperty("Item");
            AddMethod = targetType.GetMethod("Add");
        }

        /// <summary>
        ///  コレクションに既定値の要素を追加します。
        /// </summary>
        /// <param name="key">追加する要素のキー。</param>
        protected override void AddEmpty(object key)
        {
            var holderType = InternalGetHolderType(key);
            var defaultValue = ReflectionUtility.GetDefaultValue(holderType);
            // The padding value goes through the list's own Add method rather than IList.Add.
            ReflectionUtility.InvokeMethod(InternalTarget, AddMethod, defaultValue);
        }

        /// <summary>
        ///  コレクションの特定の位置にある要素を上書きする。
        /// </summary>
        /// <param name="index">要素のインデックス。</param>
        /// <param name="value">新しく設定する値。</param>
        protected override void SetCollectionValue(int index, object value)
        {
            // The index is passed as the indexer argument, so this calls the list's this[int]
            // setter.
            ItemProperty.SetValue(InternalTarget, value, new object[] { index });
        }
    }
}

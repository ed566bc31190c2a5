/*
 * Specializes the list accessor for IBindingList targets. When the list must be padded to reach a
 * requested index, each element is created through the list's own AddNew if the list allows that.
 */
using System;
using System.ComponentModel;
using Ixlazo.Properties;
using Ixlazo.Reflection;

/////////////////////////
// ##sec:Ixlazo.DataCopy.BindingListDataAccessor
//
namespace Ixlazo.DataCopy
{ // 名前空間

    /// <summary>
    ///  IBindingListリストオブジェクトの値を参照するデータアクセサです。
    /// </summary>
    public class BindingListDataAccessor : ListDataAccessor
    {
        // コンストラクタ
        public BindingListDataAccessor(object target)
            : base(target)
        {
            // The base constructor runs first and rejects a null target, so target is non-null
            // when GetType is called for the message.
            if (!(target is IBindingList))
            {
                throw new ArgumentException(MessageResources.ErrorInvalidArgumentNotSupportedType.GetMessage(
                    "target", typeof(IBindingList), target.GetType(), target), "target");
            }
        }

        /////////////////////////
        // ##sec:Ixlazo.DataCopy.BindingListDataAccessor.AddEmpty
        //

        /// <summary>
        ///  リストに要素を1つ追加します。
        /// </summary>
        /// <param name="key">追加する要素のキー。</param>
        protected override void AddEmpty(object key)
        {
            var bindingList = InternalTarget as IBindingList;
            // AddNew lets the list build the element itself, so neither the key nor a default
            // value is used. When the list does not allow new items, the base adds the element
            // type's default instead.
            if (bindingList.AllowNew)
            {
                bindingList.AddNew();
            }
            else
            {
                base.AddEmpty(key);
            }
        }
    }
}

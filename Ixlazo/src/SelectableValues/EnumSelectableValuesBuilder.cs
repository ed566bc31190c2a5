/*
 * Turns every member of the enum type set in EnumType into a SelectableValue. The display text
 * comes from EnumUtility.GetDisplayName, and the value is the boxed enum member itself.
 */
using System;
using System.Collections.Generic;
using Ixlazo.ComponentModel;
using Ixlazo.Properties;

namespace Ixlazo.SelectableValues
{
    /// <summary>
    /// Enum型から選択肢を構築するロジックを表します。
    /// </summary>
    public class EnumSelectableValuesBuilder : ISelectableValuesBuilder
    {
        /// <summary>
        /// 選択肢情報を得るために使用するEnum型を取得または設定します。
        /// </summary>
        public Type EnumType { get; set; }

        /// <summary>
        /// 選択肢情報の一覧を取得します。
        /// </summary>
        /// <returns>選択肢情報の一覧。
        /// <see cref="EnumSelectableValuesBuilder.EnumType"/>に設定された型に含まれる全ての選択肢情報を<see cref="SelectableValue"/>のリストとして返します。</returns>
        public IList<SelectableValue> CreateSelectableValues()
        {
            // Only null is checked here; a type that is not an enum makes Enum.GetValues throw
            // ArgumentException.
            if (EnumType == null)
            {
                throw new InvalidOperationException(
                    Properties.MessageResources.ErrorInvalidPropertyNull.GetMessage(
                    GetType(),
                    "EnumType")
                    );
            }
            List<SelectableValue> result = new List<SelectableValue>();
            // Enum.GetValues orders members by their underlying value, not by declaration order.
            // Members that share a value each appear, so they yield separate entries.
            foreach (Enum enumValue in Enum.GetValues(EnumType))
            {
                string content = EnumUtility.GetDisplayName(enumValue);
                result.Add(new SelectableValue(content, enumValue));
            }
            return result;
        }
    }
}

using System;
using System.Collections.Generic;
using Ixlazo.Reflection;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// マッピングに指定されたプロパティパスを表すクラスです。
    /// </summary>
    /// <remarks>
    /// インデックスを指定しないリスト要素 "[]" の位置でプロパティパスを分割して保持します。
    /// 例えば "Orders[].Name" は "Orders" と "Name" に分割されます。
    /// 先頭はルートからの相対パス、以降は直前のリストの各要素からの相対パスです。
    /// </remarks>
    public class DataCopyPropertyPath
    {
        /// <summary>
        /// インデックスを指定しないリスト要素の位置で分割したプロパティパスを取得します。
        /// </summary>
        /// <value>分割したプロパティパスのリスト。"[]" を含まない場合は要素数 1。</value>
        public IList<string> SplitByUndefinedListElementPropertyPaths { get; private set; }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="propertyPath">プロパティパス。</param>
        /// <exception cref="ArgumentNullException"><paramref name="propertyPath"/> が null の場合。</exception>
        /// <exception cref="ArgumentException"><paramref name="propertyPath"/> がプロパティパスの書式でない場合。</exception>
        public DataCopyPropertyPath(string propertyPath)
        {
            ArgumentChecker.CheckNotNull("propertyPath", propertyPath);
            PropertyPathUtility.CheckPropertyPath("propertyPath", propertyPath);

            // "Orders[].Name" gives "Orders" and ".Name"; the separator that follows "[]" is cut
            // off, so each later part is a path relative to a list element ("Orders[]" gives
            // "Orders" and "", the element itself).
            var parts = new List<string>(propertyPath.Split(
                new[] { PropertyPathUtility.ListElementAbstractPropertyName }, StringSplitOptions.None));
            for (int i = 1; i < parts.Count; i++)
            {
                if (parts[i].StartsWith(PropertyPathUtility.PropertyPathSeparator, StringComparison.Ordinal))
                {
                    parts[i] = parts[i].Substring(PropertyPathUtility.PropertyPathSeparator.Length);
                }
            }
            this.SplitByUndefinedListElementPropertyPaths = parts.AsReadOnly();
        }
    }
}

/*
 * Keyed collection of entries read from external XML files. The owning section supplies both the
 * tag name of an entry and the function that derives its key. Load deserializes a file's root
 * element, so each child with that tag becomes a new TElement, and lookups then go through the
 * string indexer, which returns null when no entry has the key.
 */
using System;
using System.Configuration;
using System.Xml;

namespace IXLAZO.Fw.Web.Configuration {
    /// <summary>
    /// 外部設定ファイルから読み込むエレメントのコレクションクラスです。
    /// </summary>
    /// <typeparam name="TElement">エレメントの型。</typeparam>
    public sealed class ExternalElementCollection<TElement> : ConfigurationElementCollection
        where TElement : ConfigurationElement, new() {
        /// <summary>エレメント名。</summary>
        private readonly string _elementName;
        /// <summary>エレメントのキー値を取得する処理。</summary>
        private readonly Func<TElement, object> _getKey;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="elementName">外部設定ファイル内のエレメント名。</param>
        /// <param name="getKey">エレメントのキー値を取得する処理。</param>
        internal ExternalElementCollection(string elementName, Func<TElement, object> getKey) {
            _elementName = elementName;
            _getKey = getKey;
        }

        /// <summary>
        /// キーに一致するエレメントを取得します。
        /// </summary>
        /// <param name="key">キー値。</param>
        /// <returns>エレメント。存在しない場合は<see langword="null"/>。</returns>
        public new TElement this[string key] {
            // The key must be built the same way the key function builds it. The page section
            // upper-cases paths, so "/Form.aspx" is stored and looked up as "/FORM.ASPX".
            get { return (TElement)BaseGet(key); }
        }

        /// <summary>
        /// コレクション型を取得します。
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        /// <summary>
        /// コレクション内の要素を識別するために使用する名前を取得します。
        /// </summary>
        protected override string ElementName {
            // Child elements of the root are matched against this name; with "sql", each <sql
            // .../> element becomes one entry.
            get { return _elementName; }
        }

        /// <summary>
        /// エレメントを作成します。
        /// </summary>
        /// <returns>エレメント。</returns>
        protected override ConfigurationElement CreateNewElement() {
            return new TElement();
        }

        /// <summary>
        /// 指定したエレメントのキー値を取得します。
        /// </summary>
        /// <param name="element">エレメント。</param>
        /// <returns>キー値。</returns>
        protected override object GetElementKey(ConfigurationElement element) {
            // Called by the base collection to index each entry it adds, which is why the indexer
            // can find an entry only by this derived key.
            return _getKey((TElement)element);
        }

        /// <summary>
        /// 外部設定ファイルのルート要素の子要素をコレクションに追加します。
        /// </summary>
        /// <param name="reader">ルート要素に位置付けたリーダー。</param>
        internal void Load(XmlReader reader) {
            DeserializeElement(reader, false);
        }
    }
}

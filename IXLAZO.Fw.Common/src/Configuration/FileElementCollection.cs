using System.Configuration;

namespace IXLAZO.Fw.Common.Configuration {
    /// <summary>
    /// 外部設定ファイルのエレメントのコレクションクラスです。
    /// </summary>
    /// <remarks>
    /// &lt;files&gt;&lt;file path="..." /&gt;&lt;/files&gt; の形式で記述します。
    /// </remarks>
    public sealed class FileElementCollection : ConfigurationElementCollection {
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
            get { return "file"; }
        }

        /// <summary>
        /// 外部設定ファイルのエレメントを作成します。
        /// </summary>
        /// <returns>外部設定ファイルのエレメント。</returns>
        protected override ConfigurationElement CreateNewElement() {
            return new FileElement();
        }

        /// <summary>
        /// 指定したエレメントのキー値(パス)を取得します。
        /// </summary>
        /// <param name="element">外部設定ファイルのエレメント。</param>
        /// <returns>ファイルパス。</returns>
        protected override object GetElementKey(ConfigurationElement element) {
            return ((FileElement)element).Path;
        }
    }
}

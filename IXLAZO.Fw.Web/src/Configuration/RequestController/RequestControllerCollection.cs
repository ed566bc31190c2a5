/*
 * Holds the controller entries of the request controller section as a basic-map configuration
 * collection keyed by each entry's Name. While reading configuration, the base class calls
 * CreateNewElement for each controller entry and GetElementKey to index it. The typed indexers,
 * Count and Add are thin wrappers over BaseGet, base.Count and BaseAdd.
 */
using Resources = IXLAZO.Fw.Web.Properties.Resources;
using System;
using System.Configuration;
using IXLAZO.Fw.Common.Logging;

namespace IXLAZO.Fw.Web.Configuration.RequestController {
    /// <summary>
    /// 共通コントローラ定義情報エレメントのコレクションクラスです。
    /// </summary>
    public class RequestControllerCollection : ConfigurationElementCollection {
        // -- staticフィールド --
        /// <summary>ロガー。</summary>
        private static ILog _log = LogFactory.GetLogger(typeof(RequestControllerCollection));

        /// <summary>
        /// 共通コントローラ定義情報エレメントのコレクションクラスです。
        /// </summary>
        public RequestControllerCollection() { }

        /// <summary>
        /// コレクション型を取得します。
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType {
            // BasicMap means each entry appears directly under the element name below, with no
            // add, remove or clear directives.
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        /// <summary>
        /// 設定ファイルから定義情報のエレメントを作成します。
        /// </summary>
        /// <returns>共通コントローラ定義情報エレメント。</returns>
        protected override ConfigurationElement CreateNewElement() {
            // Each controller entry starts as an empty RequestControllerElement, and the
            // configuration system then fills it from that entry's attributes.
            return new RequestControllerElement();
        }

        /// <summary>
        /// キーを取得するインデクサ
        /// </summary>
        /// <param name="index">インデックス。</param>
        /// <returns>共通コントローラ定義情報エレメント。</returns>
        public RequestControllerElement this[int index] {
            // Positional access in configuration order, cast to the controller type.
            get { return (RequestControllerElement)BaseGet(index); }
        }

        /// <summary>
        /// キーを取得するインデクサ
        /// </summary>
        /// <param name="name">共通コントローラを特定するグローバルに一意なID。</param>
        /// <returns>共通コントローラ定義情報エレメント。</returns>
        public virtual new RequestControllerElement this[string name] {
            // Looks up by the key that GetElementKey returns, so this finds an entry by its Name.
            // BaseGet gives null for an unknown key, which RequestControllerConfiguration turns
            // into a null type name.
            get { return (RequestControllerElement)BaseGet(name); }
        }

        /// <summary>
        /// 設定コレクションの要素の数を取得します。
        /// </summary>
        public virtual new int Count {
            // Hides the base Count only to make it virtual; the value is the base count unchanged.
            get { return base.Count; }
        }

        /// <summary>
        /// コレクション内の要素を識別するために使用する名前を取得します。
        /// </summary>
        protected override string ElementName {
            // The tag name every entry in the controllers element must use.
            get { return "controller"; }
        }

        /// <summary>
        /// 指定したカスタム設定要素のキー値を取得します。
        /// </summary>
        /// <remarks>
        /// <para>キー値が存在しない場合は<see langword="null"/>を返却します。</para>
        /// </remarks>
        /// <param name="element">カスタム設定要素。</param>
        /// <returns>指定したカスタム設定要素のキー値。</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="element"/>がnullの場合。</exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="element"/>が
        /// <see cref="RequestControllerElement"/>でない場合。</exception>
        protected override object GetElementKey(ConfigurationElement element) {
            // Null is rejected first and logged before being thrown.
            if (element == null) {
                ArgumentNullException exceptionEne =
                    new ArgumentNullException("element");
                if(_log.IsErrorEnabled){
                    _log.Error(string.Format(Resources.E_NULL_ARGUMENT, "element"),
                               exceptionEne);
                }
                throw exceptionEne;
            }
            // Only controller elements have a Name to key on, so any other element type is
            // rejected.
            if (!(element is RequestControllerElement)) {
                string errMessage =
                    string.Format(Resources.E_INVALID_TYPE, "element");
                ArgumentException ae =
                    new ArgumentException(errMessage);
                if (_log.IsErrorEnabled) {
                    _log.Error(errMessage, ae);
                }
                throw ae;
            }
            // The Name attribute becomes the map key that the string indexer uses.
            return ((RequestControllerElement)element).Name;
        }

        /// <summary>
        /// 指定したカスタム設定要素を、コレクションに追加します。
        /// </summary>
        /// <param name="element">共通コントローラ定義情報エレメント。</param>
        public virtual void Add(RequestControllerElement element) {
            // The typed entry point for adding; it goes through the BaseAdd override below.
            BaseAdd(element);
        }

        /// <summary>
        /// 指定したカスタム設定要素を、コレクションに追加します。
        /// </summary>
        /// <param name="element">追加する設定要素。</param>
        protected override void BaseAdd(ConfigurationElement element) {
            // Passing false for throwIfExists means adding a duplicate key raises no exception at
            // this point.
            BaseAdd(element, false);
        }

        /// <summary>
        /// コレクションが読み取り専用かどうかを示す値を取得します。
        /// </summary>
        /// <returns>
        /// すべての場合は<see langword="false"/>。
        /// </returns>
        public override bool IsReadOnly() {
            // Reports false in every case, so the base collection never treats this collection as
            // read-only.
            return false;
        }
    }
}

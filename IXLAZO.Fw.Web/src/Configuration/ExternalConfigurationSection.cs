/*
 * Base class for sections whose entries live in separate XML files. The section itself holds only
 * the <files> list, and LoadElements reads each listed file in list order into one element
 * collection that subclasses expose. That collection is not a configuration property, so it stays
 * empty until a subclass calls LoadElements.
 */
using System;
using System.Configuration;
using System.Xml;
using IXLAZO.Fw.Common.Configuration;

namespace IXLAZO.Fw.Web.Configuration {
    /// <summary>
    /// &lt;files&gt; に列挙した外部設定ファイルからエレメントを読み込むセクション定義の基底クラスです。
    /// </summary>
    /// <typeparam name="TElement">外部設定ファイルのエレメントの型。</typeparam>
    public abstract class ExternalConfigurationSection<TElement> : ConfigurationSection
        where TElement : ConfigurationElement, new() {
        /// <summary> 外部設定ファイルのエレメント名。 </summary>
        private const string FILES_ELEMENT_NAME = "files";

        /// <summary>外部設定ファイルから読み込んだエレメントのコレクション。</summary>
        private readonly ExternalElementCollection<TElement> _elements;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="elementName">外部設定ファイル内のエレメント名。</param>
        /// <param name="getKey">エレメントのキー値を取得する処理。</param>
        protected ExternalConfigurationSection(string elementName, Func<TElement, object> getKey) {
            // Each subclass supplies its own tag name and key function, so one collection type
            // serves all of them.
            _elements = new ExternalElementCollection<TElement>(elementName, getKey);
        }

        /// <summary>
        /// 外部設定ファイルのコレクション。
        /// </summary>
        [ConfigurationProperty(FILES_ELEMENT_NAME, IsRequired = true)]
        public FileElementCollection Files {
            get { return (FileElementCollection)base[FILES_ELEMENT_NAME]; }
        }

        /// <summary>
        /// 外部設定ファイルから読み込んだエレメントのコレクション。
        /// </summary>
        protected ExternalElementCollection<TElement> Elements {
            get { return _elements; }
        }

        /// <summary>
        /// 外部設定ファイルからエレメントを読み込みます。
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">外部設定ファイルが不正な場合。</exception>
        protected void LoadElements() {
            foreach (FileElement file in Files) {
                // Each reader is disposed before the next file is opened. A missing or malformed
                // file throws and stops the loop, and entries read from earlier files stay in the
                // collection.
                using (XmlReader reader = file.CreateReader()) {
                    _elements.Load(reader);
                }
            }
        }
    }
}

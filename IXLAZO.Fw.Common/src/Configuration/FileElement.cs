/*
 * Resolves the path of one external configuration file and opens it as an XML reader positioned on
 * the root element, which the caller must dispose. The required key attribute "path" is resolved
 * against the application base directory, and read failures surface as
 * ConfigurationErrorsException.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace IXLAZO.Fw.Common.Configuration {
    /// <summary>
    /// 外部設定ファイルのエレメントクラスです。
    /// </summary>
    public sealed class FileElement : ConfigurationElement {
        /// <summary> ファイルパスの属性名 </summary>
        private const string PATH_ATTRIBUTE_NAME = "path";

        /// <summary>
        /// 外部設定ファイルのパス。
        /// </summary>
        /// <remarks>
        /// 相対パス("~/"で始まるものを含む)はアプリケーションの基底ディレクトリからのパスです。
        /// </remarks>
        [ConfigurationProperty(PATH_ATTRIBUTE_NAME, IsRequired = true, IsKey = true)]
        public string Path {
            get { return (string)this[PATH_ATTRIBUTE_NAME]; }
        }

        /// <summary>
        /// 外部設定ファイルを開き、ルート要素に位置付けたリーダーを返却します。
        /// </summary>
        /// <returns>XMLリーダー。</returns>
        /// <exception cref="ConfigurationErrorsException">ファイルを読み込めない場合。</exception>
        public XmlReader CreateReader() {
            // Only a leading "~/" is removed, so "~/conf/sql.xml" becomes "conf/sql.xml" before it
            // is joined to the base directory.
            string path = Path.StartsWith("~/") ? Path.Substring(2) : Path;
            path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            try {
                XmlReader reader = XmlReader.Create(path, settings);
                reader.MoveToContent();
                return reader;
            } catch (IOException ex) {
                throw new ConfigurationErrorsException(ex.Message, ex, path, 0);
            } catch (XmlException ex) {
                // The XML line number is kept so the configuration error points at the faulty
                // line; IO failures have no line, so they report 0.
                throw new ConfigurationErrorsException(ex.Message, ex, path, ex.LineNumber);
            }
        }
    }
}

using System.Configuration;

namespace IXLAZO.Fw.Web.Configuration.Page {
    /// <summary>
    /// 画面設定情報のエレメントクラスです。
    /// </summary>
    /// <remarks>
    /// 外部設定ファイルに &lt;page path="/Form.aspx" checkToken="true" updateToken="true"
    /// preventDoubleSubmit="true" /&gt; の形式で記述します。
    /// </remarks>
    public sealed class PageElement : ConfigurationElement {
        /// <summary> 画面パスの属性名 </summary>
        private const string PATH_ATTRIBUTE_NAME = "path";
        /// <summary> トークンチェック有無の属性名 </summary>
        private const string CHECK_TOKEN_ATTRIBUTE_NAME = "checkToken";
        /// <summary> トークン更新有無の属性名 </summary>
        private const string UPDATE_TOKEN_ATTRIBUTE_NAME = "updateToken";
        /// <summary> 二重登録防止有無の属性名 </summary>
        private const string PREVENT_DOUBLE_SUBMIT_ATTRIBUTE_NAME = "preventDoubleSubmit";

        /// <summary>
        /// アプリケーションからの相対パス("/"始まり)。
        /// </summary>
        [ConfigurationProperty(PATH_ATTRIBUTE_NAME, IsRequired = true, IsKey = true)]
        public string Path {
            get { return (string)this[PATH_ATTRIBUTE_NAME]; }
        }

        /// <summary>
        /// トークンをチェックするかどうか(既定値 false)。
        /// </summary>
        [ConfigurationProperty(CHECK_TOKEN_ATTRIBUTE_NAME, DefaultValue = false)]
        public bool CheckToken {
            get { return (bool)this[CHECK_TOKEN_ATTRIBUTE_NAME]; }
        }

        /// <summary>
        /// ポストバック時にトークンを更新するかどうか(既定値 true)。
        /// </summary>
        [ConfigurationProperty(UPDATE_TOKEN_ATTRIBUTE_NAME, DefaultValue = true)]
        public bool UpdateToken {
            get { return (bool)this[UPDATE_TOKEN_ATTRIBUTE_NAME]; }
        }

        /// <summary>
        /// 二重登録防止のスクリプトを出力するかどうか(既定値 true)。
        /// </summary>
        [ConfigurationProperty(PREVENT_DOUBLE_SUBMIT_ATTRIBUTE_NAME, DefaultValue = true)]
        public bool PreventDoubleSubmit {
            get { return (bool)this[PREVENT_DOUBLE_SUBMIT_ATTRIBUTE_NAME]; }
        }
    }
}

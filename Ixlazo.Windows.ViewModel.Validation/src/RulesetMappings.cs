/*
 * Stores the ruleset mappings of one root view data type as a two-level table, root ruleset first
 * and then property path, which leads to a nested ruleset, plus one default ruleset. Add fills the
 * table and GetNestedRuleset reads it; a pair missing at either level yields null rather than an
 * exception.
 */
using System.Collections.Generic;
using Ixlazo.Collections;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [モデル]
    /// </summary>
    public class RulesetMappings {
        /// <summary>
        /// マッピングの詳細かつ格納場所となります。
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _mappings = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// 既定のルールセットを取得、または設定します。
        /// </summary>
        public string DefaultRuleset {
            get;
            set;
        }

        /// <summary>
        /// 指定したキーに対応したルールセットを取得します。
        /// </summary>
        /// <param name="rootRuleset">ルートのルールセット</param>
        /// <param name="propertyPath">ネストした場所のプロパティパス</param>
        /// <returns>ネストしたルールセット</returns>
        public string GetNestedRuleset(string rootRuleset, string propertyPath) {
            // A null root ruleset returns null before any lookup, because dictionary keys cannot
            // be null.
            if (rootRuleset == null) {
                return null;
            }

            Dictionary<string, string> subMapping = null;
            if (_mappings.TryGetValue(rootRuleset, out subMapping)) {
                string nested = null;
                if (subMapping.TryGetValue(propertyPath, out nested)) {
                    return nested;
                }
            }
            return null;
        }

        /// <summary>
        /// 新規登録のメソッド
        /// </summary>
        /// <param name="rootRuleset">ルートのルールセット</param>
        /// <param name="nestedRuleset">ネストしたルートセット</param>
        /// <param name="propertyPath">ネストした場所のプロパティパス</param>
        public void Add(string rootRuleset, string nestedRuleset, string propertyPath) {
            Dictionary<string, string> subMapping = null;
            // The inner table for a root ruleset is created on its first Add, so later mappings
            // under the same root ruleset go into that same table.
            if (!_mappings.TryGetValue(rootRuleset, out subMapping)) {
                subMapping = new Dictionary<string, string>();
                _mappings.Add(rootRuleset, subMapping);
            }

            // Dictionary.Add throws ArgumentException when this root ruleset already maps the same
            // property path, so each path can be mapped only once per root ruleset.
            subMapping.Add(propertyPath, nestedRuleset);
        }
    }
}

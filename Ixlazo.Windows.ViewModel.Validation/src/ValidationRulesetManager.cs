/*
 * Resolves the validation ruleset for a view data by finding the root view data of its tree,
 * reading the mapping attributes of that root's type, and looking up the nested view data's
 * abstract property path. Mappings for each root type are built once from DefaultRulesetAttribute
 * and RulesetMappingAttribute on that type and cached in a dictionary held by this instance.
 * GetRuleset starts from a root ruleset the caller passes in, while GetDefaultRuleset and
 * GetDefaultRootRuleset start from the root type's default ruleset. A view data that has no root
 * view data in its tree yields null and a warning.
 */
using System;
using System.Collections.Generic;
using Ixlazo.Collections;
using Ixlazo.Logging;
using Ixlazo.Utilities;
using Ixlazo.Windows.ViewModel.Validation.Properties;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [ワーカークラス] 検証に使用するルールセットの解決を行います。
    /// </summary>
    public class ValidationRulesetManager : IValidationRulesetManager {
        /// <summary>
        /// 解決元のルールセットから、ビューデータに対応するルールセットを解決します。
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        /// <param name="rootRuleset">解決元のルールセット</param>
        /// <returns>解決先のルールセット</returns>
        public virtual string GetRuleset(ValidatableViewData viewData, string rootRuleset) {
            ArgumentChecker.CheckNotNull("viewData", viewData);
            ArgumentChecker.CheckNotNull("rootRuleset", rootRuleset);

            // Without a root view data there is no type whose mappings can be read, so the method
            // warns and returns null.
            var rootViewData = ValidatableViewDataUtility.GetRootViewData(viewData);
            if (rootViewData == null) {
                if (log.IsWarnEnabled) {
                    log.Warn(MessageResources.WarnViewDataRootViewDataNotFound.GetMessage(viewData.GetType()));
                }
                return null; // [解決先のルールセットが見つからなかった場合の値]
            }

            // The declared root class, not a proxy type, keys the cache and the attribute reads
            // below.
            var rootViewDataType = ValidatableViewDataUtility.GetViewDataType(rootViewData);

            string propertyPath = null;
            string ruleset = null;
            if (viewData is ValidatableRootViewData) {
                // [ルートビューデータの場合]
                ruleset = rootRuleset;
                propertyPath = string.Empty;
            } else {
                // [ネストしたビューデータの場合]
                propertyPath = ValidatableViewDataUtility.GetAbstractPropertyPath(viewData);
                // A nested view data with no mapping for this root ruleset and path resolves to
                // null.
                ruleset = this.GetNestedRuleset(rootViewDataType, rootRuleset, propertyPath);
            }

            // The trace text is built only when trace logging is enabled, so no strings are built
            // otherwise.
            if (log.IsTraceEnabled) {
                // [ログにトレース情報を出力]
                var tb = new TraceLogBuilder();
                tb.AppendInput("RootViewDataType", rootViewDataType);
                tb.AppendInput("RootRuleset", rootRuleset);
                tb.AppendInput("PropertyPath", propertyPath);
                tb.AppendOutput("Ruleset", ruleset);

                log.Trace(tb.ToString());
            }
            return ruleset;
        }

        /// <summary>
        /// [アクセス修飾子が「public」なメソッドの仕様]
        /// </summary>
        public virtual string GetDefaultRuleset(ValidatableViewData viewData) {
            ArgumentChecker.CheckNotNull("viewData", viewData);

            var rootViewData = ValidatableViewDataUtility.GetRootViewData(viewData);
            if (rootViewData == null) {
                // [ルートビューデータが見つからなかった場合の警告メッセージ]
                if (log.IsWarnEnabled) {
                    log.Warn(MessageResources.WarnViewDataRootViewDataNotFound.GetMessage(viewData.GetType()));
                }
                return null; // [解決先のルールセットが見つからなかった場合の値]
            }

            var rootViewDataType = ValidatableViewDataUtility.GetViewDataType(rootViewData);
            // This is null when the root type has no DefaultRulesetAttribute; nested lookups then
            // also give null, because RulesetMappings.GetNestedRuleset returns null for a null
            // root ruleset.
            var rootRuleset = this.GetDefaultRulesetOfRoot(rootViewDataType);

            string propertyPath = null;
            string ruleset = null;
            if (viewData is ValidatableRootViewData) {
                // [ルートビューデータの場合]
                ruleset = rootRuleset;
                propertyPath = string.Empty;
            } else {
                // [ネストしたビューデータの場合]
                propertyPath = ValidatableViewDataUtility.GetAbstractPropertyPath(viewData);
                ruleset = this.GetNestedRuleset(rootViewDataType, rootRuleset, propertyPath);
            }

            if (log.IsTraceEnabled) {
                // [ログにトレース情報を出力]
                var tb = new TraceLogBuilder();
                tb.AppendInput("RootViewDataType", rootViewDataType);
                tb.AppendInput("RootRuleset", rootRuleset);
                tb.AppendInput("PropertyPath", propertyPath);
                tb.AppendOutput("Ruleset", ruleset);

                log.Trace(tb.ToString());
            }
            return ruleset;
        }

        /// <summary>
        /// [アクセス修飾子が「public」なメソッドの仕様]
        /// </summary>
        public virtual string GetDefaultRootRuleset(ValidatableViewData viewData) {
            ArgumentChecker.CheckNotNull("viewData", viewData);

            var rootViewData = ValidatableViewDataUtility.GetRootViewData(viewData);
            if (rootViewData == null) {
                if (log.IsWarnEnabled) {
                    log.Warn(MessageResources.WarnViewDataRootViewDataNotFound.GetMessage(viewData.GetType()));
                }
                return null; // [解決先のルールセットが見つからなかった場合の値]
            }

            var rootViewDataType = ValidatableViewDataUtility.GetViewDataType(rootViewData);
            // Unlike GetDefaultRuleset, this returns the root type's default even when viewData
            // itself is nested.
            var rootRuleset = this.GetDefaultRulesetOfRoot(rootViewDataType);

            if (log.IsTraceEnabled) {
                var tb = new TraceLogBuilder();
                tb.AppendInput("RootViewDataType", rootViewDataType);
                tb.AppendOutput("RootRuleset", rootRuleset);

                log.Trace(tb.ToString());
            }
            return rootRuleset;
        }

        /// <summary>
        /// [アクセス修飾子が「protected」なメソッドの仕様]
        /// </summary>
        protected virtual string GetDefaultRulesetOfRoot(Type rootViewDataType) {
            RulesetMappings mapping = this.GetRulesetMappings(rootViewDataType);

            return mapping.DefaultRuleset;
        }

        /// <summary>
        /// [アクセス修飾子が「protected」なメソッドの仕様]
        /// </summary>
        protected virtual string GetNestedRuleset(Type rootViewDataType, string rootRuleset, string propertyPath) {
            RulesetMappings mapping = this.GetRulesetMappings(rootViewDataType);

            return mapping.GetNestedRuleset(rootRuleset, propertyPath);
        }

        /// <summary>
        /// ルートビューデータを検証クラス形のルールセットマッピングを解決し、返します。
        /// </summary>
        /// <param name="rootViewDataType">ルートビューデータを検証クラス形</param>
        /// <returns>ルートビューデータを検証クラス形のルールセットマッピング</returns>
        protected virtual RulesetMappings GetRulesetMappings(Type rootViewDataType) {
            RulesetMappings mapping = null;
            // The first request for a root type builds its mappings through CreateRulesetMapping,
            // and later requests reuse them, so attributes are read only once per type for this
            // manager instance.
            if(!_rulesetMappingsPool.TryGetValue(rootViewDataType, out mapping)) {
                mapping = this.CreateRulesetMapping(rootViewDataType);
                _rulesetMappingsPool.Add(rootViewDataType, mapping);
            }

            return mapping;
        }

        /// <summary>
        /// ルートビューデータ型ごとのルールセットマッピング。
        /// </summary>
        private Dictionary<Type, RulesetMappings> _rulesetMappingsPool = new Dictionary<Type, RulesetMappings>();

        /// <summary>
        /// [アクセス修飾子が「protected」なメソッドの仕様]
        /// </summary>
        protected virtual RulesetMappings CreateRulesetMapping(Type rootViewDataType) {
            var mapping = new RulesetMappings();
            // Both steps write into the same new object before the caller caches it.
            this.BuildDefaultRuleset(rootViewDataType, mapping);
            this.BuildRulesetMapping(rootViewDataType, mapping);
            return mapping;
        }

        /// <summary>
        /// [アクセス修飾子が「protected」なメソッドの仕様]
        /// </summary>
        protected virtual void BuildDefaultRuleset(Type rootViewDataType, RulesetMappings mapping) {
            // Passing false means attributes declared on base classes of the root type are not
            // read; only the first attribute found is used.
            var attrs = rootViewDataType.GetCustomAttributes(typeof(DefaultRulesetAttribute), false);
            if (!ListUtility.IsEmpty(attrs)) {
                var attr = attrs[0] as DefaultRulesetAttribute;
                mapping.DefaultRuleset = attr.DefaultRuleset;
            }
        }

        /// <summary>
        /// ルールセットのマッピングを構築します。
        /// </summary>
        /// <param name="rootViewDataType">ルートビューデータ型</param>
        /// <param name="mapping">ルールセットのマッピング先</param>
        protected virtual void BuildRulesetMapping(Type rootViewDataType, RulesetMappings mapping) {
            var attrs = rootViewDataType.GetCustomAttributes(typeof(RulesetMappingAttribute), false);
            // A root type without mapping attributes keeps an empty table, so every nested lookup
            // for it returns null.
            if (ListUtility.IsEmpty(attrs)) {
                return;
            }

            foreach (RulesetMappingAttribute attr in attrs) {
                // Two attributes with the same root ruleset and property path make Add throw.
                mapping.Add(attr.RootRuleset, attr.NestedRuleset, attr.PropertyPath);
            }
        }

        /// <summary>
        /// ロガー。
        /// </summary>
        private readonly static ILogger log = LogManager.GetLogger();
    }
}

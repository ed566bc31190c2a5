/*
 * Builds selectable values by running a SQL query through a DbCommandExecutor obtained from the
 * Unity container. Each result row becomes one SelectableValue: the display text comes from one
 * column and the value from another. The columns are found by name through the executor's column
 * mappings. The column names default in the constructor, while Sql has no default and must be set
 * before CreateSelectableValues. That method checks its three required properties and then passes
 * GetDataList two delegates, one to set the command text and one to convert each record.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Practices.Unity;
using Ixlazo.Data;
using Ixlazo.Properties;

namespace Ixlazo.SelectableValues
{
    /// <summary>
    /// データベースを擁する選択肢情報ビルダの実装クラスです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// このクラスは、設定されたSQLでデータベースを検索し、選択肢情報を取得します。
    /// </para>
    /// <para>検索結果の列 = DisplayNameColumnName の文字列が表示名となります。</para>
    /// <para>検索結果の列 = ValueColumnName の値が値となります。</para>
    /// </remarks>
    public class DatabaseSelectableValuesBuilder : ISelectableValuesBuilder
    {
        #region プロパティ
        /// <summary>
        /// データベースアクセスに使用する
        ///オブジェクトを生成、または取得できる機能を持つ
        /// IUnityContainerインタフェースの実装オブジェクト
        /// を取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }
        #endregion

        #region フィールド(Public)
        /// <summary>
        /// 表示名カラム名のデフォルト値を表します。
        /// </summary>
        public const String DefaultDisplayNameColumnName = "DisplayName";

        /// <summary>
        /// 値カラム名のデフォルト値を表します。
        /// </summary>
        public const String DefaultValueColumnName = "Value";

        /// <summary>
        /// データベースからの検索に使用するSQLを取得または設定します。
        /// </summary>
        public String Sql { get; set; }

        /// <summary>
        /// <see cref="DbCommandExecutor"/>クラスの生成、
        /// または取得に使用する名称を取得または設定します。
        /// </summary>
        public String DbCommandExecutorName { get; set; }

        /// <summary>
        /// 検索に使用するデータベーステーブルにおける
        /// 表示名のカラム名を取得または設定します。
        /// </summary>
        public String DisplayNameColumnName { get; set; }

        /// <summary>
        /// 検索に使用するデータベーステーブルにおける
        /// 値のカラム名を取得または設定します。
        /// </summary>
        public String ValueColumnName { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The Default Constructor.
        /// </summary>
        public DatabaseSelectableValuesBuilder()
        {
            // With these defaults, a caller who sets only Sql works when the query returns columns
            // named DisplayName and Value, e.g. "SELECT Name AS DisplayName, Id AS Value FROM
            // ...".
            this.DisplayNameColumnName = DefaultDisplayNameColumnName;
            this.ValueColumnName = DefaultValueColumnName;
        }
        #endregion

        #region メソッド(Public)
        /// <summary>
        /// データベースを擁する選択肢情報の一覧を取得します。
        /// </summary>
        /// <returns>データベースを擁する選択肢情報の一覧</returns>
        public IList<SelectableValue> CreateSelectableValues()
        {
            // 必須条件チェック
            if (this.DisplayNameColumnName == null)
            {
                // Only null is rejected here; an empty column name passes and is looked up in the
                // mappings like any other name.
                throw new InvalidOperationException(
                    Properties.MessageResources.ErrorInvalidPropertyNull.GetMessage(
                    GetType(),
                    "DisplayNameColumnName")
                    );
            }
            if (this.ValueColumnName == null)
            {
                throw new InvalidOperationException(
                    Properties.MessageResources.ErrorInvalidPropertyNull.GetMessage(
                    GetType(),
                    "ValueColumnName")
                    );
            }
            // Sql has no default, so this check fails unless a caller assigned it. Container and
            // DbCommandExecutorName are not checked and go unchanged to DbAccessManager.
            if (this.Sql == null)
            {
                throw new InvalidOperationException(
                    Properties.MessageResources.ErrorInvalidPropertyNull.GetMessage(
                    GetType(),
                    "Sql")
                    );
            }

            // 選択肢データを検索
            DbCommandExecutor executor =
                DbAccessManager.GetDbCommandExecutor<DbCommandExecutor>(
                this.Container, this.DbCommandExecutorName);

            // 検索結果返却用のList
            IList<SelectableValue> result =
                executor.GetDataList<SelectableValue>(
                // SQLをコマンドに設定
                delegate(DbCommand command)
                {
                    // The delegate reads this.Sql when the executor invokes it, not when the
                    // delegate is created.
                    command.CommandText = this.Sql;
                },

                // 1行分のデータを生成
                delegate(System.Data.Common.DbDataRecord record,
                    DbColumnMappings mappings)
                {
                    // GetString does no conversion, so the display column must hold string data.
                    string displayName = record.GetString(
                        mappings.GetIndex(this.DisplayNameColumnName));
                    // The indexer returns the value as object, so its runtime type follows the
                    // provider's column type, and a database null arrives as DBNull.Value rather
                    // than null.
                    object value = record[
                        mappings.GetIndex(this.ValueColumnName)];
                    return new SelectableValue(displayName, value);
                }
                );
            return result;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Text;

namespace Ixlazo.DataCopy {
    /// <summary>
    /// <see cref="DataEntry"/> を管理するクラスです。
    /// </summary>
    public class DataEntryManager : IDataEntryManager {

        /// <summary>
        /// This maps each concrete property path to its entry, and a later entry with the same path
        /// replaces the earlier one.
        /// </summary>
        Dictionary<string, DataEntry> _propertyPathToEntry = new Dictionary<string, DataEntry>();
        /// <summary>
        /// This caches one accessor per parent entry. ReleaseEntry drops it so the accessor is
        /// rebuilt from the current value.
        /// </summary>
        Dictionary<DataEntry, IDataAccessor> _accessors = new Dictionary<DataEntry, IDataAccessor>();

        /// <summary>
        /// <see cref="DataEntryManager"/> が使用している <see cref="IDataContext"/> を取得または設定します。
        /// </summary>
        public IDataContext Context {
            get;
            set;
        }

        /// <summary>
        /// <see cref="DataEntryManager"/> が使用する <see cref="IDataAccessorFactory"/> を取得または設定します。
        /// </summary>
        [Dependency]
        public IDataAccessorFactory AccessorFactory {
            get;
            set;
        }

        /// <summary>
        /// ルート <see cref="DataEntry"/> を取得します。
        /// </summary>
        /// <remarks>
        /// ルート <see cref="DataEntry"/> を設定するには <see cref="RegisterRootEntry"/> を呼びます。
        /// </remarks>
        public DataEntry RootEntry {
            get;
            private set;
        }

        /// <summary>
        /// ルートデータにアクセスする <see cref="IDataAccessor"/> を取得または設定します。
        /// </summary>
        private IDataAccessor RootAccessor {
            get;
            set;
        }

        /// <summary>
        /// ルート <see cref="DataEntry"/> に値を設定します。
        /// </summary>
        /// <param name="holderType">保持している値の型。</param>
        /// <param name="value">ルートデータの値。</param>
        /// <exception cref="System.InvalidOperationException">
        /// ルート <see cref="DataEntry"/> がすでに設定されている場合にスローされます。
        /// </exception>
        public virtual void RegisterRootEntry(Type holderType, object value) {
            ArgumentChecker.CheckNotNull("holderType", holderType);

            // The root can be registered only once per manager.
            if (this.RootEntry != null) {
                throw new InvalidOperationException(
                    Properties.MessageResources.ErrorDataCopyRootEntryAlreadySet.GetMessage(
                    Context == null ? DataContextType.Unknown : Context.ContextType));
            }

            // The root entry uses the empty-string key, which is the only key RootDataAccessor
            // accepts.
            this.RootEntry = new DataEntry(this, "");
            this.RootAccessor = new RootDataAccessor(holderType, value);

            // The root path is built like any other entry's, giving it the path formed from the
            // empty key.
            this.RegisterEntry(this.RootEntry);
        }

        /// <summary><see cref="DataEntry"/> を 管理対象に登録します。</summary>
        /// <param name="entry">登録対象の <see cref="DataEntry"/>。</param>
        /// <exception cref="System.ArgumentNullException">引数<paramref name="entry"/>に
        /// null を指定した場合にスローされます。
        /// </exception>
        public virtual void RegisterEntry(DataEntry entry) {
            ArgumentChecker.CheckNotNull("entry", entry);

            this.SetPropertyPath(entry);
        }

        /// <summary>
        /// <see cref="DataEntry"/> を管理対象から外します。
        /// </summary>
        /// <param name="entry">外す <see cref="DataEntry" />。</param>
        /// <exception cref="System.ArgumentNullException">引数<paramref name="entry"/>に
        /// null を指定した場合にスローされます。
        /// </exception>
        public virtual void ReleaseEntry(DataEntry entry) {
            ArgumentChecker.CheckNotNull("entry", entry);

            // Context must be set before any release. Otherwise, SetValue with a changed value
            // fails here.
            if (this.Context == null) {
                throw new InvalidOperationException(Properties.MessageResources.ErrorInvalidPropertyNull.GetMessage(this.GetType(), "Context"));
            }

            // Child entries are reset and the cached accessor is removed, so later reads go
            // through the new value.
            entry.ResetChildEntries();
            this._accessors.Remove(entry);
        }

        /// <summary>
        /// <see cref="DataEntry"/> を使って
        /// <see cref="IDataAccessor"/> に値を設定します。
        /// </summary>
        /// <param name="entry">対象となる<see cref="DataEntry"/>。</param>
        /// <param name="newValue">設定する新しい値。</param>
        /// <exception cref="System.ArgumentNullException">引数<paramref name="entry"/>
        /// に、null を指定した場合にスローされます。
        /// </exception>
        public virtual void SetValue(DataEntry entry, object newValue) {
            ArgumentChecker.CheckNotNull("entry", entry);

            IDataAccessor accessor = this.GetTargetAccessor(entry);

            // 動的なキーをサポートしている場合のみ、値が存在しない場合も設定を行う
            // (DataEntry は動的に変更できないため)
            if (accessor.SupportsDynamicKey && !accessor.ContainsKey(entry.Key)) {
                accessor.SetValue(entry.Key, newValue);
                return;
            }

            // The old value is read first so a change can be detected after the write.
            object oldValue = accessor.GetValue(entry.Key);
            accessor.SetValue(entry.Key, newValue);

            // Value types compare by Equals, others by reference, so writing an equal but distinct
            // object still invalidates the child entries.
            if (!this.EqualsValue(oldValue, newValue)) {
                this.ReleaseEntry(entry);
            }
        }

        /// <summary>
        /// <see cref="DataAccessorBase{TKey}"/> で管理している値を取得します。
        /// </summary>
        /// <param name="entry">対象の<see cref="DataAccessor"/>。</param>
        /// <returns>取得した値。</returns>
        /// <exception cref="System.ArgumentNullException">引数<paramref name="entry"/>に
        /// null を指定した場合にスローされます。
        /// </exception>
        public virtual object GetValue(DataEntry entry) {
            ArgumentChecker.CheckNotNull("entry", entry);

            IDataAccessor accessor = this.GetTargetAccessor(entry);
            return accessor.GetValue(entry.Key);
        }

        /// <summary>
        /// 指定したエントリーに対してターゲットとなる <see cref="IDataAccessor"/> を取得します。
        /// </summary>
        /// <param name="entry">対象の<see cref="DataEntry"/>。</param>
        /// <exception cref="System.ArgumentNullException">引数<paramref name="entry"/>に
        /// null を指定した場合にスローされます。
        /// </exception>
        public virtual IDataAccessor GetTargetAccessor(DataEntry entry) {
            ArgumentChecker.CheckNotNull("entry", entry);

            // The root is served by the root accessor. Every other entry is read through its
            // parent's value accessor.
            if (object.ReferenceEquals(RootEntry, entry)) {
                return this.RootAccessor;
            } else {
                // A non-root entry without a parent is rejected here.
                ArgumentChecker.CheckNotNull("entry.Parent", entry.Parent);
                return this.GetValueAccessor(entry.Parent);
            }
        }

        /// <summary>
        /// 指定したエントリーに登録された値を管理している
        /// <see cref="IDataAccessor"/> を取得します。
        /// </summary>
        /// <param name="entry">対象となる <see cref="DataEntry"/>。</param>
        /// <exception cref="System.ArgumentNullException">引数<paramref name="entry"/>に
        /// null を指定した場合にスローされます。
        /// </exception>
        public virtual IDataAccessor GetValueAccessor(DataEntry entry) {
            ArgumentChecker.CheckNotNull("entry", entry);
            IDataAccessor accessor;
            if (!this._accessors.TryGetValue(entry, out accessor)) {
                // The accessor is created on first use from the parent's holder type and the
                // entry's cached value, then reused until released.
                accessor = this.CreateDataAccessor(entry);
                this._accessors.Add(entry, accessor);
            }
            return accessor;
        }

        /// <summary>
        /// <paramref name="entry"/> が参照する値するのに使用する
        /// <see cref="IDataAccessor"/> を作成します。
        /// </summary>
        /// <param name="entry">作成するアクセッサによって参照されるエントリ。</param>
        /// <returns>作成した <see cref="IDataAccessor"/>。</returns>
        protected IDataAccessor CreateDataAccessor(DataEntry entry) {
            IDataAccessor baseAccessor = this.GetTargetAccessor(entry);
            // The declared holder type is used, not the runtime type of the value.
            Type holderType = baseAccessor.GetHolderType(entry.Key);
            return this.AccessorFactory.CreateDataAccessor(holderType, entry.CachedValue);
        }

        /// <summary>
        /// プロパティパスから <see cref="DataEntry"/> を取得します。
        /// </summary>
        /// <param name="propertyPath">プロパティパス。</param>
        /// <returns>
        /// 取得した <see cref="DataEntry"/>、 取得できない場合は null。
        /// </returns>
        public virtual DataEntry GetDataEntry(string propertyPath) {
            ArgumentChecker.CheckNotNull("propertyPath", propertyPath);
            DataEntry entry;
            // An unknown path returns null rather than throwing.
            this._propertyPathToEntry.TryGetValue(propertyPath, out entry);
            return entry;
        }

        #region PropertyPath

        /// <summary>
        /// <see cref="DataEntry"/> のプロパティパスを設定します。
        /// </summary>
        /// <param name="entry">プロパティパスを設定する <see cref="DataEntry"/>。</param>
        protected virtual void SetPropertyPath(DataEntry entry) {

            string propertyPath = this.BuildPropertyPath(entry);

            // 抽象プロパティパスの構築
            string abstractPropertyPath = this.BuildAbstractPropertyPath(entry);

            // Both paths are stored on the entry before it becomes reachable through the path map.
            entry.SetPropertyPath(propertyPath, abstractPropertyPath);

            // プロパティパスのキャッシュ

            this._propertyPathToEntry[propertyPath] = entry;
        }

        /// <summary>
        /// <see cref="DataEntry"/> にアクセスするのに使われる抽象プロパティパスを作成します。
        /// </summary>
        /// <param name="entry">作成する <see cref="DataEntry"/>。</param>
        /// <returns>作成した抽象プロパティパス。</returns>
        protected virtual string BuildAbstractPropertyPath(DataEntry entry) {
            string parentPath = null;
            if (entry.Parent != null) {
                parentPath = entry.Parent.AbstractPropertyPath;
            }

            string key;

            // Abstract paths replace list positions with "[]", so every element of one list shares
            // the same abstract path.
            switch (DataEntryUtility.GetTargetKeyType(entry)) {
                case DataAccessKeyType.Index:
                case DataAccessKeyType.PrimaryKeyValues:
                    key = "[]";
                    break;
                case DataAccessKeyType.Name:
                    key = entry.Key as string;
                    break;
                default:
                    // Unknown key types yield a visible marker instead of throwing.
                    key = "<Error:" + entry.Key + ">";
                    break;
            }

            return Reflection.PropertyPathUtility.Combine(parentPath, key);
        }

        /// <summary>
        /// <see cref="DataEntry"/> にアクセスするのに使われるプロパティパスを作成します。
        /// </summary>
        /// <param name="entry">作成する <see cref="DataEntry"/>。</param>
        /// <returns>作成したプロパティパスへアクセス。</returns>
        protected virtual string BuildPropertyPath(DataEntry entry) {
            string parentPath = null;
            if (entry.Parent != null) {
                parentPath = entry.Parent.PropertyPath;
            }

            string key;

            switch (DataEntryUtility.GetTargetKeyType(entry)) {
                case DataAccessKeyType.Index:
                    // Index keys are cast directly, so they must be boxed ints.
                    key = Reflection.PropertyPathUtility.GetListElementPropertyName((int)entry.Key);
                    break;
                case DataAccessKeyType.PrimaryKeyValues:
                    // Primary-key entries are addressed by their current position, so their path
                    // follows the list order.
                    key = Reflection.PropertyPathUtility.GetListElementPropertyName(DataEntryUtility.GetIndex(entry));
                    break;
                case DataAccessKeyType.Name:
                    key = entry.Key as string;
                    break;
                default:
                    key = "<Error:" + entry.Key + ">";
                    break;
            }

            return Reflection.PropertyPathUtility.Combine(parentPath, key);
        }

        #endregion

        #region private

        /// <summary>値の同一性を判定します</summary>
        /// <param name="value1">判定する値 1。</param>
        /// <param name="value2">判定する値 2。</param>
        /// <remarks>
        /// 値が値型（<see cref="System.ValueType"/>）の場合は
        /// 等値性で判定を行い、それ以外の場合は参照比較を行います
        /// </remarks>
        protected virtual bool EqualsValue(object value1, object value2) {
            // A boxed value is compared with Equals. For example, two boxed 5s are equal even
            // though they are different objects.
            if (value1 is ValueType) {
                return object.Equals(value1, value2);
            } else {
                return object.ReferenceEquals(value1, value2);
            }
        }

        #endregion

    }
}

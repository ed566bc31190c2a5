/*
 * Represents one node in a tree of data entries, each addressed by a key under its parent, reading
 * and writing its value through an IDataEntryManager. A child's Target is its parent's cached
 * value, so walking down the tree fetches each level's value once. Children are created lazily
 * from the keys of the value accessor the manager returns, stored by key, and registered with the
 * manager; removing them releases them again. Call ResetChildEntries after the value changes,
 * since the cache and existing children are not refreshed otherwise.
 */
using System;
using System.Collections.Generic;
using Ixlazo.Properties;
using Ixlazo.TreeModel;

namespace Ixlazo.DataCopy
{
    /// <summary>
    ///  DataEntry 代表物件的副本目標屬性的參照 資料存取程式。
    /// </summary>
    public class DataEntry : ITreeNode<DataEntry>
    {
        /// <summary>
        /// Kept apart from _cachedValue so that a null value is also cached and not fetched again;
        /// only ResetChildEntries clears it.
        /// </summary>
        private bool _isCached;
        private object _cachedValue;

        /// <summary>
        /// 取得或設定資料輸入管理。
        /// </summary>
        /// <value>資料輸入管理。</value>
        public IDataEntryManager EntryManager { get; private set; }

        /// <summary>
        /// 取得或設定條目鍵名。
        /// </summary>
        /// <value>條目鍵。</value>
        /// <remarks>
        /// 在一些集合類型中，它可能與屬性名稱不同。
        /// </remarks>
        public object Key { get; private set; }

        /// <summary>
        ///  取得或設定父條目。
        /// </summary>
        /// <value>父輸入。</value>
        public DataEntry Parent { get; private set; }

        /// <summary>
        ///  取得或設定屬性路徑。
        /// </summary>
        /// <value>屬性路徑</value>
        public string PropertyPath { get; private set; }

        /// <summary>
        ///  取得或設定抽象屬性路徑。
        /// </summary>
        /// <value>抽象屬性路徑。</value>
        public string AbstractPropertyPath { get; private set; }

        /// <summary>
        /// Child entries keyed by their Key, so there is at most one child per key under Dictionary
        /// key equality.
        /// </summary>
        private Dictionary<object, DataEntry> _nodes = new Dictionary<object, DataEntry>();

        /// <summary>
        ///  初始化 <see cref="T:Ixlazo.DataCopy.DataEntry" /> 類別的新執行個體。
        /// </summary>
        /// <param name="entryManager">資料輸入管理物件。</param>
        /// <param name="key">條目鍵。</param>
        public DataEntry(IDataEntryManager entryManager, object key)
        {
            // Key must be non-null because it becomes the dictionary key in the parent's _nodes
            // and the source of Name.
            ArgumentChecker.CheckNotNull("entryManager", entryManager);
            ArgumentChecker.CheckNotNull("key", key);

            this.EntryManager = entryManager;
            this.Key = key;
        }

        /// <summary>
        ///  返回條目名稱。
        /// </summary>
        /// <value>條目名稱。</value>
        public string Name
        {
            // A Key of 3 gives "3"; Key is never null here because the constructor rejects null.
            get { return Convert.ToString(this.Key); }
        }

        /// <summary>
        ///  返回父條目的 <see cref="CachedValue" />。
        /// </summary>
        /// <value>目標物件。</value>
        public object Target
        {
            get
            {
                // A root entry has no parent, so its Target is null.
                if (this.Parent == null) { return null; }
                // Reads the parent's cached value, so sibling entries share one read of the
                // parent's value.
                return this.Parent.CachedValue;
            }
        }

        /// <summary>
        ///  返回子輸入。
        /// </summary>
        /// <value>子輸入。</value>
        public IEnumerable<DataEntry> Nodes
        {
            // Lazy: keys are read only as the caller enumerates, and each child is created and
            // registered on its first visit, then reused on later passes.
            get
            {
                // 值不為 null 時，為存取器的每個鍵傳回子條目。
                if (this.CachedValue != null)
                {
                    IDataAccessor accessor = this.EntryManager.GetValueAccessor(this);

                    foreach (object key in accessor.Keys)
                    {
                        yield return this.GetOrCreateChildEntry(key);
                    }
                }
            }
        }

        /// <summary>
        ///  取得或設定條目值。
        /// </summary>
        /// <value>條目值。</value>
        /// <remarks>
        ///  在子項目建立後修改值可能會使現存子項目無效。
        /// </remarks>
        public object Value
        {
            get { return this.EntryManager.GetValue(this); }
            // Writes through the manager but leaves CachedValue untouched; it keeps returning the
            // old value until ResetChildEntries runs.
            set { this.EntryManager.SetValue(this, value); }
        }

        /// <summary>
        ///  返回條目值。只有第一次呼叫時取得 <see cref="Value"/> 並保留，之後返回保留的值。
        /// </summary>
        /// <value>緩衝條目值。</value>
        public object CachedValue
        {
            get
            {
                // 僅在第一次呼叫時取得並保留目前的條目值。
                if (!this._isCached)
                {
                    this._cachedValue = this.Value;
                    this._isCached = true;
                }
                return this._cachedValue;
            }
        }

        /// <summary>
        ///  設置屬性路徑和抽象屬性路徑。
        /// </summary>
        /// <param name="propertyPath">屬性路徑複製目標的屬性。</param>
        /// <param name="abstractPropertyPath">抽象屬性路徑。</param>
        /// <exception cref="T:System.InvalidOperationException">
        ///  屬性路徑和抽象屬性路徑已設置。
        /// </exception>
        public void SetPropertyPath(string propertyPath, string abstractPropertyPath)
        {
            ArgumentChecker.CheckNotNull("propertyPath", propertyPath);
            ArgumentChecker.CheckNotNull("abstractPropertyPath", abstractPropertyPath);

            // Paths can be set only once: a second call throws even when it passes the same paths.
            if (this.PropertyPath != null || this.AbstractPropertyPath != null)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorDataCopyPropertyPathAlreadySetOnEntry.GetMessage(
                        this.PropertyPath,
                        this.AbstractPropertyPath,
                        propertyPath,
                        abstractPropertyPath));
            }

            this.PropertyPath = propertyPath;
            this.AbstractPropertyPath = abstractPropertyPath;
        }

        /// <summary>
        ///  重置子事項。
        /// </summary>
        public void ResetChildEntries()
        {
            // 清除快取的條目值。
            this._isCached = false;
            // Dropping the cache makes the next CachedValue read fetch the current value from the
            // manager.
            this._cachedValue = null;

            // 移除所有現存子條目。
            foreach (DataEntry entry in new List<DataEntry>(this._nodes.Values))
            {
                // Iterates over a copy because RemoveChildEntry removes from _nodes, and changing
                // a Dictionary during its enumeration throws.
                this.RemoveChildEntry(entry);
            }
        }

        /// <summary>
        ///  取得子鍵條目。
        /// </summary>
        /// <param name="key">條目鍵。</param>
        /// <returns>
        /// <para>子條目。</para>
        /// <para>子節點條目不存在時為 NULL。</para>
        /// </returns>
        public DataEntry GetChildEntry(object key)
        {
            // Returns null instead of a child when the manager gives no accessor or the accessor
            // lacks the key; an existing child for the key is reused.
            IDataAccessor accessor = this.EntryManager.GetValueAccessor(this);

            DataEntry entry = null;
            if (accessor != null)
            {
                if (accessor.ContainsKey(key))
                {
                    entry = this.GetOrCreateChildEntry(key);
                }
            }

            return entry;
        }

        /// <summary>
        ///  取得或建立子條目。
        /// </summary>
        /// <param name="key">條目鍵。</param>
        /// <returns>子條目。</returns>
        protected DataEntry GetOrCreateChildEntry(object key)
        {
            DataEntry child;
            // Reusing the stored child keeps repeated lookups on the same instance and registers
            // it with the manager only once.
            if (!this._nodes.TryGetValue(key, out child))
            {
                child = this.CreateChildEntry(key);
                this.AddChildEntry(child);
            }

            return child;
        }

        /// <summary>
        ///  建立子條目。
        /// </summary>
        /// <param name="key">條目鍵。</param>
        /// <returns>新子條目。</returns>
        protected virtual DataEntry CreateChildEntry(object key)
        {
            // Subclasses can override this to build a derived entry type; the new child shares
            // this entry's manager.
            DataEntry entry = new DataEntry(this.EntryManager, key);
            return entry;
        }

        /// <summary>
        ///  新增子條目。
        /// </summary>
        /// <param name="entry">子條目。</param>
        protected virtual void AddChildEntry(DataEntry entry)
        {
            // Parent is linked before the manager is told about the entry, so RegisterEntry sees a
            // fully linked child; Add throws if the key is already present.
            entry.Parent = this;
            this._nodes.Add(entry.Key, entry);

            // 將子條目註冊到資料輸入管理。
            this.EntryManager.RegisterEntry(entry);
        }

        /// <summary>
        ///  移除子條目。
        /// </summary>
        /// <param name="entry">子條目。</param>
        protected virtual void RemoveChildEntry(DataEntry entry)
        {
            DataEntry registered;
            // Only the instance stored under the key is removed; a different entry with an equal
            // key leaves _nodes and the manager unchanged.
            if (this._nodes.TryGetValue(entry.Key, out registered))
            {
                if (object.ReferenceEquals(entry, registered))
                {
                    // Unlinks and removes the child before releasing it, the reverse of
                    // AddChildEntry's steps.
                    entry.Parent = null;
                    this._nodes.Remove(entry.Key);

                    // 從資料輸入管理釋放子條目。
                    this.EntryManager.ReleaseEntry(entry);
                }
            }
        }
    }
}

/*
 * Static helpers that answer questions about a DataEntry by going through its EntryManager, which
 * supplies the value accessor, the target accessor, the context and the root entry. Methods named
 * Try... return null, 0, false, None or Unknown when the entry, its manager or its accessor is
 * missing. The other methods check their arguments with ArgumentChecker and assume the accessor
 * exists. Key-level questions such as writability, holder type, type converter and index pass
 * entry.Key to the target accessor. Counts, data type and dynamic-key support come from the value
 * accessor.
 */
using System.ComponentModel;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// DataCopy で使用するユーティリティを提供するクラスです。
    /// </summary>
    public static class DataEntryUtility
    {
        /// <summary>
        /// エントリがルートエントリとして扱われるかを調べます。
        /// ルートエントリ以外をルートエントリに設定した場合は、
        /// ルートエントリに設定したエントリがルートエントリ扱いになります。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>ルートエントリ扱いの場合は true 、そうでない場合は false 。</returns>
        public static bool HasRootEntry(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);

            if (entry == null || entry.EntryManager == null)
                return false;

            // True when the manager's current root is this entry or one of its ancestors, so an
            // inner entry set as the root counts with all that lies below it.
            DataEntry root = entry.EntryManager.RootEntry;
            // Example: with root R and parent chain B → A → R, the walk visits B, then A, then R
            // and returns true. An entry outside R's subtree reaches a null Parent and returns
            // false.
            for (DataEntry node = entry; node != null; node = node.Parent)
            {
                if (object.ReferenceEquals(node, root))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 管理下のデータの数を取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>管理下のデータの数。</returns>
        public static int TryGetKeyCount(DataEntry entry)
        {
            if (entry == null)
                return 0;

            // The result is 0 both for an empty accessor and for an entry with no manager or
            // accessor, so callers cannot tell these cases apart.
            IDataAccessor accessor = TryGetValueAccessor(entry);
            if (accessor == null)
                return 0;

            return accessor.Count;
        }

        /// <summary>
        /// 動的データキーのデータに対応しているかを調べます。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>対応している場合は true 、そうでない場合は false 。</returns>
        public static bool SupportsDynamicKey(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);

            IDataAccessor accessor = TryGetValueAccessor(entry);
            // False when no value accessor is available, as well as when the accessor reports no
            // support.
            return (accessor != null && accessor.SupportsDynamicKey);
        }

        /// <summary>
        /// エントリが扱うデータのキーの種類を取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>キーの種類。</returns>
        public static DataAccessKeyType GetKeyType(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);

            IDataAccessor accessor = TryGetValueAccessor(entry);
            // None here means that no accessor was found, not a key type reported by an accessor.
            return accessor == null ? DataAccessKeyType.None : accessor.KeyType;
        }

        /// <summary>
        /// エントリのコピー先が扱うデータのキーの種類を取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>キーの種類。</returns>
        public static DataAccessKeyType GetTargetKeyType(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);

            // Unlike GetKeyType, this uses the target accessor and has no fallback value, so the
            // manager must return an accessor for this entry.
            IDataAccessor accessor = GetTargetAccessor(entry);
            return accessor.KeyType;
        }

        /// <summary>
        /// エントリに対応するキーの位置を取得します。
        /// </summary>
        /// <param name="entry">エントリの位置を取得するエントリ。</param>
        /// <returns>エントリに対応するキーの位置を取得します、-1 は対応するキーが見つからなかったことを示します。</returns>
        public static int GetIndex(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);
            IDataAccessor accessor = GetTargetAccessor(entry);
            // Positions follow the accessor's key enumeration order, and keys are compared with
            // object.Equals. Example: keys "A", "B", "C" with entry.Key "B" give 1, and a key that
            // is not present gives -1. When keys repeat, the first match is returned.
            int index = 0;
            foreach (object key in accessor.Keys)
            {
                if (object.Equals(entry.Key, key))
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// エントリで示されるキーが指すデータに書き込み可能かを調べます。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>書き込み可能な場合は true 、そうでない場合は false。</returns>
        public static bool CanWrite(DataEntry entry)
        {
            if (entry == null)
                return false;

            // Uses the Try variant, so an entry that is neither the root nor attached to a parent
            // yields false instead of throwing.
            IDataAccessor accessor = TryGetTargetAccessor(entry);
            return accessor == null ? false : accessor.CanWrite(entry.Key);
        }

        /// <summary>
        /// 指定したキーのデータを扱うかどうかを判断します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <param name="key">キー。</param>
        /// <returns>データを扱う場合は true、扱わない場合は false。</returns>
        public static bool ContainsKey(DataEntry entry, object key)
        {
            if (entry == null)
                return false;

            IDataAccessor accessor = TryGetValueAccessor(entry);
            // Asks the value accessor, whereas CanWrite asks the target accessor.
            return accessor == null ? false : accessor.ContainsKey(key);
        }

        /// <summary>
        /// 要素がコピー対象かどうかを調べます。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>データをコピーする場合は true、コピーしない場合は false。</returns>
        public static bool IsCopyTarget(DataEntry entry)
        {
            if (entry == null)
                return false;

            IDataContext context = TryGetContext(entry);
            // The decision belongs to the context; an entry with no context is never treated as a
            // copy target.
            return context == null ? false : context.IsCopyTarget(entry);
        }

        /// <summary>
        /// 型変換アルゴリズムを取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>エントリに対応する型の型変換アルゴリズム。</returns>
        public static TypeConverter GetTypeConverter(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);
            IDataAccessor accessor = GetTargetAccessor(entry);
            // The target accessor chooses the converter per key.
            return accessor.GetTypeConverter(entry.Key);
        }

        /// <summary>
        /// コンテキスト情報を取得します。
        /// 取得できなかった場合は null を返します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>The context.</returns>
        public static IDataContext TryGetContext(DataEntry entry)
        {
            if (entry == null)
                return null;

            if (entry.EntryManager == null)
                return null;

            // The context may itself be null, and TryGetContextType maps that case to Unknown.
            return entry.EntryManager.Context;
        }

        /// <summary>
        /// コンテキストの型を取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>コンテキストの型。</returns>
        public static DataContextType TryGetContextType(DataEntry entry)
        {
            IDataContext context = TryGetContext(entry);
            return context == null ? DataContextType.Unknown : context.ContextType;
        }

        /// <summary>
        /// エントリに対応するデータの型を取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>エントリに対応するデータの型。</returns>
        public static DataAccessDataType GetDataType(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);
            // A missing manager or accessor still gives None rather than throwing; only a null
            // entry fails the check.
            IDataAccessor accessor = TryGetValueAccessor(entry);
            return accessor == null ? DataAccessDataType.None : accessor.DataType;
        }

        /// <summary>
        /// エントリに対応するデータの型を取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>エントリに対応するデータの型。</returns>
        public static DataAccessDataType TryGetDataType(DataEntry entry)
        {
            // This null check is the only difference from GetDataType, and it avoids the
            // ArgumentChecker exception.
            if (entry == null)
                return DataAccessDataType.None;
            return GetDataType(entry);
        }

        /// <summary>
        /// エントリの値を格納するデータの型を取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>エントリの値を格納するデータの型。</returns>
        public static System.Type GetHolderType(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);
            IDataAccessor accessor = GetTargetAccessor(entry);
            // The holder type is the declared storage type for the key. It can differ from the
            // runtime type of the current value, which GetValueType reports.
            return accessor.GetHolderType(entry.Key);
        }

        /// <summary>
        /// エントリの値を格納するデータの型を取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>エントリの値を格納するデータの型。対応する場合はそれに設定された型情報が返されます。</returns>
        public static System.Type TryGetHolderType(DataEntry entry)
        {
            if (entry == null)
                return null;

            // Null for a detached entry, as decided by TryGetTargetAccessor, where GetHolderType
            // would throw.
            IDataAccessor accessor = TryGetTargetAccessor(entry);
            if (accessor == null)
                return null;
            return accessor.GetHolderType(entry.Key);
        }

        /// <summary>
        /// エントリの値の型を取得します。
        /// 値が null の場合は、値を格納するデータの型に設定されます。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>エントリの値の型。</returns>
        public static System.Type GetValueType(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);
            // A null value has no runtime type, so the holder type is used instead. Otherwise the
            // actual type is returned: a key whose holder type is object but whose value is a
            // string yields typeof(string).
            if (entry.Value == null)
                return GetHolderType(entry);
            return entry.Value.GetType();
        }

        /// <summary>
        /// エントリの値の型を取得します。
        /// 値が null の場合は、値を格納するデータの型から判定して設定します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>エントリの値の型。</returns>
        public static System.Type TryGetValueType(DataEntry entry)
        {
            if (entry == null)
                return null;
            // Falls back to TryGetHolderType, so the result can still be null for a detached
            // entry.
            if (entry.Value == null)
                return TryGetHolderType(entry);
            return entry.Value.GetType();
        }

        /// <summary>
        /// ルートエントリからの相対のパスを取得して返します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>ルートエントリからの相対のパス。</returns>
        public static string TryGetPropertyPath(DataEntry entry)
        {
            if (entry == null)
                return null;
            return entry.PropertyPath;
        }

        /// <summary>
        /// 値の管理を行うアクセッサを取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>The value Accessor.</returns>
        public static IDataAccessor TryGetValueAccessor(DataEntry entry)
        {
            // Null when the entry has no manager; the manager itself may also return null.
            if (entry == null || entry.EntryManager == null)
                return null;
            IDataEntryManager manager = entry.EntryManager;
            return manager.GetValueAccessor(entry);
        }

        /// <summary>
        /// コピー処理の際に使用するアクセッサを取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>The target Accessor.</returns>
        public static IDataAccessor GetTargetAccessor(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);
            // Unlike TryGetTargetAccessor, this does not require the entry to be the root or to
            // have a parent.
            ArgumentChecker.CheckNotNull("entry.EntryManager", entry.EntryManager);
            IDataEntryManager manager = entry.EntryManager;
            IDataAccessor accessor = manager.GetTargetAccessor(entry);
            return accessor;
        }

        /// <summary>
        /// コピー処理の際に使用するアクセッサを取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>アクセッサ。取得できない場合は null 。</returns>
        public static IDataAccessor TryGetTargetAccessor(DataEntry entry)
        {
            if (entry == null || entry.EntryManager == null)
                return null;
            // Only the manager's root entry may lack a parent. Any other entry without a parent
            // gets null here.
            if (!IsRootEntry(entry) && entry.Parent == null)
                return null;

            IDataEntryManager manager = entry.EntryManager;
            return manager.GetTargetAccessor(entry);
        }

        /// <summary>
        /// ルートエントリかどうかを判断します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>ルートエントリの場合は true 、そうでない場合は false 。</returns>
        private static bool IsRootEntry(DataEntry entry)
        {
            if (entry == null || entry.EntryManager == null)
                return false;

            // Compares by reference, so only the exact instance held as RootEntry counts. Unlike
            // HasRootEntry, descendants of the root return false.
            return object.ReferenceEquals(entry.EntryManager.RootEntry, entry);
        }

        /// <summary>
        /// エントリに設定されているコピーコンテキストを取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>コピーコンテキスト。</returns>
        public static IDataCopyContext GetCopyContext(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);
            ArgumentChecker.CheckNotNull("entry.EntryManager", entry.EntryManager);
            // Each link of the chain is checked in turn, so the exception names the first link
            // that is missing.
            ArgumentChecker.CheckNotNull("entry.EntryManager.Context", entry.EntryManager.Context);
            ArgumentChecker.CheckNotNull("entry.EntryManager.Context.CopyContext", entry.EntryManager.Context.CopyContext);
            return entry.EntryManager.Context.CopyContext;
        }

        /// <summary>
        /// エントリに設定されているルートエントリを取得します。
        /// </summary>
        /// <param name="entry">エントリ。</param>
        /// <returns>ルートエントリ。</returns>
        public static DataEntry GetRootEntry(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);
            ArgumentChecker.CheckNotNull("entry.EntryManager", entry.EntryManager);
            // As in GetCopyContext, the exception names whichever link is null first.
            ArgumentChecker.CheckNotNull("entry.EntryManager.RootEntry", entry.EntryManager.RootEntry);
            return entry.EntryManager.RootEntry;
        }
    }
}

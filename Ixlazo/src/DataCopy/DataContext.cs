/*
 * Holds the settings for one side of a data copy: types to create for given property paths, and
 * target and ignore property path lists. IsCopyTarget tests each entry against those lists, and
 * setting EntryManager points the manager back at this context. Paths are format-checked when
 * registered and matched later, once per entry.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.Reflection;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// コピー元またはコピー先の一方のデータを扱う <see cref="IDataContext"/> の実装です。
    /// </summary>
    /// <remarks>
    /// <para>
    /// コピー対象のプロパティパスが登録されていない場合、無視するプロパティパスとその子孫を除いた
    /// すべてのエントリがコピー対象です。
    /// </para>
    /// <para>
    /// コピー対象のプロパティパスが登録されている場合、そのいずれかと同じか、その祖先または子孫にあたる
    /// エントリだけがコピー対象です（無視するプロパティパスが優先されます）。
    /// </para>
    /// <para>
    /// "[]" を含むプロパティパスはエントリの抽象プロパティパスと、それ以外はエントリのプロパティパスと比較します。
    /// </para>
    /// </remarks>
    public class DataContext : IDataContext
    {
        /// <summary>
        /// Backing field, so the setter can hand this context to the manager.
        /// </summary>
        private IDataEntryManager _entryManager;
        /// <summary>
        /// Keyed by exact string. A second registration for the same path replaces the first.
        /// </summary>
        private readonly Dictionary<string, Type> _instantiationTypes = new Dictionary<string, Type>();
        /// <summary>
        /// Kept in registration order. Duplicates do no harm because matching stops at the first
        /// hit.
        /// </summary>
        private readonly List<string> _targetPropertyPaths = new List<string>();
        private readonly List<string> _ignorePropertyPaths = new List<string>();

        /// <summary>
        /// このデータを含むコピー処理の <see cref="IDataCopyContext"/> を取得または設定します。
        /// </summary>
        public IDataCopyContext CopyContext { get; set; }

        /// <summary>
        /// コピー元かコピー先かを取得または設定します。
        /// </summary>
        public DataContextType ContextType { get; set; }

        /// <summary>
        /// このデータのエントリを管理する <see cref="IDataEntryManager"/> を取得または設定します。
        /// </summary>
        /// <remarks>
        /// 設定した <see cref="IDataEntryManager"/> の <see cref="IDataEntryManager.Context"/> にはこのインスタンスが設定されます。
        /// </remarks>
        [Dependency]
        public IDataEntryManager EntryManager
        {
            get { return _entryManager; }
            set
            {
                _entryManager = value;
                // The manager needs its context before any entry is released or tested as a copy
                // target.
                if (value != null)
                {
                    value.Context = this;
                }
            }
        }

        /// <summary>
        /// プロパティパスのデータを作成するときの型を登録します。
        /// </summary>
        /// <param name="propertyPath">プロパティパス、または抽象プロパティパス。</param>
        /// <param name="instantiationType">作成する型。</param>
        public void RegisterInstantiationType(string propertyPath, Type instantiationType)
        {
            ArgumentChecker.CheckNotNull("propertyPath", propertyPath);
            ArgumentChecker.CheckNotNull("instantiationType", instantiationType);

            // Indexer assignment overwrites an existing key instead of throwing as Add would.
            _instantiationTypes[propertyPath] = instantiationType;
        }

        /// <summary>
        /// プロパティパスに登録された型を取得します。
        /// </summary>
        /// <param name="propertyPath">プロパティパス、または抽象プロパティパス。</param>
        /// <returns>登録された型。登録されていない場合は null。</returns>
        public Type GetInstantiationType(string propertyPath)
        {
            Type result;
            // Checking for null first returns null rather than letting TryGetValue throw
            // ArgumentNullException on a null key.
            if (propertyPath == null || !_instantiationTypes.TryGetValue(propertyPath, out result))
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// コピー対象のプロパティパスを登録します。
        /// </summary>
        /// <param name="propertyPath">プロパティパス。</param>
        public void RegisterTargetPropertyPath(string propertyPath)
        {
            PropertyPathUtility.CheckPropertyPath("propertyPath", propertyPath);
            // Format is validated at registration, so a malformed path fails here rather than
            // inside IsCopyTarget.
            _targetPropertyPaths.Add(propertyPath);
        }

        /// <summary>
        /// コピーしないプロパティパスを登録します。
        /// </summary>
        /// <param name="propertyPath">プロパティパス。</param>
        public void RegisterIgnorePropertyPath(string propertyPath)
        {
            PropertyPathUtility.CheckPropertyPath("propertyPath", propertyPath);
            _ignorePropertyPaths.Add(propertyPath);
        }

        /// <summary>
        /// エントリがコピー対象かどうかを判定します。
        /// </summary>
        /// <param name="entry">判定するエントリ。</param>
        /// <returns>コピー対象の場合は true、それ以外の場合は false。</returns>
        public bool IsCopyTarget(DataEntry entry)
        {
            ArgumentChecker.CheckNotNull("entry", entry);

            // Ignore paths are tested before any target path, which is what gives them priority.
            foreach (var ignorePath in _ignorePropertyPaths)
            {
                var path = GetComparedPath(ignorePath, entry);
                // With ignore path "Customer", the entry "Customer" is excluded by the equality
                // test, and the second test excludes descendant entries such as "Customer.Name".
                if (string.Equals(path, ignorePath) || PropertyPathUtility.IsDescendantPropertyPath(ignorePath, path))
                {
                    return false;
                }
            }

            // An empty target list means every entry not ignored is copied, not that nothing is.
            if (_targetPropertyPaths.Count == 0)
            {
                return true;
            }

            foreach (var targetPath in _targetPropertyPaths)
            {
                var path = GetComparedPath(targetPath, entry);
                // The descendant test runs in both directions. Target "Order.Lines" therefore
                // accepts its ancestor "Order", itself, and descendants such as
                // "Order.Lines.Item".
                if (string.Equals(path, targetPath) ||
                    PropertyPathUtility.IsDescendantPropertyPath(targetPath, path) ||
                    PropertyPathUtility.IsDescendantPropertyPath(path, targetPath))
                {
                    return true;
                }
            }
            // Targets exist, but none equals, contains or lies inside this entry's path.
            return false;
        }

        /// <summary>
        /// 登録されたプロパティパスと比較するエントリのパスを取得します。
        /// </summary>
        /// <param name="registeredPath">登録されたプロパティパス。</param>
        /// <param name="entry">エントリ。</param>
        /// <returns>"[]" だけを含むパスには抽象プロパティパス、それ以外はプロパティパス。</returns>
        private static string GetComparedPath(string registeredPath, DataEntry entry)
        {
            // IsValidAbstractPropertyPath picks the form. A registered path containing "[]" is
            // compared with the entry's abstract property path, and any other path with its
            // concrete property path.
            return PropertyPathUtility.IsValidAbstractPropertyPath(registeredPath)
                ? entry.AbstractPropertyPath
                : entry.PropertyPath;
        }
    }
}

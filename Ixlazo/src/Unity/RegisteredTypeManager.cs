/*
 * Records, for each Unity container, which types were registered under which names by listening to
 * the container's registration events. It answers key, type and registration queries for this
 * container alone or together with its ancestors. Initialize subscribes both events to
 * RegisterType, which updates the type-to-names map, and Remove unsubscribes them. Ancestor
 * queries walk the chain formed by Parent, which finds the manager of the parent container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Ixlazo.Logging;
using Ixlazo.Properties;
using Ixlazo.Utilities;
using Ixlazo.TreeModel;
using Ixlazo.Collections;

namespace Ixlazo.Unity
{
    /// <summary>
    /// <para>
    /// <see cref="UnityContainer"/>で「登録された際に発行されるイベント」を使って、登録済みの型を取得・管理します。
    /// </para>
    /// <para>
    /// <see cref="UnityContainer.Parent"/>を経由して他コンテナの登録済み型を取得するためのメソッドとして、
    /// <see cref="GetAllKeys(Type)"/>、<see cref="AllTypes"/>プロパティ、<see cref="IsRegistered(Type)"/>、
    /// <see cref="IsRegistered(Type, string)"/>メソッドを提供しています。
    /// </para>
    /// </summary>
    public class RegisteredTypeManager : UnityContainerExtension, ITreeNode<RegisteredTypeManager>
    {
        /// <summary>
        /// ログ。
        /// </summary>
        private static ILogger _log;

        /// <summary>
        /// ログ。
        /// 初期化完了している場合のみ動作する。
        /// </summary>
        private static ILogger Log
        {
            get
            {
                // The logger is fetched lazily and only after LogManager reports that it is
                // initialized. Before that this returns null, and once fetched the logger is
                // cached and shared by all instances.
                if (_log == null && LogManager.Initialized)
                {
                    _log = LogManager.GetLogger();
                }
                return _log;
            }
        }

        /// <summary>
        /// Maps each registered type to the names it was registered under, in order of last
        /// registration and with no duplicates. A null name is stored like any other name and is
        /// the one IsRegistered(Type) looks for.
        /// </summary>
        private Dictionary<Type, List<string>> _registeredKeys = new Dictionary<Type, List<string>>();

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        protected override void Initialize()
        {
            if (Log != null)
            {
                UnityContainerExtensionUtility.LogMessage(Log, GetType(), Container);
            }

            // Only registrations made after these subscriptions are recorded, so anything
            // registered before the extension was added is never seen.
            Context.Registering += OnRegistering;
            Context.RegisteringInstance += OnRegisteringInstance;
        }

        /// <summary>
        /// Unityコンテナからこの拡張を削除する前に行うべき処理(イベントの登録解除)を行います。
        /// </summary>
        public override void Remove()
        {
            // The events are unsubscribed before base.Remove, and the recorded map is left
            // unchanged.
            Context.Registering -= OnRegistering;
            Context.RegisteringInstance -= OnRegisteringInstance;
            base.Remove();
        }

        /// <summary>
        /// インスタンス登録される時の情報を記録します。
        /// </summary>
        private void OnRegisteringInstance(object sender, RegisterInstanceEventArgs e)
        {
            RegisterType(e.RegisteredType, e.Name);
        }

        /// <summary>
        /// 登録される時の情報を記録します。
        /// </summary>
        private void OnRegistering(object sender, RegisterEventArgs e)
        {
            // Type registrations are keyed by TypeFrom, while instance registrations are keyed by
            // RegisteredType.
            RegisterType(e.TypeFrom, e.Name);
        }

        /// <summary>
        /// 登録した場合の処理
        /// </summary>
        private void RegisterType(Type type, string name)
        {
            List<string> keys = null;
            if (!_registeredKeys.TryGetValue(type, out keys))
            {
                keys = new List<string>();
                _registeredKeys.Add(type, keys);
            }
            // Registering a name again removes its old entry and appends it at the end. For
            // example, registering IFoo as "a", then null, then "a" leaves the list [null, "a"].
            keys.RemoveAll(key => key == name);
            keys.Add(name);
        }


        /// <summary>
        /// 登録されているキーのコレクションを取得します。
        /// </summary>
        /// <param name="type">キーを取得したい登録済みの型。</param>
        /// <returns>登録済みの<paramref name="type"/>を解決するために使われたキー。</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="type"/>にnullを指定した場合。
        /// </exception>
        public IEnumerable<string> GetKeys(Type type)
        {
            // GetKeys is an iterator, so this null check, like the lookup, runs only when
            // enumeration starts and not when the method is called.
            ArgumentChecker.CheckNotNull("type", type);

            List<string> keys = null;
            if (_registeredKeys.TryGetValue(type, out keys))
            {
                foreach (var key in keys)
                {
                    yield return key;
                }
            }
        }

        /// <summary>
        /// この<see cref="RegisteredTypeManager"/>と親から登録されているキーのコレクションを取得します。
        /// </summary>
        /// <remarks>
        /// 自分のコンテナに重複した登録情報があっても１つで返します。
        /// </remarks>
        /// <param name="type">キーを取得したい登録済みの型。</param>
        /// <returns>登録済みの<paramref name="type"/>を解決するために使われたキー。</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="type"/>にnullを指定した場合。
        /// </exception>
        public IEnumerable<string> GetAllKeys(Type type)
        {
            ArgumentChecker.CheckNotNull("type", type);
            // GetAllKeys is not an iterator, so its null check is immediate and the set is filled
            // eagerly, visiting nodes from the root down to this one. SimpleHashSet drops names
            // that repeat across containers.
            var allKeys = new SimpleHashSet<string>();
            this.WalkCurrentAndAncestorsRootToCurrent(
                    node =>
                    {
                        foreach (var key in node.GetKeys(type))
                        {
                            allKeys.Add(key);
                        }
                    });
            return allKeys;
        }

        /// <summary>
        /// 登録済みの全ての型を取得する<see cref="IEnumerable&lt;Type&gt;"/>を取得します。
        /// </summary>
        public IEnumerable<Type> Types
        {
            get
            {
                foreach (var type in _registeredKeys.Keys)
                {
                    yield return type;
                }
            }
        }


        /// <summary>
        /// この<see cref="RegisteredTypeManager"/>と親から登録された全ての型を取得する<see cref="IEnumerable&lt;Type&gt;"/>を取得します。
        /// </summary>
        /// <remarks>
        /// 自分のコンテナに重複した登録情報があっても１つで返します。
        /// </remarks>
        public IEnumerable<Type> AllTypes
        {
            get
            {
                // A new set is built on every read of this property, in the same root-to-current
                // order as GetAllKeys.
                var allTypes = new SimpleHashSet<Type>();
                this.WalkCurrentAndAncestorsRootToCurrent(
                        node =>
                        {
                            foreach (var type in node.Types)
                            {
                                allTypes.Add(type);
                            }
                        });
                return allTypes;
            }
        }

        /// <summary>
        /// <paramref name="type"/>が登録済みであるかどうかを示す値を返します。
        /// </summary>
        /// <param name="type">登録済みであるかどうかを調べたい型。</param>
        /// <returns>
        /// <paramref name="type"/>が登録済みの場合はtrue、それ以外はfalse。
        /// </returns>
        public bool IsRegistered(Type type)
        {
            // Passing null as the name means only an unnamed registration counts, so a type
            // registered only under names gives false here. A null type returns false without
            // walking the chain.
            return type != null && this.WalkCurrentAndAncestorsToRoot(node => node.InternalCanResolve(type, null));
        }

        /// <summary>
        /// 型<paramref name="type"/>が、キー<paramref name="name"/>で構築できるかどうかを示す値を返します。
        /// </summary>
        /// <param name="type">登録済みであるかどうかを調べたい型。</param>
        /// <param name="name">登録キー</param>
        /// <returns>
        /// <paramref name="type"/>が登録済みの場合はtrue、それ以外はfalse。
        /// </returns>
        public bool IsRegistered(Type type, string name)
        {
            // The name is matched exactly by InternalCanResolve at this node and at its ancestors
            // toward the root.
            return type != null && this.WalkCurrentAndAncestorsToRoot(node => node.InternalCanResolve(type, name));
        }

        private bool InternalCanResolve(Type type, string name)
        {
            List<string> keys = null;
            if (!_registeredKeys.TryGetValue(type, out keys))
            {
                return false;
            }

            // A type known here but never registered under this name gives false. The match uses
            // string equality and treats null as equal to null.
            return keys.Contains(name);
        }



        #region ITreeNode<RegisteredTypeManager> メンバー

        /// <summary>
        /// サポートされていません。
        /// </summary>
        public string Name
        {
            // Name throws, so tree helpers that read it cannot be used with this node.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// 親コンテナの<see cref="RegisteredTypeManager"/>を取得します。
        /// </summary>
        public RegisteredTypeManager Parent
        {
            // The parent manager is looked up from the parent container on every read, and a root
            // container gives null, which ends the parent chain.
            get { return (Container.Parent == null ? null : UnityContainerUtility.GetRequiredEachConfigure<RegisteredTypeManager>(Container.Parent)); }
        }

        /// <summary>
        /// サポートされていません。
        /// </summary>
        public IEnumerable<RegisteredTypeManager> Nodes
        {
            // Nodes throws, so this tree can only be walked upward.
            get { throw new NotSupportedException(); }
        }

        #endregion

    }
}

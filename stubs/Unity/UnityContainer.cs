// Stand-in for the Unity container (Microsoft patterns & practices Unity 2.x application block),
// which no package registry serves here; written from the project's calls, with only the members
// the project uses.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity.ObjectBuilder;

namespace Microsoft.Practices.Unity
{
    /// <summary>DI コンテナのインターフェイスです。便宜上のオーバーロードは <see cref="UnityContainerExtensions"/> にあります。</summary>
    public interface IUnityContainer : IDisposable
    {
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);
        IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime);
        object Resolve(Type t, string name);
        IEnumerable<object> ResolveAll(Type t);
        object BuildUp(Type t, object existing, string name);
        void Teardown(object o);
        IUnityContainer AddExtension(UnityContainerExtension extension);
        object Configure(Type configurationInterface);
        IUnityContainer RemoveAllExtensions();
        IUnityContainer Parent { get; }
        IUnityContainer CreateChildContainer();
    }

    /// <summary>IUnityContainer を実装する基底クラスです。派生クラスは中核のメンバだけを実装します。</summary>
    public abstract class UnityContainerBase : IUnityContainer
    {
        public abstract IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);
        public abstract IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime);
        public abstract object Resolve(Type t, string name);
        public abstract IEnumerable<object> ResolveAll(Type t);
        public abstract object BuildUp(Type t, object existing, string name);
        public abstract void Teardown(object o);
        public abstract IUnityContainer AddExtension(UnityContainerExtension extension);
        public abstract object Configure(Type configurationInterface);
        public abstract IUnityContainer RemoveAllExtensions();
        public abstract IUnityContainer Parent { get; }
        public abstract IUnityContainer CreateChildContainer();
        public abstract void Dispose();
    }

    /// <summary>IUnityContainer の便宜上のオーバーロードです。</summary>
    public static class UnityContainerExtensions
    {
        public static IUnityContainer RegisterType<T>(this IUnityContainer container, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            return container.RegisterType(typeof(T), null, null, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, null, injectionMembers);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), name, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterInstance<T>(this IUnityContainer container, T instance)
        {
            return container.RegisterInstance(typeof(T), null, instance, new ContainerControlledLifetimeManager());
        }

        public static IUnityContainer RegisterInstance<T>(this IUnityContainer container, string name, T instance)
        {
            return container.RegisterInstance(typeof(T), name, instance, new ContainerControlledLifetimeManager());
        }

        public static IUnityContainer RegisterInstance(this IUnityContainer container, Type t, object instance)
        {
            return container.RegisterInstance(t, null, instance, new ContainerControlledLifetimeManager());
        }

        public static T Resolve<T>(this IUnityContainer container)
        {
            return (T)container.Resolve(typeof(T), null);
        }

        public static T Resolve<T>(this IUnityContainer container, string name)
        {
            return (T)container.Resolve(typeof(T), name);
        }

        public static object Resolve(this IUnityContainer container, Type t)
        {
            return container.Resolve(t, null);
        }

        public static IUnityContainer AddNewExtension<TExtension>(this IUnityContainer container) where TExtension : UnityContainerExtension, new()
        {
            return container.AddExtension(new TExtension());
        }

        /// <summary>指定の型のエクステンションを返します。無い場合は null です。</summary>
        public static TConfigurator Configure<TConfigurator>(this IUnityContainer container) where TConfigurator : UnityContainerExtension
        {
            return (TConfigurator)container.Configure(typeof(TConfigurator));
        }
    }

    /// <summary>
    /// 登録と解決を行う DI コンテナです。登録は (型, 名前) ごとに保持し、見つからない場合は親コンテナを探します。
    /// 構築は段階ごとのストラテジ (Setup, TypeMapping, Lifetime, PreCreation, Creation, Initialization, PostInitialization) で行います。
    /// </summary>
    public class UnityContainer : UnityContainerBase
    {
        private readonly object _sync = new object();
        private readonly UnityContainer _parent;
        private readonly Dictionary<NamedTypeBuildKey, Registration> _registrations = new Dictionary<NamedTypeBuildKey, Registration>();
        private readonly List<NamedTypeBuildKey> _order = new List<NamedTypeBuildKey>();
        private readonly Dictionary<Registration, LifetimeManager> _hierarchical = new Dictionary<Registration, LifetimeManager>();
        private readonly List<IDisposable> _owned = new List<IDisposable>();
        private readonly List<UnityContainerExtension> _extensions = new List<UnityContainerExtension>();
        private ExtensionContext _context;
        private bool _disposed;

        public UnityContainer() : this(null)
        {
        }

        private UnityContainer(UnityContainer parent)
        {
            _parent = parent;
            _context = new ExtensionContext(this, NewChain());
            // The container resolves itself, so [Dependency] IUnityContainer gets the resolving container.
            Store(new NamedTypeBuildKey(typeof(IUnityContainer), null), new Registration(null, new ExternallyControlledLifetimeManager(), null)).SetValue(this);
        }

        internal StagedStrategyChain Strategies
        {
            get { return _context.Strategies; }
        }

        private StagedStrategyChain NewChain()
        {
            StagedStrategyChain chain = new StagedStrategyChain(_parent == null ? null : _parent.Strategies);
            if (_parent == null)
            {
                BuiltInStrategies.AddTo(chain);
            }
            return chain;
        }

        public override IUnityContainer Parent
        {
            get { return _parent; }
        }

        public override IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            if (from == null && to == null)
            {
                throw new ArgumentNullException("from");
            }
            Type key = from ?? to;
            if (to != null && !key.IsAssignableFrom(to) && !key.IsGenericTypeDefinition)
            {
                throw new ArgumentException(string.Format("The type {0} cannot be assigned to {1}.", to, key));
            }
            Type mapTo = to == key ? null : to;
            Store(new NamedTypeBuildKey(key, name), new Registration(mapTo, lifetimeManager ?? new TransientLifetimeManager(), injectionMembers));
            // Raised after the registration is stored and outside any lock, so handlers may register again.
            _context.OnRegistering(new RegisterEventArgs(key, to, name));
            return this;
        }

        public override IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime)
        {
            if (t == null)
            {
                throw new ArgumentNullException("t");
            }
            // Here, a null instance is stored as it is, and a null lifetime falls back to a
            // container-controlled one. Unity throws ArgumentNullException for either and also
            // checks that the instance can be assigned to t.
            Store(new NamedTypeBuildKey(t, name), new Registration(null, lifetime ?? new ContainerControlledLifetimeManager(), null)).SetValue(instance);
            _context.OnRegisteringInstance(new RegisterInstanceEventArgs(t, name));
            return this;
        }

        private LifetimeManager Store(NamedTypeBuildKey key, Registration registration)
        {
            lock (_sync)
            {
                // Registering the same key again replaces the mapping; the old lifetime stays owned until Dispose.
                if (!_registrations.ContainsKey(key))
                {
                    _order.Add(key);
                }
                _registrations[key] = registration;
                IDisposable disposable = registration.Lifetime as IDisposable;
                if (disposable != null)
                {
                    _owned.Add(disposable);
                }
            }
            return registration.Lifetime;
        }

        /// <summary>この型と名前の登録を、このコンテナから親へ向かって探します。</summary>
        internal Registration FindRegistration(NamedTypeBuildKey key)
        {
            for (UnityContainer c = this; c != null; c = c._parent)
            {
                lock (c._sync)
                {
                    Registration registration;
                    if (c._registrations.TryGetValue(key, out registration))
                    {
                        // A hierarchical lifetime found in an ancestor gets its own instance in this container.
                        if (c != this && registration.Lifetime is HierarchicalLifetimeManager)
                        {
                            return GetHierarchical(registration);
                        }
                        return registration;
                    }
                }
            }
            return null;
        }

        private Registration GetHierarchical(Registration registration)
        {
            lock (_sync)
            {
                LifetimeManager lifetime;
                if (!_hierarchical.TryGetValue(registration, out lifetime))
                {
                    lifetime = new HierarchicalLifetimeManager();
                    _hierarchical.Add(registration, lifetime);
                    _owned.Add((IDisposable)lifetime);
                }
                return new Registration(registration.MapTo, lifetime, registration.Members);
            }
        }

        public override object Resolve(Type t, string name)
        {
            if (t == null)
            {
                throw new ArgumentNullException("t");
            }
            try
            {
                return Build(t, name, null);
            }
            catch (Exception e)
            {
                throw new ResolutionFailedException(t, name, e);
            }
        }

        public override IEnumerable<object> ResolveAll(Type t)
        {
            if (t == null)
            {
                throw new ArgumentNullException("t");
            }
            List<string> names = new List<string>();
            for (UnityContainer c = this; c != null; c = c._parent)
            {
                lock (c._sync)
                {
                    names.AddRange(c._order.Where(k => k.Type == t && k.Name != null && !names.Contains(k.Name)).Select(k => k.Name));
                }
            }
            return names.Select(n => Resolve(t, n)).ToList();
        }

        public override object BuildUp(Type t, object existing, string name)
        {
            if (t == null || existing == null)
            {
                throw new ArgumentNullException(t == null ? "t" : "existing");
            }
            try
            {
                return Build(t, name, existing);
            }
            catch (Exception e)
            {
                throw new ResolutionFailedException(t, name, e);
            }
        }

        /// <summary>構築のストラテジを順に実行します。失敗は呼び出し元で ResolutionFailedException に包みます。</summary>
        internal object Build(Type t, string name, object existing)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            BuilderContext context = new BuilderContext(this, new NamedTypeBuildKey(t, name), existing);
            List<BuilderStrategy> done = new List<BuilderStrategy>();
            try
            {
                foreach (BuilderStrategy strategy in Strategies.MakeStrategyChain())
                {
                    done.Add(strategy);
                    strategy.PreBuildUp(context);
                    if (context.BuildComplete)
                    {
                        break;
                    }
                }
                for (int i = done.Count - 1; i >= 0; i--)
                {
                    done[i].PostBuildUp(context);
                }
                return context.Existing;
            }
            finally
            {
                context.ReleaseLocks();
            }
        }

        /// <summary>このコンテナのストラテジは個々のオブジェクトに状態を持たないため、解体する情報はありません。</summary>
        public override void Teardown(object o)
        {
            // Only the null check runs here. Unity passes the object through the teardown step of
            // its strategy chain.
            if (o == null)
            {
                throw new ArgumentNullException("o");
            }
        }

        public override IUnityContainer AddExtension(UnityContainerExtension extension)
        {
            if (extension == null)
            {
                throw new ArgumentNullException("extension");
            }
            lock (_sync)
            {
                _extensions.Add(extension);
            }
            extension.InitializeExtension(_context);
            return this;
        }

        public override object Configure(Type configurationInterface)
        {
            lock (_sync)
            {
                return _extensions.FirstOrDefault(e => configurationInterface.IsInstanceOfType(e));
            }
        }

        public override IUnityContainer RemoveAllExtensions()
        {
            List<UnityContainerExtension> extensions;
            lock (_sync)
            {
                extensions = new List<UnityContainerExtension>(_extensions);
                _extensions.Clear();
            }
            for (int i = extensions.Count - 1; i >= 0; i--)
            {
                extensions[i].Remove();
            }
            // Strategies and event handlers added by the extensions go with them.
            _context = new ExtensionContext(this, NewChain());
            return this;
        }

        public override IUnityContainer CreateChildContainer()
        {
            UnityContainer child = new UnityContainer(this);
            lock (_sync)
            {
                _owned.Add(child);
            }
            return child;
        }

        /// <summary>このコンテナが持つシングルトン (IDisposable のもの) と子コンテナを解放します。</summary>
        public override void Dispose()
        {
            List<IDisposable> owned;
            lock (_sync)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                owned = new List<IDisposable>(_owned);
                _owned.Clear();
                // Extensions are only dropped from the list here. Unity also calls Dispose on each
                // extension that implements IDisposable.
                _extensions.Clear();
            }
            if (_parent != null)
            {
                lock (_parent._sync)
                {
                    _parent._owned.Remove(this);
                }
            }
            for (int i = owned.Count - 1; i >= 0; i--)
            {
                owned[i].Dispose();
            }
        }
    }

    /// <summary>(型, 名前) ごとの登録内容です。</summary>
    internal sealed class Registration
    {
        internal Registration(Type mapTo, LifetimeManager lifetime, InjectionMember[] members)
        {
            MapTo = mapTo;
            Lifetime = lifetime;
            Members = members ?? new InjectionMember[0];
        }

        internal Type MapTo { get; private set; }

        internal LifetimeManager Lifetime { get; private set; }

        internal InjectionMember[] Members { get; private set; }
    }
}

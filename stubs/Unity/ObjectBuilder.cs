// Stand-in for the Unity container (Microsoft patterns & practices Unity 2.x application block),
// which no package registry serves here; written from the project's calls, with only the members
// the project uses. This file holds the build pipeline: build keys, contexts, strategies and stages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.ObjectBuilder;

namespace Microsoft.Practices.Unity.ObjectBuilder
{
    /// <summary>構築ストラテジの段階です。値の小さい段階から実行します。</summary>
    public enum UnityBuildStage
    {
        Setup,
        TypeMapping,
        Lifetime,
        PreCreation,
        Creation,
        Initialization,
        PostInitialization
    }
}

namespace Microsoft.Practices.ObjectBuilder2
{
    /// <summary>構築する型と登録名の組です。</summary>
    public sealed class NamedTypeBuildKey
    {
        public NamedTypeBuildKey(Type type, string name)
        {
            Type = type;
            Name = name;
        }

        public Type Type { get; private set; }

        public string Name { get; private set; }

        public override bool Equals(object obj)
        {
            NamedTypeBuildKey other = obj as NamedTypeBuildKey;
            return other != null && other.Type == Type && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return (Type == null ? 0 : Type.GetHashCode()) ^ (Name == null ? 0 : Name.GetHashCode());
        }
    }

    /// <summary>1 回の構築の状態です。</summary>
    public interface IBuilderContext
    {
        /// <summary>構築中のキーです。TypeMapping 段階で登録先の型に置き換わります。</summary>
        NamedTypeBuildKey BuildKey { get; }
    }

    /// <summary>何もしない構築ストラテジです。派生クラスが必要な処理をオーバーライドします。</summary>
    public abstract class BuilderStrategy
    {
        public virtual void PreBuildUp(IBuilderContext context)
        {
        }

        public virtual void PostBuildUp(IBuilderContext context)
        {
        }
    }

    /// <summary>段階ごとのストラテジの一覧です。子コンテナの一覧は、各段階で親のストラテジを先に実行します。</summary>
    public sealed class StagedStrategyChain
    {
        private readonly StagedStrategyChain _inner;
        private readonly List<KeyValuePair<UnityBuildStage, BuilderStrategy>> _strategies = new List<KeyValuePair<UnityBuildStage, BuilderStrategy>>();

        internal StagedStrategyChain(StagedStrategyChain inner)
        {
            _inner = inner;
        }

        public void Add(BuilderStrategy strategy, UnityBuildStage stage)
        {
            if (strategy == null)
            {
                throw new ArgumentNullException("strategy");
            }
            lock (_strategies)
            {
                _strategies.Add(new KeyValuePair<UnityBuildStage, BuilderStrategy>(stage, strategy));
            }
        }

        internal IEnumerable<BuilderStrategy> MakeStrategyChain()
        {
            // OrderBy is stable, so within a stage the parent's strategies and then the order of Add are kept.
            return Staged().OrderBy(p => p.Key).Select(p => p.Value).ToList();
        }

        private List<KeyValuePair<UnityBuildStage, BuilderStrategy>> Staged()
        {
            List<KeyValuePair<UnityBuildStage, BuilderStrategy>> all = _inner == null ? new List<KeyValuePair<UnityBuildStage, BuilderStrategy>>() : _inner.Staged();
            lock (_strategies)
            {
                all.AddRange(_strategies);
            }
            return all;
        }
    }

    /// <summary>コンテナが使う IBuilderContext の実装です。</summary>
    internal sealed class BuilderContext : IBuilderContext
    {
        private readonly List<object> _locks = new List<object>();

        internal BuilderContext(UnityContainer container, NamedTypeBuildKey key, object existing)
        {
            Container = container;
            BuildKey = OriginalBuildKey = key;
            Existing = existing;
            IsBuildUp = existing != null;
        }

        public NamedTypeBuildKey BuildKey { get; internal set; }

        /// <summary>要求されたキーです。</summary>
        internal NamedTypeBuildKey OriginalBuildKey { get; private set; }

        /// <summary>構築済みのオブジェクトです。</summary>
        internal object Existing { get; set; }

        /// <summary>true にすると以降の段階を実行しません。</summary>
        internal bool BuildComplete { get; set; }

        /// <summary>解決を行っているコンテナです。</summary>
        internal UnityContainer Container { get; private set; }

        internal bool IsBuildUp { get; private set; }

        /// <summary>要求されたキーの登録です (無ければ null)。</summary>
        internal Registration Registration { get; set; }

        /// <summary>型のインターセプトがある場合の生成処理です (型, コンストラクタ, 引数)。</summary>
        internal Func<Type, ConstructorInfo, object[], object> Activator { get; set; }

        internal void Lock(object sync)
        {
            Monitor.Enter(sync);
            _locks.Add(sync);
        }

        internal void ReleaseLocks()
        {
            for (int i = _locks.Count - 1; i >= 0; i--)
            {
                Monitor.Exit(_locks[i]);
            }
            _locks.Clear();
        }
    }

    /// <summary>コンテナ自身の段階 (TypeMapping, Lifetime, Creation, Initialization) のストラテジです。</summary>
    internal static class BuiltInStrategies
    {
        internal static void AddTo(StagedStrategyChain chain)
        {
            chain.Add(new MappingStrategy(), UnityBuildStage.TypeMapping);
            chain.Add(new LifetimeStrategy(), UnityBuildStage.Lifetime);
            chain.Add(new CreationStrategy(), UnityBuildStage.Creation);
            chain.Add(new PropertyStrategy(), UnityBuildStage.Initialization);
        }

        private sealed class MappingStrategy : BuilderStrategy
        {
            public override void PreBuildUp(IBuilderContext context)
            {
                BuilderContext c = (BuilderContext)context;
                c.Registration = c.Container.FindRegistration(c.OriginalBuildKey);
                if (!c.IsBuildUp && c.Registration != null && c.Registration.MapTo != null)
                {
                    c.BuildKey = new NamedTypeBuildKey(c.Registration.MapTo, c.OriginalBuildKey.Name);
                }
            }
        }

        private sealed class LifetimeStrategy : BuilderStrategy
        {
            public override void PreBuildUp(IBuilderContext context)
            {
                BuilderContext c = (BuilderContext)context;
                if (c.IsBuildUp || c.Registration == null)
                {
                    return;
                }
                // A singleton is built once: the lock is held from the lookup until it is stored (or the build fails).
                ContainerControlledLifetimeManager synchronized = c.Registration.Lifetime as ContainerControlledLifetimeManager;
                if (synchronized != null)
                {
                    c.Lock(synchronized);
                }
                object value = c.Registration.Lifetime.GetValue();
                if (value != null)
                {
                    c.Existing = value;
                    c.BuildComplete = true;
                }
            }

            public override void PostBuildUp(IBuilderContext context)
            {
                BuilderContext c = (BuilderContext)context;
                if (!c.IsBuildUp && c.Registration != null && c.Existing != c.Registration.Lifetime.GetValue())
                {
                    c.Registration.Lifetime.SetValue(c.Existing);
                }
            }
        }

        private sealed class CreationStrategy : BuilderStrategy
        {
            public override void PreBuildUp(IBuilderContext context)
            {
                BuilderContext c = (BuilderContext)context;
                if (c.Existing != null)
                {
                    return;
                }
                Type type = c.BuildKey.Type;
                if (type.IsInterface || type.IsAbstract || type.IsPrimitive || type.IsEnum || type.IsValueType ||
                    type == typeof(string) || type.IsArray || type.ContainsGenericParameters || typeof(Delegate).IsAssignableFrom(type))
                {
                    throw new InvalidOperationException(string.Format(
                        "The type {0} cannot be constructed. You must configure the container to supply this value.", type));
                }
                bool configured = c.Registration != null && c.Registration.Members.OfType<InjectionConstructor>().Any();
                // When the registration carries any InjectionConstructor, this stub always uses
                // the public parameterless constructor and never reads the values given to that
                // InjectionConstructor. Unity instead picks the constructor whose parameters match
                // those values and passes the values in. A registration made with new
                // InjectionConstructor() behaves the same in both.
                ConstructorInfo ctor = configured ? type.GetConstructor(Type.EmptyTypes) : SelectConstructor(type);
                if (ctor == null)
                {
                    throw new InvalidOperationException(string.Format("The type {0} has no public parameterless constructor.", type));
                }
                // Each constructor argument is resolved by its parameter type with no name. A
                // [Dependency("name")] on a constructor parameter is ignored in this stub, unlike
                // Unity, which resolves that parameter under the given name.
                object[] args = ctor.GetParameters().Select(p => c.Container.Build(p.ParameterType, null, null)).ToArray();
                try
                {
                    c.Existing = c.Activator != null ? c.Activator(type, ctor, args) : ctor.Invoke(args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }

            /// <summary>[InjectionConstructor] の付いたコンストラクタ、無ければ引数の最も多い public コンストラクタです。</summary>
            private static ConstructorInfo SelectConstructor(Type type)
            {
                ConstructorInfo[] ctors = type.GetConstructors();
                // If several public constructors carry [InjectionConstructor], this stub takes the
                // first one that GetConstructors returns. Unity throws InvalidOperationException
                // for more than one marked constructor.
                ConstructorInfo marked = ctors.FirstOrDefault(x => x.IsDefined(typeof(InjectionConstructorAttribute), false));
                if (marked != null)
                {
                    return marked;
                }
                // When two or more public constructors tie for the most parameters, this stub
                // takes whichever comes first in GetConstructors order. Unity throws
                // InvalidOperationException because it cannot choose between them.
                ConstructorInfo longest = ctors.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                if (longest == null)
                {
                    throw new InvalidOperationException(string.Format("The type {0} has no public constructor.", type));
                }
                if (longest.GetParameters().Any(p => p.ParameterType.IsByRef || p.ParameterType.IsPointer))
                {
                    throw new InvalidOperationException(string.Format("The constructor {0} of {1} has ref, out or pointer parameters.", longest, type));
                }
                return longest;
            }
        }

        /// <summary>[Dependency] の付いたプロパティと、登録時の InjectionProperty に値を設定します。</summary>
        private sealed class PropertyStrategy : BuilderStrategy
        {
            public override void PreBuildUp(IBuilderContext context)
            {
                BuilderContext c = (BuilderContext)context;
                Type type = c.IsBuildUp ? c.Existing.GetType() : c.BuildKey.Type;
                Dictionary<string, KeyValuePair<PropertyInfo, InjectionParameterValue>> plan = new Dictionary<string, KeyValuePair<PropertyInfo, InjectionParameterValue>>();
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    DependencyAttribute dependency = (DependencyAttribute)Attribute.GetCustomAttribute(property, typeof(DependencyAttribute), true);
                    if (dependency != null && property.GetIndexParameters().Length == 0)
                    {
                        plan[property.Name] = new KeyValuePair<PropertyInfo, InjectionParameterValue>(property, new ResolvedParameter(property.PropertyType, dependency.Name));
                    }
                }
                if (c.Registration != null)
                {
                    // Properties given at registration come after (and win over) the attributed ones.
                    foreach (InjectionProperty injection in c.Registration.Members.OfType<InjectionProperty>())
                    {
                        PropertyInfo property = type.GetProperty(injection.Name, BindingFlags.Public | BindingFlags.Instance);
                        if (property == null || property.GetSetMethod() == null)
                        {
                            throw new InvalidOperationException(string.Format("The type {0} has no settable property {1}.", type, injection.Name));
                        }
                        plan[property.Name] = new KeyValuePair<PropertyInfo, InjectionParameterValue>(property, injection.Value);
                    }
                }
                foreach (KeyValuePair<PropertyInfo, InjectionParameterValue> entry in plan.Values)
                {
                    if (entry.Key.GetSetMethod() == null)
                    {
                        throw new InvalidOperationException(string.Format("The property {0} of {1} is not settable.", entry.Key.Name, type));
                    }
                    object value = entry.Value.GetValue(c.Container, entry.Key.PropertyType);
                    try
                    {
                        entry.Key.SetValue(c.Existing, value, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
        }
    }
}

// Stand-in for the Unity container (Microsoft patterns & practices Unity 2.x application block),
// which no package registry serves here; written from the project's calls, with only the members
// the project uses. This file holds lifetimes, injection members and values, attributes and the
// resolution exception.
using System;
using System.Threading;

namespace Microsoft.Practices.Unity
{
    /// <summary>登録したオブジェクトの保持期間を決めます。</summary>
    public abstract class LifetimeManager
    {
        public abstract object GetValue();

        public abstract void SetValue(object newValue);
    }

    /// <summary>毎回新しいオブジェクトを構築します (既定)。</summary>
    internal sealed class TransientLifetimeManager : LifetimeManager
    {
        public override object GetValue()
        {
            return null;
        }

        public override void SetValue(object newValue)
        {
        }
    }

    /// <summary>登録ごとに 1 つのオブジェクトを保持し、コンテナの破棄時に IDisposable なら解放します。</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager, IDisposable
    {
        private object _value;

        /// <summary>
        /// GetValue and SetValue take no lock here. In Unity, this class derives from
        /// SynchronizedLifetimeManager, whose GetValue holds a lock until SetValue stores the
        /// value, so that only one thread builds the singleton.
        /// </summary>
        public override object GetValue()
        {
            return _value;
        }

        public override void SetValue(object newValue)
        {
            _value = newValue;
        }

        public void Dispose()
        {
            IDisposable disposable = Interlocked.Exchange(ref _value, null) as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>子コンテナごとに別の 1 オブジェクトを保持します。</summary>
    public class HierarchicalLifetimeManager : ContainerControlledLifetimeManager
    {
    }

    /// <summary>弱参照でオブジェクトを保持し、解放はしません (コンテナ自身の登録に使います)。</summary>
    internal sealed class ExternallyControlledLifetimeManager : LifetimeManager
    {
        private WeakReference _value = new WeakReference(null);

        public override object GetValue()
        {
            return _value.Target;
        }

        public override void SetValue(object newValue)
        {
            _value = new WeakReference(newValue);
        }
    }

    /// <summary>登録時に指定する注入の設定です。</summary>
    public abstract class InjectionMember
    {
    }

    /// <summary>構築後に値を設定するプロパティです。</summary>
    public class InjectionProperty : InjectionMember
    {
        /// <summary>値が InjectionParameterValue ならそのまま、Type なら解決する型、その他は値そのものです。</summary>
        public InjectionProperty(string propertyName, object propertyValue)
        {
            Name = propertyName;
            Value = InjectionParameterValue.ToParameter(propertyValue);
        }

        internal string Name { get; private set; }

        internal InjectionParameterValue Value { get; private set; }
    }

    /// <summary>引数なしのコンストラクタで構築します (設定ファイルの &lt;constructor/&gt; から作ります)。</summary>
    internal sealed class InjectionConstructor : InjectionMember
    {
    }

    /// <summary>注入する値です。</summary>
    public abstract class InjectionParameterValue
    {
        internal abstract object GetValue(UnityContainer container, Type targetType);

        internal static InjectionParameterValue ToParameter(object value)
        {
            InjectionParameterValue parameter = value as InjectionParameterValue;
            if (parameter != null)
            {
                return parameter;
            }
            Type type = value as Type;
            return type != null ? (InjectionParameterValue)new ResolvedParameter(type, null) : new InjectionParameter(value);
        }
    }

    /// <summary>そのまま注入する値です。</summary>
    public class InjectionParameter : InjectionParameterValue
    {
        private readonly object _value;

        public InjectionParameter(object parameterValue)
        {
            _value = parameterValue;
        }

        internal override object GetValue(UnityContainer container, Type targetType)
        {
            return _value;
        }
    }

    /// <summary>型を指定して、そのまま注入する値です (Type 型の値を解決させずに渡すときに使います)。</summary>
    public class InjectionParameter<TParameter> : InjectionParameter
    {
        public InjectionParameter(TParameter parameterValue) : base(parameterValue)
        {
        }
    }

    /// <summary>コンテナから解決して注入する値です。</summary>
    public class ResolvedParameter : InjectionParameterValue
    {
        private readonly Type _type;
        private readonly string _name;

        public ResolvedParameter(Type parameterType, string name)
        {
            _type = parameterType;
            _name = name;
        }

        internal override object GetValue(UnityContainer container, Type targetType)
        {
            return container.Build(_type ?? targetType, _name, null);
        }
    }

    public class ResolvedParameter<TParameter> : ResolvedParameter
    {
        public ResolvedParameter() : base(typeof(TParameter), null)
        {
        }

        public ResolvedParameter(string name) : base(typeof(TParameter), name)
        {
        }
    }

    /// <summary>コンテナから解決して設定するプロパティに付けます。</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class DependencyAttribute : Attribute
    {
        public DependencyAttribute() : this(null)
        {
        }

        public DependencyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>構築に使うコンストラクタに付けます。</summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }

    /// <summary>解決の失敗 (未登録、構築できない型、構築中の例外) を包む例外です。</summary>
    public class ResolutionFailedException : Exception
    {
        public ResolutionFailedException(Type typeRequested, string nameRequested, Exception innerException)
            : base(string.Format("Resolution of the dependency failed, type = \"{0}\", name = \"{1}\". {2}",
                typeRequested, nameRequested ?? "(none)", innerException == null ? null : innerException.Message), innerException)
        {
        }
    }
}

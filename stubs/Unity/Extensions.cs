// Stand-in for the Unity container (Microsoft patterns & practices Unity 2.x application block),
// which no package registry serves here; written from the project's calls, with only the members
// the project uses. This file holds container extensions, their context and registration events.
using System;
using Microsoft.Practices.ObjectBuilder2;

namespace Microsoft.Practices.Unity
{
    /// <summary>コンテナに追加して登録や構築に加わるエクステンションの基底クラスです。</summary>
    public abstract class UnityContainerExtension
    {
        private ExtensionContext _context;

        /// <summary>このエクステンションを追加したコンテナです。</summary>
        public IUnityContainer Container
        {
            get { return _context == null ? null : _context.Container; }
        }

        protected ExtensionContext Context
        {
            get { return _context; }
        }

        /// <summary>コンテナが追加時に呼び出し、続けて Initialize を呼び出します。</summary>
        internal void InitializeExtension(ExtensionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            _context = context;
            Initialize();
        }

        protected abstract void Initialize();

        /// <summary>RemoveAllExtensions で呼び出されます。イベントやストラテジの後始末をオーバーライドで行います。</summary>
        public virtual void Remove()
        {
        }
    }

    /// <summary>エクステンションがコンテナに加わるための窓口です。</summary>
    public sealed class ExtensionContext
    {
        internal ExtensionContext(IUnityContainer container, StagedStrategyChain strategies)
        {
            Container = container;
            Strategies = strategies;
        }

        /// <summary>
        /// Internal here, so extensions outside this assembly reach the container only through
        /// UnityContainerExtension.Container. In Unity 2.x, ExtensionContext is an abstract class
        /// whose Container is public.
        /// </summary>
        internal IUnityContainer Container { get; private set; }

        /// <summary>構築ストラテジです。子コンテナの構築でも親のストラテジが実行されます。</summary>
        public StagedStrategyChain Strategies { get; private set; }

        /// <summary>RegisterType のたびに、登録が済んだ後に発生します。</summary>
        public event EventHandler<RegisterEventArgs> Registering;

        /// <summary>RegisterInstance のたびに、登録が済んだ後に発生します。</summary>
        public event EventHandler<RegisterInstanceEventArgs> RegisteringInstance;

        internal void OnRegistering(RegisterEventArgs e)
        {
            EventHandler<RegisterEventArgs> handler = Registering;
            if (handler != null)
            {
                handler(Container, e);
            }
        }

        internal void OnRegisteringInstance(RegisterInstanceEventArgs e)
        {
            EventHandler<RegisterInstanceEventArgs> handler = RegisteringInstance;
            if (handler != null)
            {
                handler(Container, e);
            }
        }
    }

    /// <summary>RegisterType の内容です。TypeTo は対応付けの無い登録では null です。</summary>
    public class RegisterEventArgs : EventArgs
    {
        public RegisterEventArgs(Type typeFrom, Type typeTo, string name)
        {
            TypeFrom = typeFrom;
            TypeTo = typeTo;
            Name = name;
        }

        public Type TypeFrom { get; private set; }

        public Type TypeTo { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>RegisterInstance の内容です。</summary>
    public class RegisterInstanceEventArgs : EventArgs
    {
        public RegisterInstanceEventArgs(Type registeredType, string name)
        {
            RegisteredType = registeredType;
            Name = name;
        }

        public Type RegisteredType { get; private set; }

        public string Name { get; private set; }
    }
}

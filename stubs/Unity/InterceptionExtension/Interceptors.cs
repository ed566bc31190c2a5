// Stand-in for the Unity container (Microsoft patterns & practices Unity 2.x application block),
// which no package registry serves here; written from the project's calls, with only the members
// the project uses. This file holds the interceptors: proxies come from the runtime's RealProxy and
// from Castle.Core's DynamicProxy.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Castle.DynamicProxy;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>インターセプタです。</summary>
    public interface IInterceptor
    {
        bool CanIntercept(Type t);
    }

    /// <summary>構築したオブジェクトをプロキシで包むインターセプタです。</summary>
    public interface IInstanceInterceptor : IInterceptor
    {
        /// <summary>target を包み、t として振る舞うプロキシを返します。handlers はメソッドごとのハンドラです。</summary>
        object CreateProxy(Type t, object target, Func<MethodBase, ICallHandler[]> handlers);
    }

    /// <summary>インターセプトする派生型を生成するインターセプタです。</summary>
    public interface ITypeInterceptor : IInterceptor
    {
        /// <summary>t の派生型を、t のコンストラクタ constructor と同じ引数で生成します。</summary>
        object CreateInstance(Type t, ConstructorInfo constructor, object[] arguments, Func<MethodBase, ICallHandler[]> handlers);
    }

    /// <summary>インターフェイスか MarshalByRefObject の派生クラスを、透過プロキシ (RealProxy) で包みます。</summary>
    public class TransparentProxyInterceptor : IInstanceInterceptor
    {
        public bool CanIntercept(Type t)
        {
            return t.IsInterface || typeof(MarshalByRefObject).IsAssignableFrom(t);
        }

        public object CreateProxy(Type t, object target, Func<MethodBase, ICallHandler[]> handlers)
        {
            return new InterceptingRealProxy(t, target, handlers).GetTransparentProxy();
        }
    }

    /// <summary>クラスの仮想メソッドとプロパティをオーバーライドする派生型 (Castle DynamicProxy) を生成します。</summary>
    public class VirtualMethodInterceptor : ITypeInterceptor
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();

        public bool CanIntercept(Type t)
        {
            return t.IsClass && !t.IsSealed && t.IsVisible && !t.ContainsGenericParameters;
        }

        public object CreateInstance(Type t, ConstructorInfo constructor, object[] arguments, Func<MethodBase, ICallHandler[]> handlers)
        {
            Castle.DynamicProxy.IInterceptor[] interceptors = { new DynamicProxyBridge(handlers) };
            // This stub builds the derived type with Castle DynamicProxy, whereas Unity emits its
            // own derived type.
            Type proxyType = Generator.ProxyBuilder.CreateClassProxyType(t, Type.EmptyTypes, ProxyGenerationOptions.Default);
            // The proxy type repeats each base constructor with the interceptors in front.
            ConstructorInfo proxyConstructor = proxyType.GetConstructor(new[] { interceptors.GetType() }.Concat(constructor.GetParameters().Select(p => p.ParameterType)).ToArray());
            if (proxyConstructor == null)
            {
                return Generator.CreateClassProxy(t, arguments, interceptors);
            }
            return proxyConstructor.Invoke(new object[] { interceptors }.Concat(arguments).ToArray());
        }
    }

    internal sealed class InterceptingRealProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly object _target;
        private readonly Func<MethodBase, ICallHandler[]> _handlers;

        internal InterceptingRealProxy(Type t, object target, Func<MethodBase, ICallHandler[]> handlers) : base(t)
        {
            _target = target;
            _handlers = handlers;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodBase method = call.MethodBase;
            object[] args = (object[])call.Args.Clone();
            IMethodReturn result = Pipeline.Run(_handlers(method), new MethodInvocation(_target, method, args), a => method.Invoke(_target, a));
            if (result.Exception != null)
            {
                return new ReturnMessage(result.Exception, call);
            }
            return new ReturnMessage(Pipeline.Complete(result, method), args, args.Length, call.LogicalCallContext, call);
        }

        public string TypeName { get; set; }

        /// <summary>包んだオブジェクトが実装する型へのキャストを許します。</summary>
        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsInstanceOfType(_target);
        }
    }

    internal sealed class DynamicProxyBridge : Castle.DynamicProxy.IInterceptor
    {
        private readonly Func<MethodBase, ICallHandler[]> _handlers;

        internal DynamicProxyBridge(Func<MethodBase, ICallHandler[]> handlers)
        {
            _handlers = handlers;
        }

        public void Intercept(IInvocation invocation)
        {
            ICallHandler[] handlers = _handlers(invocation.Method);
            if (handlers.Length == 0)
            {
                invocation.Proceed();
                return;
            }
            // The captured proceed may run later on another thread, when a handler continues the pipeline there.
            IInvocationProceedInfo proceed = invocation.CaptureProceedInfo();
            object[] args = (object[])invocation.Arguments.Clone();
            IMethodReturn result = Pipeline.Run(handlers, new MethodInvocation(invocation.Proxy, invocation.Method, args), a =>
            {
                lock (invocation)
                {
                    for (int i = 0; i < a.Length; i++)
                    {
                        invocation.SetArgumentValue(i, a[i]);
                    }
                    proceed.Invoke();
                    Array.Copy(invocation.Arguments, a, a.Length);
                    return invocation.ReturnValue;
                }
            });
            object returnValue = Pipeline.Complete(result, invocation.Method);
            lock (invocation)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    invocation.SetArgumentValue(i, args[i]);
                }
                invocation.ReturnValue = returnValue;
            }
        }
    }
}

// Stand-in for the Unity container (Microsoft patterns & practices Unity 2.x application block),
// which no package registry serves here; written from the project's calls, with only the members
// the project uses. This file holds the Interception extension, policies and the handler pipeline.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity.ObjectBuilder;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// インターセプトを行うコンテナ拡張です。SetInterceptorFor で型ごとのインターセプタを決め、
    /// AddPolicy のポリシーと HandlerAttribute の付いた型・メソッド・プロパティからハンドラを集めます。
    /// </summary>
    public class Interception : UnityContainerExtension
    {
        private readonly object _sync = new object();
        private readonly Dictionary<NamedTypeBuildKey, ITypeInterceptor> _typeInterceptors = new Dictionary<NamedTypeBuildKey, ITypeInterceptor>();
        private readonly Dictionary<Type, ITypeInterceptor> _defaultTypeInterceptors = new Dictionary<Type, ITypeInterceptor>();
        private readonly Dictionary<NamedTypeBuildKey, IInstanceInterceptor> _instanceInterceptors = new Dictionary<NamedTypeBuildKey, IInstanceInterceptor>();
        private readonly Dictionary<Type, IInstanceInterceptor> _defaultInstanceInterceptors = new Dictionary<Type, IInstanceInterceptor>();
        private readonly List<PolicyDefinition> _policies = new List<PolicyDefinition>();

        protected override void Initialize()
        {
            // Type interception replaces the creation of the mapped type; instance interception wraps the built object.
            Context.Strategies.Add(new TypeInterceptionStrategy(this), UnityBuildStage.PreCreation);
            Context.Strategies.Add(new InstanceInterceptionStrategy(this), UnityBuildStage.PostInitialization);
        }

        public Interception SetInterceptorFor(Type typeToIntercept, ITypeInterceptor interceptor)
        {
            return SetInterceptorFor(typeToIntercept, null, interceptor);
        }

        /// <summary>この型 (登録先の型) と名前の構築で、インターセプトした派生型を生成します。</summary>
        public Interception SetInterceptorFor(Type typeToIntercept, string name, ITypeInterceptor interceptor)
        {
            return Set(_typeInterceptors, new NamedTypeBuildKey(typeToIntercept, name), typeToIntercept, interceptor);
        }

        public Interception SetInterceptorFor(Type typeToIntercept, IInstanceInterceptor interceptor)
        {
            return SetInterceptorFor(typeToIntercept, null, interceptor);
        }

        /// <summary>この型と名前で要求された構築で、構築したオブジェクトをプロキシで包みます。</summary>
        public Interception SetInterceptorFor(Type typeToIntercept, string name, IInstanceInterceptor interceptor)
        {
            return Set(_instanceInterceptors, new NamedTypeBuildKey(typeToIntercept, name), typeToIntercept, interceptor);
        }

        /// <summary>この型のどの名前の構築にも使うインターセプタを設定します。</summary>
        public Interception SetDefaultInterceptorFor(Type typeToIntercept, ITypeInterceptor interceptor)
        {
            return Set(_defaultTypeInterceptors, typeToIntercept, typeToIntercept, interceptor);
        }

        public Interception SetDefaultInterceptorFor(Type typeToIntercept, IInstanceInterceptor interceptor)
        {
            return Set(_defaultInstanceInterceptors, typeToIntercept, typeToIntercept, interceptor);
        }

        /// <summary>ポリシーを追加します。同じ名前のポリシーは置き換えます。</summary>
        public PolicyDefinition AddPolicy(string policyName)
        {
            PolicyDefinition policy = new PolicyDefinition(this, policyName);
            lock (_sync)
            {
                _policies.RemoveAll(p => p.Name == policyName);
                _policies.Add(policy);
            }
            return policy;
        }

        private Interception Set<TKey, TInterceptor>(Dictionary<TKey, TInterceptor> map, TKey key, Type typeToIntercept, TInterceptor interceptor)
            where TInterceptor : class, IInterceptor
        {
            if (typeToIntercept == null || interceptor == null)
            {
                throw new ArgumentNullException(typeToIntercept == null ? "typeToIntercept" : "interceptor");
            }
            if (!interceptor.CanIntercept(typeToIntercept))
            {
                throw new ArgumentException(string.Format("The interceptor {0} cannot intercept the type {1}.", interceptor.GetType(), typeToIntercept));
            }
            lock (_sync)
            {
                map[key] = interceptor;
            }
            return this;
        }

        private TInterceptor Find<TInterceptor>(Dictionary<NamedTypeBuildKey, TInterceptor> named, Dictionary<Type, TInterceptor> defaults, NamedTypeBuildKey key)
            where TInterceptor : class
        {
            lock (_sync)
            {
                TInterceptor interceptor;
                if (named.TryGetValue(key, out interceptor) || defaults.TryGetValue(key.Type, out interceptor))
                {
                    return interceptor;
                }
                return null;
            }
        }

        internal PolicyDefinition[] Policies
        {
            get
            {
                lock (_sync)
                {
                    return _policies.ToArray();
                }
            }
        }

        private sealed class TypeInterceptionStrategy : BuilderStrategy
        {
            private readonly Interception _owner;

            internal TypeInterceptionStrategy(Interception owner)
            {
                _owner = owner;
            }

            public override void PreBuildUp(IBuilderContext context)
            {
                BuilderContext c = (BuilderContext)context;
                if (c.Existing != null)
                {
                    return;
                }
                ITypeInterceptor interceptor = _owner.Find(_owner._typeInterceptors, _owner._defaultTypeInterceptors, c.BuildKey);
                if (interceptor == null)
                {
                    return;
                }
                HandlerSource handlers = new HandlerSource(_owner, c.Container, c.BuildKey.Type);
                if (handlers.Intercepts(c.BuildKey.Type))
                {
                    c.Activator = (type, ctor, args) => interceptor.CreateInstance(type, ctor, args, handlers.For);
                }
            }
        }

        private sealed class InstanceInterceptionStrategy : BuilderStrategy
        {
            private readonly Interception _owner;

            internal InstanceInterceptionStrategy(Interception owner)
            {
                _owner = owner;
            }

            public override void PreBuildUp(IBuilderContext context)
            {
                BuilderContext c = (BuilderContext)context;
                if (c.Existing == null)
                {
                    return;
                }
                // Keyed by the requested type and name first, then by the mapped one.
                NamedTypeBuildKey key = c.OriginalBuildKey;
                IInstanceInterceptor interceptor = _owner.Find(_owner._instanceInterceptors, _owner._defaultInstanceInterceptors, key);
                if (interceptor == null)
                {
                    key = c.BuildKey;
                    interceptor = _owner.Find(_owner._instanceInterceptors, _owner._defaultInstanceInterceptors, key);
                }
                if (interceptor == null)
                {
                    return;
                }
                HandlerSource handlers = new HandlerSource(_owner, c.Container, c.Existing.GetType());
                if (handlers.Intercepts(key.Type))
                {
                    c.Existing = interceptor.CreateProxy(key.Type, c.Existing, handlers.For);
                }
            }
        }
    }

    /// <summary>マッチングルールとコールハンドラの組です。全てのルールに合うメソッドにハンドラを適用します。</summary>
    public class PolicyDefinition
    {
        private readonly Interception _owner;
        private readonly List<Func<IUnityContainer, IMatchingRule>> _rules = new List<Func<IUnityContainer, IMatchingRule>>();
        private readonly List<Func<IUnityContainer, ICallHandler>> _handlers = new List<Func<IUnityContainer, ICallHandler>>();

        internal PolicyDefinition(Interception owner, string name)
        {
            _owner = owner;
            Name = name;
        }

        internal string Name { get; private set; }

        public PolicyDefinition AddMatchingRule(IMatchingRule rule)
        {
            lock (_rules)
            {
                _rules.Add(c => rule);
            }
            return this;
        }

        /// <summary>ルールの型をコンテナに登録し、使うときに解決します。</summary>
        public PolicyDefinition AddMatchingRule<TRule>(LifetimeManager lifetime, params InjectionMember[] injectionMembers) where TRule : IMatchingRule
        {
            string key = Register(typeof(IMatchingRule), typeof(TRule), lifetime, injectionMembers);
            lock (_rules)
            {
                _rules.Add(c => (IMatchingRule)c.Resolve(typeof(IMatchingRule), key));
            }
            return this;
        }

        public PolicyDefinition AddCallHandler(ICallHandler handler)
        {
            lock (_handlers)
            {
                _handlers.Add(c => handler);
            }
            return this;
        }

        /// <summary>ハンドラの型をコンテナに登録し、使うときに解決します。</summary>
        public PolicyDefinition AddCallHandler<THandler>(LifetimeManager lifetime, params InjectionMember[] injectionMembers) where THandler : ICallHandler
        {
            string key = Register(typeof(ICallHandler), typeof(THandler), lifetime, injectionMembers);
            lock (_handlers)
            {
                _handlers.Add(c => (ICallHandler)c.Resolve(typeof(ICallHandler), key));
            }
            return this;
        }

        private string Register(Type from, Type to, LifetimeManager lifetime, InjectionMember[] injectionMembers)
        {
            string key = Name + "-" + to.AssemblyQualifiedName;
            _owner.Container.RegisterType(from, to, key, lifetime, injectionMembers);
            return key;
        }

        internal IMatchingRule[] GetRules(IUnityContainer container)
        {
            lock (_rules)
            {
                return _rules.Select(r => r(container)).ToArray();
            }
        }

        internal ICallHandler[] GetHandlers(IUnityContainer container)
        {
            lock (_handlers)
            {
                return _handlers.Select(h => h(container)).ToArray();
            }
        }
    }

    /// <summary>ポリシーを適用するメソッドを選びます。</summary>
    public interface IMatchingRule
    {
        bool Matches(MethodBase member);
    }

    /// <summary>メンバ名で選びます。* は任意の文字列、? は任意の 1 文字です。</summary>
    public class MemberNameMatchingRule : IMatchingRule
    {
        private readonly Regex _pattern;

        public MemberNameMatchingRule(string nameToMatch)
        {
            _pattern = new Regex("^" + Regex.Escape(nameToMatch).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
        }

        public bool Matches(MethodBase member)
        {
            return _pattern.IsMatch(member.Name);
        }
    }

    /// <summary>インターセプトしたメソッドの呼び出しに加わるハンドラです。Order の小さい順 (0 は最後) に実行します。</summary>
    public interface ICallHandler
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        int Order { get; set; }
    }

    public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

    /// <summary>次のハンドラ (最後は対象のメソッド) を返します。別のスレッドから呼び出しても構いません。</summary>
    public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

    /// <summary>型、メソッド、プロパティに付けてハンドラを適用する属性です。</summary>
    public abstract class HandlerAttribute : Attribute
    {
        public abstract ICallHandler CreateHandler(IUnityContainer container);

        public int Order { get; set; }
    }

    /// <summary>インターセプトした呼び出しです。</summary>
    public interface IMethodInvocation
    {
        /// <summary>呼び出し先のオブジェクト (型のインターセプトではそのオブジェクト自身) です。</summary>
        object Target { get; }

        /// <summary>呼び出したメソッド (プロパティではアクセサ) です。</summary>
        MethodBase MethodBase { get; }

        IParameterCollection Arguments { get; }

        IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs);

        IMethodReturn CreateExceptionMethodReturn(Exception ex);
    }

    /// <summary>呼び出しの結果です。例外はここに入れて返し、プロキシが呼び出し元へ投げ直します。</summary>
    public interface IMethodReturn
    {
        object ReturnValue { get; set; }

        Exception Exception { get; set; }
    }

    /// <summary>呼び出しの引数です。</summary>
    public interface IParameterCollection
    {
        object this[int index] { get; }
    }

    internal sealed class MethodInvocation : IMethodInvocation, IParameterCollection
    {
        private readonly object[] _arguments;

        internal MethodInvocation(object target, MethodBase method, object[] arguments)
        {
            Target = target;
            MethodBase = method;
            _arguments = arguments;
        }

        public object Target { get; private set; }

        public MethodBase MethodBase { get; private set; }

        public IParameterCollection Arguments
        {
            get { return this; }
        }

        object IParameterCollection.this[int index]
        {
            get { return _arguments[index]; }
        }

        internal object[] Values
        {
            get { return _arguments; }
        }

        /// <summary>outputs は ref/out 引数の値で、その位置の引数に書き戻します。</summary>
        public IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs)
        {
            if (outputs != null && outputs.Length > 0)
            {
                ParameterInfo[] parameters = MethodBase.GetParameters();
                for (int i = 0, o = 0; i < parameters.Length && o < outputs.Length; i++)
                {
                    if (parameters[i].ParameterType.IsByRef)
                    {
                        _arguments[i] = outputs[o++];
                    }
                }
            }
            return new MethodReturn { ReturnValue = returnValue };
        }

        public IMethodReturn CreateExceptionMethodReturn(Exception ex)
        {
            return new MethodReturn { Exception = ex };
        }
    }

    internal sealed class MethodReturn : IMethodReturn
    {
        public object ReturnValue { get; set; }

        public Exception Exception { get; set; }
    }

    /// <summary>ハンドラを順に呼び出し、最後に対象のメソッドを呼び出します。</summary>
    internal static class Pipeline
    {
        internal static IMethodReturn Run(ICallHandler[] handlers, MethodInvocation input, Func<object[], object> target)
        {
            return Next(handlers, 0, target)(input, null);
        }

        // Each handler gets a getNext bound to its own position, so it may be called later or on another thread.
        private static InvokeHandlerDelegate Next(ICallHandler[] handlers, int index, Func<object[], object> target)
        {
            if (index == handlers.Length)
            {
                return (input, getNext) =>
                {
                    try
                    {
                        return input.CreateMethodReturn(target(((MethodInvocation)input).Values));
                    }
                    catch (TargetInvocationException e)
                    {
                        return input.CreateExceptionMethodReturn(e.InnerException);
                    }
                    catch (Exception e)
                    {
                        return input.CreateExceptionMethodReturn(e);
                    }
                };
            }
            // Each getNext here is bound to a fixed position, so calling it twice gives the same
            // next handler. In Unity the pipeline keeps one shared index, and each call moves on
            // by one.
            return (input, getNext) => handlers[index].Invoke(input, () => Next(handlers, index + 1, target));
        }

        /// <summary>結果の例外を投げ直すか、戻り値を返します (値型の null はその型の既定値)。</summary>
        internal static object Complete(IMethodReturn result, MethodBase method)
        {
            if (result.Exception != null)
            {
                ExceptionDispatchInfo.Capture(result.Exception).Throw();
            }
            MethodInfo info = method as MethodInfo;
            if (result.ReturnValue == null && info != null && info.ReturnType.IsValueType && info.ReturnType != typeof(void))
            {
                return Activator.CreateInstance(info.ReturnType);
            }
            return result.ReturnValue;
        }
    }

    /// <summary>1 つのインターセプト対象について、メソッドごとのハンドラを集めて保持します。</summary>
    internal sealed class HandlerSource
    {
        private const BindingFlags Instance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly IUnityContainer _container;
        private readonly Type _targetType;
        private readonly KeyValuePair<IMatchingRule[], PolicyDefinition>[] _policies;
        private readonly ConcurrentDictionary<MethodBase, ICallHandler[]> _cache = new ConcurrentDictionary<MethodBase, ICallHandler[]>();

        internal HandlerSource(Interception owner, IUnityContainer container, Type targetType)
        {
            _container = container;
            _targetType = targetType;
            _policies = owner.Policies.Select(p => new KeyValuePair<IMatchingRule[], PolicyDefinition>(p.GetRules(container), p)).ToArray();
        }

        internal ICallHandler[] For(MethodBase method)
        {
            return _cache.GetOrAdd(method, Collect);
        }

        /// <summary>プロキシする型のどれかのメソッドにハンドラがあれば true です。</summary>
        internal bool Intercepts(Type proxiedType)
        {
            IEnumerable<MethodInfo> methods = proxiedType.IsInterface
                ? proxiedType.GetMethods().Concat(proxiedType.GetInterfaces().SelectMany(i => i.GetMethods()))
                : proxiedType.GetMethods(Instance).Where(m => !m.IsPrivate && m.DeclaringType != typeof(object) && m.DeclaringType != typeof(MarshalByRefObject));
            return methods.Any(m => For(m).Length > 0);
        }

        private ICallHandler[] Collect(MethodBase method)
        {
            if (method.DeclaringType == typeof(object))
            {
                return new ICallHandler[0];
            }
            MethodInfo implementation = Implementation(method as MethodInfo);
            List<ICallHandler> handlers = new List<ICallHandler>();
            // Attributes on the interface and its member count as well as those on the class and its member.
            IEnumerable<HandlerAttribute> attributes = !method.DeclaringType.IsInterface ? Attributes(_targetType, implementation)
                : Attributes(method.DeclaringType, (MethodInfo)method).Concat(implementation == null ? Enumerable.Empty<HandlerAttribute>() : Attributes(_targetType, implementation));
            foreach (HandlerAttribute attribute in attributes)
            {
                handlers.Add(attribute.CreateHandler(_container));
            }
            foreach (KeyValuePair<IMatchingRule[], PolicyDefinition> policy in _policies)
            {
                if (policy.Key.All(r => r.Matches(method) || (implementation != null && r.Matches(implementation))))
                {
                    handlers.AddRange(policy.Value.GetHandlers(_container));
                }
            }
            handlers = handlers.Distinct().ToList();
            return handlers.Where(h => h.Order != 0).OrderBy(h => h.Order).Concat(handlers.Where(h => h.Order == 0)).ToArray();
        }

        /// <summary>対象の型で実際に呼ばれるメソッドです。</summary>
        private MethodInfo Implementation(MethodInfo method)
        {
            if (method == null)
            {
                return null;
            }
            if (method.DeclaringType.IsInterface)
            {
                if (!method.DeclaringType.IsAssignableFrom(_targetType) || _targetType.IsInterface)
                {
                    return null;
                }
                InterfaceMapping map = _targetType.GetInterfaceMap(method.DeclaringType);
                int index = Array.IndexOf(map.InterfaceMethods, method);
                return index < 0 ? null : map.TargetMethods[index];
            }
            return _targetType.GetMethods(Instance).FirstOrDefault(m => Same(m, method)) ?? method;
        }

        private IEnumerable<HandlerAttribute> Attributes(Type owner, MethodInfo method)
        {
            IEnumerable<Attribute> found = owner.GetCustomAttributes(typeof(HandlerAttribute), true).Cast<Attribute>();
            if (method != null)
            {
                found = found.Concat(Attribute.GetCustomAttributes(method, typeof(HandlerAttribute), true));
                // Attributes on a property apply to its accessors.
                PropertyInfo property = owner.GetProperties(Instance).FirstOrDefault(p => Same(p.GetGetMethod(true), method) || Same(p.GetSetMethod(true), method));
                if (property != null)
                {
                    found = found.Concat(Attribute.GetCustomAttributes(property, typeof(HandlerAttribute), true));
                }
            }
            return found.Cast<HandlerAttribute>();
        }

        private static bool Same(MethodInfo a, MethodInfo b)
        {
            if (a == null || b == null)
            {
                return false;
            }
            a = a.GetBaseDefinition();
            b = b.GetBaseDefinition();
            return a.MetadataToken == b.MetadataToken && a.Module == b.Module;
        }
    }
}

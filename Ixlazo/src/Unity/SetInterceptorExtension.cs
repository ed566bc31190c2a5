/*
 * A Unity container extension that reads SetInterceptorAttribute and
 * SetDefaultInterceptorAttribute from types as they are registered, and turns them into settings
 * on the Interception extension. Initialize adds an "Empty" policy that matches every member name
 * with a SaveStackTraceCallHandler, adds a build strategy and subscribes to the container's
 * Registering event. Each registration passes one type to SetInterceptors. SetInterceptors checks
 * each attribute's interceptor type, gets the interceptor as a container singleton, and registers
 * it as a type interceptor, an instance interceptor, or both. Types whose attributes have been
 * applied are recorded in _registeredTypes so later registrations of the same type skip them.
 */
using System;
using System.Linq;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Microsoft.Practices.ObjectBuilder2;
using Ixlazo.Logging;
using Ixlazo.Properties;
using Ixlazo.Collections;

namespace Ixlazo.Unity {
    /// <summary>
    /// <see cref="SetInterceptorAttribute"/>,
    /// <see cref="SetDefaultInterceptorAttribute"/>を設定した型に対して、
    /// ビルド時にインターセプタを登録するコンテナの拡張メソッドです。
    /// </summary>
    /// <seealso cref="SetInterceptorAttribute"/>
    /// <seealso cref="SetDefaultInterceptorAttribute"/>
    public class SetInterceptorExtension : UnityContainerExtension {

        /// <summary>
        /// ログ出力用のオブジェクト
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger();

        /// <summary>
        /// 登録済みの型リストを保持する
        /// </summary>
        private readonly SimpleHashSet<Type> _registeredTypes = new SimpleHashSet<Type>();

        /// <summary>
        /// コンテナの初期化処理
        /// </summary>
        protected override void Initialize() {
            UnityContainerExtensionUtility.LogMessage(_log, GetType(), Container);

            // Interceptionコンテナ拡張メソッド登録
            UnityContainerUtility.GetRequiredConfigure<Interception>(Container)
                .AddPolicy("Empty")
                .AddMatchingRule(new MemberNameMatchingRule("*"))
                .AddCallHandler(new SaveStackTraceCallHandler());

            // Interceptor DI戦略登録
            SetInterceptorBuilderStrategy strategy = new SetInterceptorBuilderStrategy(this);
            // The strategy gets a reference to this extension and runs in the Setup stage of each
            // build.
            Context.Strategies.Add(strategy, Microsoft.Practices.Unity.ObjectBuilder.UnityBuildStage.Setup);

            // Interceptorイベントリスナ登録
            Context.Registering += new EventHandler<RegisterEventArgs>(OnRegistering);
        }

        /// <summary>
        /// コンテナにマッピングした型のイベントリスナ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void OnRegistering(object sender, RegisterEventArgs e) {
            // Without a mapping there is no TypeTo, so the attributes come from TypeFrom. For
            // RegisterType<IFoo, Foo>(), TypeTo is Foo, so Foo's attributes are used, not IFoo's.
            if (e.TypeTo == null) {
                SetInterceptors(e.TypeFrom);
            } else {
                SetInterceptors(e.TypeTo);
            }
        }

        /// <summary>
        /// ターゲットとなる型にインターセプタを登録する。
        /// </summary>
        /// <param name="targetType">ターゲットとなる型</param>
        /// <exception cref="InvalidOperationException">
        /// Interceptorに <see cref="IInterceptor"/> の派生クラスを
        /// 指定しなかった場合にスローされます。
        /// </exception>
        public void SetInterceptors(Type targetType) {
            // Passing true for inherit means attributes declared on base classes also count.
            object[] setInterceptors =
                targetType.GetCustomAttributes(typeof(SetInterceptorAttribute), true);
            object[] setDefaultInterceptors =
                targetType.GetCustomAttributes(typeof(SetDefaultInterceptorAttribute), true);

            // A type with neither attribute returns here without being added to _registeredTypes,
            // so it is scanned again each time it is registered.
            if (ListUtility.IsEmpty(setInterceptors) && ListUtility.IsEmpty(setDefaultInterceptors)) {
                return;
            }

            // 同一の型で再度GetCustomAttributesを呼ばないように登録済みのクラスは管理する
            if (!_registeredTypes.Contains(targetType)) {
                // The Interception configuration is looked up only for types not seen before.
                Interception interception = UnityContainerUtility.GetRequiredConfigure<Interception>(Container);

                foreach (SetInterceptorAttribute setInterceptor in setInterceptors) {
                    // The interceptor type is checked before anything is created. The first bad
                    // attribute throws; interceptors from earlier attributes stay registered, and
                    // the type is not marked as registered.
                    if (!typeof(IInterceptor).IsAssignableFrom(setInterceptor.InterceptorType)) {
                        throw new InvalidOperationException(
                            MessageResources.ErrorUnityInvalidInterceptorType.GetMessage(
                                targetType,
                                typeof(SetInterceptorAttribute),
                                "InterceptorType",
                                typeof(IInterceptor),
                                setInterceptor.InterceptorType));
                    }

                    // When the attribute leaves TypeToIntercept null, the interceptor is attached
                    // to the type being registered.
                    Type typeToIntercept = GetTypeToIntercept(setInterceptor.TypeToIntercept, targetType);
                    System.Type interceptorType = setInterceptor.InterceptorType;

                    // GetSingleton is used, so every attribute that names the same interceptor
                    // type shares one instance from the container.
                    IInterceptor interceptor = CreateInterceptor(interceptorType);

                    // The attribute's Name picks either a named or an unnamed interceptor
                    // registration.
                    SetInterceptor(interception, typeToIntercept, setInterceptor.Name, interceptor);
                }

                // Default interceptors are checked and created the same way as named ones, but
                // they have no name.
                foreach (SetDefaultInterceptorAttribute setDefaultInterceptor in setDefaultInterceptors) {
                    if (!typeof(IInterceptor).IsAssignableFrom(setDefaultInterceptor.InterceptorType)) {
                        throw new InvalidOperationException(
                            MessageResources.ErrorUnityInvalidInterceptorType.GetMessage(
                                targetType,
                                typeof(SetDefaultInterceptorAttribute),
                                "InterceptorType",
                                typeof(IInterceptor),
                                setDefaultInterceptor.InterceptorType));
                    }

                    Type typeToIntercept = GetTypeToIntercept(setDefaultInterceptor.TypeToIntercept, targetType);
                    System.Type interceptorType = setDefaultInterceptor.InterceptorType;
                    IInterceptor interceptor = CreateInterceptor(interceptorType);

                    SetDefaultInterceptor(interception, typeToIntercept, interceptor);

                }
                // The type is recorded only after all of its attributes have been processed
                // without throwing.
                _registeredTypes.Add(targetType);
            }
        }

        /// <summary>
        /// インターセプタを作成する。
        /// </summary>
        /// <param name="interceptorType">インターセプタの型</param>
        /// <returns>作成したインターセプタ</returns>
        private IInterceptor CreateInterceptor(System.Type interceptorType) {
            return UnityContainerUtility.GetSingleton(Container, interceptorType) as IInterceptor;
        }

        /// <summary>
        /// 指定したインターフェイス型とインスタンスをマッピングする。
        /// ここによって実際に振る舞える instance かどうかの情報を
        /// アタッチする。 
        /// => 実装クラスは参照されないので Empty ポリシーを当てる必要がある。
        /// </summary>
        /// <param name="interception">Interception</param>
        /// <param name="typeToIntercept">マッピングインターフェイス型</param>
        /// <param name="name">登録名</param>
        /// <param name="interceptor">インターセプタ</param>
        private static void SetInterceptor(Interception interception, Type typeToIntercept,
            string name, IInterceptor interceptor) {
            // The interceptor is tested against both interfaces. One that implements both is
            // registered both as a type interceptor and as an instance interceptor. One that
            // implements neither registers nothing.
            ITypeInterceptor typeInterceptor = interceptor as ITypeInterceptor;
            if (typeInterceptor != null) {
                // A null name registers the interceptor for every build of typeToIntercept. A
                // non-null name limits it to the registration with that name.
                if (name == null) {
                    interception.SetInterceptorFor(typeToIntercept, typeInterceptor);
                } else {
                    interception.SetInterceptorFor(typeToIntercept, name, typeInterceptor);
                }
            }

            IInstanceInterceptor instanceInterceptor = interceptor as IInstanceInterceptor;
            if (instanceInterceptor != null) {
                if (name == null) {
                    interception.SetInterceptorFor(typeToIntercept, instanceInterceptor);
                } else {
                    interception.SetInterceptorFor(typeToIntercept, name, instanceInterceptor);
                }
            }
        }

        /// <summary>
        /// 指定したインターフェイス型にデフォルトのインスタンスをマッピングする。
        /// ここによって実際に振る舞える instance かどうかの情報を
        /// アタッチする。 
        /// => 実装クラスは参照されないので Empty ポリシーを当てる必要がある。
        /// </summary>
        /// <param name="interception">Interception</param>
        /// <param name="typeToIntercept">マッピングインターフェイス型</param>
        /// <param name="interceptor">インターセプタ</param>
        private static void SetDefaultInterceptor(Interception interception, Type typeToIntercept,
            IInterceptor interceptor) {
            // As in SetInterceptor, each interceptor interface the object implements gets its own
            // default registration.
            ITypeInterceptor typeInterceptor = interceptor as ITypeInterceptor;
            if (typeInterceptor != null) {
                interception.SetDefaultInterceptorFor(typeToIntercept, typeInterceptor);
            }
            IInstanceInterceptor instanceInterceptor = interceptor as IInstanceInterceptor;
            if (instanceInterceptor != null) {
                interception.SetDefaultInterceptorFor(typeToIntercept, instanceInterceptor);
            }
        }

        /// <summary>
        /// 登録対象となる型を取得します
        /// </summary>
        /// <param name="typeToIntercept">定義したアトリビュートで設定された型</param>
        /// <param name="targetType">インターセプタに登録されている型</param>
        /// <returns>登録対象となる型</returns>
        private static Type GetTypeToIntercept(Type typeToIntercept, Type targetType) {
            // For example, [SetInterceptor] on class Foo with no TypeToIntercept gives Foo, and
            // TypeToIntercept = typeof(IFoo) gives IFoo.
            if (typeToIntercept != null) {
                return typeToIntercept;
            }
            return targetType;
        }
    }
}

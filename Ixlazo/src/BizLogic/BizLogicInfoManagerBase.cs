using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Ixlazo.Collections;
using Ixlazo.Logging;
using Ixlazo.Properties;
using Ixlazo.Reflection;

namespace Ixlazo.BizLogic
{
	/// <summary>
	/// <see cref="IBizLogicInfoManager"/>のデフォルト実装を行ないます。
	/// </summary>
	public abstract class BizLogicInfoManagerBase : IBizLogicInfoManager
	{
		/// <summary>
		/// ロガー クラスを取得します。
		/// </summary>
		private static readonly ILogger _log = LogManager.GetLogger();


		/// <summary>
		/// ビジネスロジック種別フィルタを取得または設定します。
		/// </summary>
		/// <value>ビジネスロジック種別フィルタ。</value>
		/// <exception cref="ArgumentNullException"><paramref name="value"/>が<c>null</c>です。</exception>
		public virtual IBizLogicTypeFilter BizLogicTypeFilter
		{
			get
			{
				return _bizLogicTypeFilter;
			}
			set
			{
				// A null filter is rejected so IsSupportedBizLogicType can call it without a null
				// check.
				ArgumentChecker.CheckNotNull("value", value);

				_bizLogicTypeFilter = value;
			}
		}
		/// <summary>
		/// ビジネスロジック種別フィルタインスタンス
		/// </summary>
		private IBizLogicTypeFilter _bizLogicTypeFilter = EmptyBizLogicTypeFilter.Instance;


		/// <summary>
		/// インスタンスを初期化します
		/// </summary>
		/// <remarks>
		/// ビジネスロジック種別フィルタは <see cref="EmptyBizLogicTypeFilter"/> で初期化されます。
		/// </remarks>
		protected BizLogicInfoManagerBase()
		{
		}


		/// <summary>
		/// 指定したビジネスロジック名を使用して、ビジネスロジックのインスタンスを取得します。
		/// </summary>
		/// <typeparam name="TBizLogic">ビジネスロジックの型。</typeparam>
		/// <param name="bizLogicName">ビジネスロジック名。</param>
		/// <returns>ビジネスロジックのインスタンス。</returns>
		public abstract TBizLogic GetBizLogic<TBizLogic>(string bizLogicName);

		/// <summary>
		/// 指定した情報を使用して、ビジネスロジックのインスタンスを取得します。
		/// </summary>
		/// <param name="info">ビジネスロジックを取得するために利用する情報。</param>
		/// <returns>ビジネスロジックのインスタンス。</returns>
		public abstract object GetBizLogic(BizLogicInfo info);

		/// <summary>
		/// 指定したビジネスロジックの型から使用できるビジネスロジック名の一覧を取得します。
		/// </summary>
		/// <param name="type">ビジネスロジック名の一覧を取得するビジネスロジックの型。</param>
		/// <returns>指定したビジネスロジックの型に対応するビジネスロジック名の配列。</returns>
		public abstract string[] GetCandidateBizLogicNames(Type type);

		/// <summary>
		/// 指定した型とビジネスロジック名が、ビジネスロジックとしてサポートできるかどうかを判定します。
		/// </summary>
		/// <param name="type">判定したいビジネスロジックの型。</param>
		/// <param name="bizLogicName">判定したいビジネスロジックの名前。</param>
		/// <returns>サポートできる場合は<c>true</c>、それ以外の場合は<c>false</c>。</returns>
		public abstract bool IsSupportedBizLogic(Type type, string bizLogicName);


		/// <summary>
		/// 指定した情報を使用して、ビジネスロジック メソッドの <see cref="MethodInfo"/> を取得します。
		/// </summary>
		/// <param name="info">ビジネスロジック メソッドの <see cref="MethodInfo"/> を取得するために利用する情報。</param>
		/// <returns>ビジネスロジック メソッドの <see cref="MethodInfo"/>。</returns>
		/// <exception cref="ArgumentNullException"><paramref name="info"/>が<c>null</c>です。</exception>
		/// <exception cref="ArgumentNullException">
		/// <list type="bullet">
		///		<item><paramref name="info"/>の<see cref="BizLogicInfo.BizLogicType">BizLogicType</see>が<c>null</c>です。</item>
		///		<item><paramref name="info"/>の<see cref="BizLogicInfo.MethodName">MethodName</see>が<c>null</c>です。</item>
		///	</list>
		/// </exception>
		/// <exception cref="InvalidOperationException">
		/// ビジネスロジック メソッドの <see cref="MethodInfo"/> を取得できません。
		/// </exception>
		public virtual MethodInfo GetBizLogicMethod(BizLogicInfo info)
		{
			ArgumentChecker.CheckNotNull("info", info);
			ArgumentChecker.CheckNotNull("info.BizLogicType", info.BizLogicType);
			ArgumentChecker.CheckNotNull("info.MethodName", info.MethodName);

			// May be null on overloads or other ambiguity, which IsSupportedBizLogicMethod then
			// rejects.
			MethodInfo method = GetBizLogicMethod(info.BizLogicType, info.BizLogicName, info.MethodName);

			// A null or unsupported method ends here, so callers of this overload never receive
			// null.
			if (!IsSupportedBizLogicMethod(method))
			{
				throw new InvalidOperationException(
						MessageResources.ErrorBizLogicMethodNotSupported.GetMessage(info.BizLogicType, method, info)
					 );
			}

			return method;
		}

		/// <summary>
		/// 指定した情報を使用して、ビジネスロジック メソッドの入力の型を取得します。
		/// </summary>
		/// <param name="info">ビジネスロジック メソッドの入力の型を取得するために利用する情報。</param>
		/// <returns>ビジネスロジック メソッドを入力の出力を除く、入力の型の配列。</returns>
		/// <exception cref="ArgumentNullException"><paramref name="info"/>が<c>null</c>です。</exception>
		/// <exception cref="ArgumentNullException">
		/// <list type="bullet">
		/// <item><paramref name="info"/>の<see cref="BizLogicInfo.BizLogicType">BizLogicType</see>が<c>null</c>です。</item>
		/// </list>
		/// </exception>
		/// <exception cref="InvalidOperationException">
		/// ビジネスロジック メソッドの入力の型を取得できません。
		/// </exception>
		public virtual Type[] GetInputDataTypes(BizLogicInfo info)
		{
			ArgumentChecker.CheckNotNull("info", info);
			ArgumentChecker.CheckNotNull("info.BizLogicType", info.BizLogicType);

			MethodInfo method = GetBizLogicMethod(info);
			ParameterInfo[] arguments = method.GetParameters();

			// Returns zero or one type, since supported methods have at most one parameter.
			return Array.ConvertAll(arguments, p => p.ParameterType);
		}

		/// <summary>
		/// 指定した情報を使用して、ビジネスロジック メソッドの出力の型を取得します。
		/// </summary>
		/// <param name="info">ビジネスロジック メソッドの入力の型を取得するために利用する情報。</param>
		/// <returns>ビジネスロジック メソッドの出力の型。</returns>
		/// <exception cref="ArgumentNullException"><paramref name="info"/>が<c>null</c>です。</exception>
		/// <exception cref="ArgumentNullException">
		/// <list type="bullet">
		/// <item><paramref name="info"/>の<see cref="BizLogicInfo.BizLogicType">BizLogicType</see>が<c>null</c>です。</item>
		/// </list>
		/// </exception>
		/// <exception cref="InvalidOperationException">
		/// ビジネスロジック メソッドの出力の型を取得できません。
		/// </exception>
		public virtual Type GetOutputDataType(BizLogicInfo info)
		{
			ArgumentChecker.CheckNotNull("info", info);
			ArgumentChecker.CheckNotNull("info.BizLogicType", info.BizLogicType);

			MethodInfo method = GetBizLogicMethod(info);
			// A void method yields typeof(void).
			return method.ReturnType;
		}

		/// <summary>
		/// 指定した情報と入力値を使用して、ビジネスロジック メソッドの引数を取得します。
		/// </summary>
		/// <param name="info">ビジネスロジック メソッドの引数を取得するために利用する情報。</param>
		/// <param name="input">入力値。</param>
		/// <returns>取得したビジネスロジック メソッドの引数。</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
			Justification = "GetBizLogicMethodで違反になっている")]
		public virtual object[] BuildArguments(BizLogicInfo info, object input)
		{
			// Validates info and throws for unsupported methods before the arguments are built.
			MethodInfo method = GetBizLogicMethod(info);
			ParameterInfo[] arguments = method.GetParameters();

			if (arguments.Length == 0)
			{
				// Passing input to a method without parameters is treated as a caller error, not
				// silently ignored.
				if (input != null)
				{
					throw new InvalidOperationException(
							MessageResources.ErrorBizLogicInvalidArgumentsInNoParametersMethod.GetMessage(info.BizLogicType, method, info, input.GetType(), input)
						);
				}

				return new object[0];
			}

			if (arguments.Length == 1)
			{
				// The input is passed unchanged, including null; no type conversion is applied.
				return new object[] { input };
			}

			// Unreachable for methods returned by GetBizLogicMethod, which never have more than
			// one parameter.
			throw new NotSupportedException();
		}

		/// <summary>
		/// 指定したビジネスロジックの型から使用できるメソッド名の一覧を取得します。
		/// </summary>
		/// <param name="type">メソッド名の一覧を取得するビジネスロジックの型。</param>
		/// <returns>指定したビジネスロジックに対応するメソッド名の配列。</returns>
		/// <exception cref="ArgumentNullException"><paramref name="type"/>が<c>null</c>です。</exception>
		public virtual string[] GetCandidateBizLogicMethodNames(Type type)
		{
			ArgumentChecker.CheckNotNull("type", type);

			// The set removes duplicate names coming from overloads.
			var methodNames = new SimpleHashSet<string>();
			foreach (MethodInfo method in type.GetMethods())
			{
				if (IsSupportedBizLogicMethod(method))
				{
					methodNames.Add(method.Name);
				}
			}

			// Names are sorted so the result order does not depend on reflection order.
			string[] methodNamesArray = methodNames.Sort().ToArray();

			// ログ出力
#pragma warning disable CA1062
			if (_log.IsTraceEnabled)
			{
				var builder = new TraceLogBuilder();
				builder.AppendInput("type", type);
				builder.AppendInput("type.Assembly", type.Assembly);
				builder.AppendInput("type.Assembly.HashCode", type.Assembly.GetHashCode());
				for (int i = 0; i < methodNamesArray.Length; i++)
				{
					builder.AppendOutput("methodNamesArray[" + i + "]", methodNamesArray[i]);
				}
				_log.Trace(builder.ToString());
			}
#pragma warning restore CA1062

			return methodNamesArray;
		}

		/// <summary>
		/// 指定した型が、ビジネスロジックとしてサポートできる型かどうかを判定します。
		/// </summary>
		/// <param name="type">判定したい型。</param>
		/// <returns>指定した型がビジネスロジックとしてサポートできる場合は<c>true</c>、それ以外の場合は<c>false</c>。</returns>
		public virtual bool IsSupportedBizLogicType(Type type)
		{
			// Non-public types, including nested types, are rejected before the filter runs.
			if (type == null || !type.IsPublic)
			{
				return false;
			}

			if (!BizLogicTypeFilter.IsSupportedBizLogicType(type))
			{
				return false;
			}

			// A type qualifies only if it exposes at least one usable method.
			string[] methodNames = GetCandidateBizLogicMethodNames(type);
			if (methodNames.Length == 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 指定した情報が、ビジネスロジック メソッドとしてサポートできる情報かどうかを判定します。
		/// </summary>
		/// <param name="type">判定したいビジネスロジックの型。</param>
		/// <param name="bizLogicName">判定したいビジネスロジックの名前。</param>
		/// <param name="methodName">判定したいビジネスロジック メソッドの名前。</param>
		/// <returns>指定した情報がビジネスロジック メソッドとしてサポートできる場合は<c>true</c>、それ以外の場合は<c>false</c>。</returns>
		public virtual bool IsSupportedBizLogicMethod(Type type, string bizLogicName, string methodName)
		{
			if (!IsSupportedBizLogic(type, bizLogicName))
			{
				return false;
			}

			// Checked here because GetMethod would throw on a null name.
			if (methodName == null)
			{
				return false;
			}

			// Overloaded names resolve to null and so are reported as unsupported.
			MethodInfo method = GetBizLogicMethod(type, bizLogicName, methodName);
			return IsSupportedBizLogicMethod(method);
		}

		/// <summary>
		/// 指定したメソッドが、ビジネスロジックのメソッドとしてサポートされているかどうかを判定します。
		/// </summary>
		/// <param name="method">判定したいビジネスロジック メソッド。</param>
		/// <returns>指定したメソッドがサポートされている場合は<c>true</c>、それ以外の場合は<c>false</c>。</returns>
		public virtual bool IsSupportedBizLogicMethod(MethodInfo method)
		{
			bool supported = false;

			if ((method == null) || !method.IsPublic || IsSpecialMethod(method))
			{
				supported = false;
			}
			else
			{
#pragma warning disable CA1062
				ParameterInfo[] parameters = method.GetParameters();
#pragma warning restore CA1062

				// Methods with zero or one parameter qualify; more cannot be filled by
				// BuildArguments.
				supported = (parameters.Length == 0) || (parameters.Length == 1);
			}

			// ログ出力
			if (_log.IsTraceEnabled)
			{
				var builder = new TraceLogBuilder();
				if (method == null)
				{
					// Records the null itself so the log shows why the result was false.
					builder.AppendInput("method", method);
				}
				else
				{
					builder.AppendInput("method.Name", method.Name);
					builder.AppendInput("method.IsPublic", method.IsPublic);
					builder.AppendInput("method.IsSpecialName", method.IsSpecialName);
					builder.AppendInput("method.DeclaringType", method.DeclaringType);
					builder.AppendInput("method.Parameters.Length", method.GetParameters().Length);
				}
				builder.AppendOutput("supported", supported);
				_log.Trace(builder.ToString());
			}

			return supported;
		}


		/// <summary>
		/// 指定した情報を使用して、ビジネスロジック メソッドの <see cref="MethodInfo"/> を取得します。
		/// </summary>
		/// <param name="type">ビジネスロジックの型情報。</param>
		/// <param name="bizLogicName">ビジネスロジック名。</param>
		/// <param name="methodName">メソッドの名称情報。</param>
		/// <returns>ビジネスロジック メソッドの <see cref="MethodInfo"/>。</returns>
		/// <remarks>
		/// 本クラスでは、曖昧なマッチが発生した場合は<c>null</c>を返します。
		/// </remarks>
		protected virtual MethodInfo GetBizLogicMethod(Type type, string bizLogicName, string methodName)
		{
			try
			{
				// Only public instance and static methods are searched; ambiguous names are caught
				// below.
				return type.GetMethod(methodName);
			}
			catch (System.Reflection.AmbiguousMatchException)
			{
				// オーバーロードや派生クラスで定義されているとここに
				return null;
			}
		}

		/// <summary>
		/// 指定したメソッドが、ビジネスロジックのメソッドとしてサポートされているかどうかを判定します。
		/// </summary>
		/// <param name="method">判定したいビジネスロジック メソッド。</param>
		/// <returns>指定したメソッドがサポートされている場合は<c>true</c>、それ以外の場合は<c>false</c>。</returns>
		/// <remarks>
		/// 本クラスでは、指定したメソッドが以下の場合は<c>true</c>、それ以外の場合は<c>false</c>を返します。
		/// <list type="bullet">
		/// <item><see cref="Object"/>型で定義されているメソッド。</item>
		/// <item><see cref="ReflectionUtility.IsEvent">イベント</see>に関連付けられているメソッド。</item>
		/// <item><see cref="ReflectionUtility.IsProperty">プロパティ</see>に関連付けられているメソッド。</item>
		/// </list>
		/// </remarks>
		protected virtual bool IsSpecialMethod(MethodInfo method)
		{
			// Object members, event accessors and property accessors are excluded so they never
			// count as logic methods.
			return (method.DeclaringType == typeof(object))
				|| ReflectionUtility.IsEvent(method)
				|| ReflectionUtility.IsProperty(method);
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.ObjectBuilder;
using Ixlazo.ComponentModel;
using Ixlazo.DataCopy;
using Ixlazo.Logging;
using Ixlazo.Properties;



namespace Ixlazo.Unity
{
	/// <summary>
	/// Unity のコンテナに対するヘルパー クラスです
	/// </summary>
	public static class UnityContainerUtility
	{
		#region Logger

		private static readonly ILogger _log = LogManager.GetLogger();

		#endregion

		#region method

		/// <summary>
		/// 必要な拡張機能がコンテナ、またはその親コンテナに関連付けられているか検査します
		/// </summary>
		/// <param name="container">Unity コンテナ</param>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="container"/> に、<typeparamref name="TExtension"/> が関連付けられていない
		/// </exception>
		public static void CheckRequiredConfigure<TExtension>( IUnityContainer container )
			where TExtension : UnityContainerExtension, new()
		{
			TExtension extension = TryGetConfigure<TExtension>( container );
			if ( extension == null )
			{
				// Only the trace is conditional; the exception below is thrown whatever the log
				// level, so callers must not rely on logging to detect a missing extension.
				if (_log.IsTraceEnabled)
				{
					var traceLogBuilder = new TraceLogBuilder();
					traceLogBuilder.AppendInput("Type", typeof (TExtension).AssemblyQualifiedName);
					traceLogBuilder.AppendOutput("Type.HashCode", typeof(TExtension).GetHashCode());
					traceLogBuilder.AppendOutput("Assembly", typeof(TExtension).Assembly);
					traceLogBuilder.AppendOutput("Assembly.HashCode", typeof(TExtension).Assembly.GetHashCode());
					traceLogBuilder.AppendOutput("Container.HashCode", container.GetHashCode());
					_log.Trace(traceLogBuilder.ToString());
				}
				// The message carries the container type and name, which are read back from the
				// container itself and fall back to Unknown and null when they were never
				// registered.
				throw new InvalidOperationException( MessageResources.ErrorUnityExtensionNotFound.GetMessage(typeof(TExtension), UnityContainerUtility.GetContainerType(container), UnityContainerUtility.GetContainerName(container)) );
			}

		}



		/// <summary>
		/// <paramref name="container"/> に <typeparamref name="TExtension"/> が関連付けられているか検査します。		
		/// </summary>
		/// <remarks>
		/// <paramref name="container"/> に <typeparamref name="TExtension"/> が関連付けられていない場合、
		///	<paramref name="container"/> の親コンテナに対して再帰的に検索します。
		/// </remarks>
		/// <returns>
		/// <paramref name="container"/>、またはその親コンテナに関連づけられた <typeparamref name="TExtension"/> のインスタンス。<br/>
		/// <paramref name="container"/> 及びその親コンテナに <typeparamref name="TExtension"/> が関連付けられていない場合、<c>null</c>。
		/// </returns>
		public static TExtension TryGetConfigure<TExtension>( IUnityContainer container )
			where TExtension : UnityContainerExtension, new()
		{
			ArgumentChecker.CheckNotNull( "container", container );

			TExtension ext = default( TExtension );
			IUnityContainer con = container;
			do
			{
				// Configure returns null when this container has no such extension, which is what
				// lets the loop climb to the parent instead of failing.
				ext = con.Configure<TExtension>();
				if ( ext != null )
				{
					return ext;
				}
				// Walking ends at the root, whose Parent is null; the nearest container that has
				// the extension wins, so a child's extension shadows its parent's.
				con = con.Parent;
			}
			while ( con != null );

			return ext;
		}

		/// <summary>
		/// <paramref name="container"/> に <typeparamref name="TExtension"/> が関連付けられていることを検査し、
		/// 関連付けられている拡張機能を取得します。		
		/// </summary>
		/// <remarks>
		/// <paramref name="container"/> に <typeparamref name="TExtension"/> が関連付けられていない場合、
		///	<paramref name="container"/> の親コンテナに対して再帰的に検索をします。
		/// 途中のコンテナで見つかった場合は、そのインスタンスを返却します。
		/// </remarks>
		/// <returns>
		/// <paramref name="container"/>、またはその親コンテナに関連づけられた <typeparamref name="TExtension"/> のインスタンス。
		/// </returns>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="container"/> に <typeparamref name="TExtension"/> が関連付けられていない。
		/// </exception>
		public static TExtension GetRequiredConfigure<TExtension>( IUnityContainer container )
			where TExtension : UnityContainerExtension, new()
		{
			TExtension extension = TryGetConfigure<TExtension>( container );
			if ( extension == null )
			{
				// This check differs from CheckRequiredConfigure only in returning the extension;
				// both search parent containers as well.
				if (_log.IsTraceEnabled)
				{
					var traceLogBuilder = new TraceLogBuilder();
					traceLogBuilder.AppendInput("Type", typeof(TExtension).AssemblyQualifiedName);
					traceLogBuilder.AppendOutput("Type.HashCode", typeof(TExtension).GetHashCode());
					traceLogBuilder.AppendOutput("Assembly", typeof(TExtension).Assembly);
					traceLogBuilder.AppendOutput("Assembly.HashCode", typeof(TExtension).Assembly.GetHashCode());
					traceLogBuilder.AppendOutput("Container.HashCode", container.GetHashCode());
					_log.Trace(traceLogBuilder.ToString());
				}
				throw new InvalidOperationException( MessageResources.ErrorUnityExtensionNotFound.GetMessage(typeof(TExtension), UnityContainerUtility.GetContainerType(container), UnityContainerUtility.GetContainerName(container)) );
			}
			return extension;
		}

		/// <summary>
		/// <paramref name="container"/> に <typeparamref name="TExtension"/> が関連付けられているか検査します。
		/// </summary>
		/// <remarks>
		/// 親コンテナには、再帰的に検査しません。
		/// </remarks>
		/// <returns>
		/// <paramref name="container"/> に関連づけられた <typeparamref name="TExtension"/> のインスタンス。<br/>
		/// <paramref name="container"/>に  <typeparamref name="TExtension"/> が関連付けられていない場合、<c>null</c>。
		/// </returns>
		public static TExtension TryGetEachConfigure<TExtension>( IUnityContainer container )
			where TExtension : UnityContainerExtension, new()
		{
			ArgumentChecker.CheckNotNull( "container", container );

			return container.Configure<TExtension>();
		}


		/// <summary>
		/// <paramref name="container"/> に <typeparamref name="TExtension"/> が関連付けられていることを検査し、
		/// 関連付けられている拡張機能を取得します。
		/// </summary>
		/// <remarks>
		/// 親コンテナには、再帰的に検査しません。
		/// </remarks>
		/// <returns>
		/// <paramref name="container"/> に関連づけられた <typeparamref name="TExtension"/> のインスタンス。
		/// </returns>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="container"/> に <typeparamref name="TExtension"/> が関連付けられていない。
		/// </exception>
		public static TExtension GetRequiredEachConfigure<TExtension>( IUnityContainer container )
			where TExtension : UnityContainerExtension, new()
		{
			TExtension extension = TryGetEachConfigure<TExtension>( container );
			if ( extension == null )
			{
				// Unlike GetRequiredConfigure, only this container is examined, so an extension
				// held by a parent still ends in this exception.
				if (_log.IsTraceEnabled)
				{
					var traceLogBuilder = new TraceLogBuilder();
					traceLogBuilder.AppendInput("Type", typeof(TExtension).AssemblyQualifiedName);
					traceLogBuilder.AppendOutput("Type.HashCode", typeof(TExtension).GetHashCode());
					traceLogBuilder.AppendOutput("Assembly", typeof(TExtension).Assembly);
					traceLogBuilder.AppendOutput("Assembly.HashCode", typeof(TExtension).Assembly.GetHashCode());
					traceLogBuilder.AppendOutput("Container.HashCode", container.GetHashCode());
					_log.Trace(traceLogBuilder.ToString());
				}
				throw new InvalidOperationException( MessageResources.ErrorUnityExtensionNotFound.GetMessage(typeof(TExtension), GetContainerType(container), GetContainerName(container)) );
			}
			return extension;
		}


		/// <summary>
		/// <paramref name="type"/> で指定された型のインスタンスを取得します。
		/// </summary>
		/// <param name="container">コンテナです。</param>
		/// <param name="type">型です。</param>
		/// <remarks>
		/// 対象の型が、コンテナに登録されていない場合は、新たに生成したインスタンスを 
		/// コンテナに登録して返却します。
		/// </remarks>
		/// <returns>対象のインスタンスです。</returns>
		public static object GetSingleton( IUnityContainer container, Type type )
		{
			ArgumentChecker.CheckNotNull( "container", container );
			// Singletons always live in the root container, so every child container shares one
			// instance per type rather than each creating its own.
			IUnityContainer rootContainer = GetRooContainer( container );

			// The root must carry RegisteredTypeManager itself; an extension added only to a child
			// does not count here and makes this throw.
			RegisteredTypeManager managedTypeManager = GetRequiredEachConfigure<RegisteredTypeManager>( rootContainer );
			if(managedTypeManager.IsRegistered(type)){
				return Resolve( rootContainer, type );
			}
			else
			{
				// Needs a public parameterless constructor; Activator throws for types without
				// one. The check and the registration are separate steps, so two callers racing
				// here can both create and register.
				object instance = Activator.CreateInstance( type );
				rootContainer.RegisterInstance( type, instance );
				return instance;
			}
		}

		/// <summary>
		/// <typeparamref name="T"/> で指定された型のインスタンスを取得します。
		/// </summary>
		/// <typeparam name="T">型です。</typeparam>
		/// <param name="container">コンテナです。</param>
		/// <remarks>
		/// 対象の型が、コンテナに登録されていない場合は、新たに生成したインスタンスを 
		/// コンテナに登録して返却します。
		/// </remarks>
		/// <returns>対象のインスタンスです。</returns>
		public static T GetSingleton<T>(IUnityContainer container)
		{
			ArgumentChecker.CheckNotNull( "container", container );
			IUnityContainer rootContainer = GetRooContainer( container );

			RegisteredTypeManager managedTypeManager = GetRequiredEachConfigure<RegisteredTypeManager>( rootContainer );
			if(managedTypeManager.IsRegistered(typeof(T))){
				return Resolve<T>( rootContainer );
			}
			else
			{
				// Same rule as the non-generic overload: the first call registers a new instance
				// in the root, later calls resolve that registered one.
				T instance = Activator.CreateInstance<T>();
				rootContainer.RegisterInstance<T>( instance );
				return instance;
			}
		}

		/// <summary>
		/// オブジェクトを解決します。
		/// </summary>
		/// <typeparam name="T">要求されるオブジェクトの型です。</typeparam>
		/// <param name="container">コンテナです。</param>
		/// <returns>
		/// オブジェクトの解決に失敗した場合に、コンテナにオブジェクトの登録有無を確認することで、該当オブジェクトの存否を判定した結果、未定義の場合にnull
		/// </returns>
		public static T TryResolve<T>( IUnityContainer container ) where T : class
		{
            ArgumentChecker.CheckNotNull( "container", container );
            try {
                // Unity can build unregistered concrete classes, so this may succeed even for a
                // type that was never registered.
                return container.Resolve<T>();
            }
            catch ( ResolutionFailedException ) {
                // A failure on an unregistered type becomes null, but a failure on a registered
                // type, such as a broken dependency, is rethrown so real errors are not hidden.
                // The registration check needs RegisteredTypeManager on this container and throws
                // InvalidOperationException without it.
                if ( !UnityContainerUtility.IsRegistered<T>( container ) ) {
                    return null;
                }
                throw;
            }
		}

		/// <summary>
		/// 指定した登録名でオブジェクトを解決します。
		/// </summary>
		/// <typeparam name="T">要求されるオブジェクトの型です。</typeparam>
		/// <param name="container">コンテナです。</param>
		/// <param name="name">登録名です。</param>
		/// <returns>
		/// オブジェクトの解決に失敗した場合に、コンテナにオブジェクトの登録有無を確認することで、該当オブジェクトの存否を判定した結果、未定義の場合にnull
		/// </returns>
		public static T TryResolve<T>( IUnityContainer container, string name ) where T : class
		{
            ArgumentChecker.CheckNotNull(  "container", container );
            try {
                return container.Resolve<T>(name);
            }
            catch ( ResolutionFailedException ) {
                // The name is part of the lookup: a type registered only under another name, or
                // only without a name, still yields null here.
                if ( !UnityContainerUtility.IsRegistered<T>( container, name ) ) {
                    return null;
                }
                throw;
            }
		}
		/// <summary>
		/// <paramref name="type"/> で指定された型のインスタンスを取得します。
		/// </summary>
		/// <param name="container">コンテナです。</param>
		/// <param name="type">型です。</param>
		/// <returns><paramref name="type"/> で指定された型のインスタンス。取得に失敗した場合は<c>null</c></returns>
		/// <remarks>
		/// <paramref name="type"/> が、コンテナに登録されていない場合、<c>null</c> を返却します。
		/// </remarks>
		public static object TryResolve( IUnityContainer container, Type type )
		{
            ArgumentChecker.CheckNotNull(  "container", container );
			try {
                return container.Resolve(type);
			}
			catch ( ResolutionFailedException ) {
				// Same rule as the generic overloads: null only when the type is absent from this
				// container's registrations, otherwise the original exception.
				if ( !UnityContainerUtility.IsRegistered( container, type ) ) {
					return null;
				}
				throw;
			}
		}

		/// <summary>
		/// <paramref name="type"/> で指定された型のインスタンスを取得します。
		/// </summary>
		/// <param name="container">コンテナです。</param>
		/// <param name="type">型です。</param>
		/// <param name="name">登録名です。</param>
		/// <returns><paramref name="type"/> で指定された型のインスタンス。取得に失敗した場合は<c>null</c></returns>
		/// <remarks>
		/// <paramref name="type"/> と <paramref name="name"/> で特定されるインスタンスが、コンテナに登録されていない場合、<c>null</c> を返却します。
		/// </remarks>
		public static object TryResolve( IUnityContainer container, Type type, string name )
		{
            ArgumentChecker.CheckNotNull( "container", container );
			try
			{
				return container.Resolve( type, name );
			}
			catch ( ResolutionFailedException )
			{
				if ( !UnityContainerUtility.IsRegistered( container, type, name ) )
				{
					return null;
				}
				throw;
			}
		}

		/// <summary>
		/// オブジェクトを解決できるか判定します。
		/// </summary>
		/// <param name="container">コンテナです。</param>
		/// <param name="type">型です。</param>
		/// <returns><paramref name="type"/> で指定された型のインスタンスを取得できるか判定結果</returns>
		public static bool CanResolve( IUnityContainer container, Type type )
		{
            ArgumentChecker.CheckNotNull(  "container", container );
		    try
		    {
		        // The instance is built and then discarded, so this runs constructors and side
		        // effects of the target; a lifetime manager may keep what it built.
		        container.Resolve( type );
		        return true;
		    }
		    catch ( ResolutionFailedException )
		    {
		        // Only resolution failures mean false; any other exception passes through to the
		        // caller.
		        return false;
		    }
		}

		/// <summary>
		/// 指定した登録名でオブジェクトを解決できるか判定します。
		/// </summary>
		/// <param name="container">コンテナです。</param>
		/// <param name="type">型です。</param>
		/// <param name="name">登録名です。</param>
		public static bool CanResolve( IUnityContainer container, Type type, string name )
		{
            ArgumentChecker.CheckNotNull(  "container", container );
			try
			{
				container.Resolve( type, name );
				return true;
			}
			catch ( ResolutionFailedException )
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the container itself when it has no parent.
		/// </summary>
		private static IUnityContainer GetRooContainer( IUnityContainer container )
		{
			IUnityContainer rootContainer = container;
			while ( rootContainer.Parent != null )
			{
				rootContainer = rootContainer.Parent;
			}
			return rootContainer;
		}

		/// <summary>
		/// <paramref name="container"/> に含まれるオブジェクトのキーを取得します。
		/// </summary>
		/// <remarks>
		/// 親コンテナに含まれるオブジェクトは取得されません。
		/// </remarks>
		/// <returns>
		/// オブジェクトのキー一覧
		/// </returns>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="container"/> に、<see cref="RegisteredTypeManager"/> の拡張情報が登録されていない場合
		/// </exception>
		public static IEnumerable<string> GetKeys( IUnityContainer container, Type type )
		{
			// Only this container's registrations are listed; GetAllKeys also covers parents.
			RegisteredTypeManager manager = GetRequiredEachConfigure<RegisteredTypeManager>( container );
			return manager.GetKeys( type );
		}
		/// <summary>
		/// <paramref name="container"/> に含まれるオブジェクトのキーを取得します。
		/// </summary>
		/// <remarks>
		/// 親コンテナに含まれるオブジェクトも含まれます。
		/// </remarks>
		/// <returns>
		/// オブジェクトのキー一覧
		/// </returns>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="container"/> に、<see cref="RegisteredTypeManager"/> の拡張情報が登録されていない場合
		/// </exception>
		public static IEnumerable<string> GetAllKeys( IUnityContainer container, Type type )
		{
			RegisteredTypeManager manager = GetRequiredEachConfigure<RegisteredTypeManager>( container );
			return manager.GetAllKeys( type );
		}

		/// <summary>
		/// <paramref name="container"/> に含まれるオブジェクトの型を取得します。
		/// </summary>
		/// <remarks>
		/// 親コンテナに含まれるオブジェクトは取得されません。
		/// </remarks>
		/// <returns>
		/// オブジェクトの型のコレクション
		/// </returns>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="container"/> に、<see cref="RegisteredTypeManager"/> の拡張情報が登録されていない場合
		/// </exception>
		public static IEnumerable<Type> GetTypes( IUnityContainer container )
		{
			RegisteredTypeManager manager = GetRequiredEachConfigure<RegisteredTypeManager>( container );
			return manager.Types;
		}
		/// <summary>
		/// <paramref name="container"/> に含まれるオブジェクトの型を取得します。
		/// </summary>
		/// <remarks>
		/// 親コンテナに含まれるオブジェクトも含まれます。
		/// </remarks>
		/// <returns>
		/// オブジェクトの型のコレクション
		/// </returns>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="container"/> に、<see cref="RegisteredTypeManager"/> の拡張情報が登録されていない場合
		/// </exception>
		public static IEnumerable<Type> GetAllTypes( IUnityContainer container )
		{
			RegisteredTypeManager manager = GetRequiredEachConfigure<RegisteredTypeManager>( container );
			return manager.AllTypes;
		}

		#region IsRegistered



		/// <summary>
		/// 指定された型に一致するオブジェクトがコンテナに含まれるか判断します。
		/// </summary>
		/// <param name="container">対象のコンテナ</param>
		/// <typeparam name="T">オブジェクトの型</typeparam>
		/// <returns>
		///  指定された型に一致するオブジェクトが含まれるか判断した結果, 登録有：<c>true</c> 登録無：<c>false</c>
		/// </returns>
		public static bool IsRegistered<T>( IUnityContainer container )
		{
			return IsRegistered( container, typeof( T ) );
		}

		/// <summary>
		/// 指定された型に一致するオブジェクトがコンテナに含まれるか判断する。
		/// </summary>
		/// <param name="container">対象のコンテナ</param>
		/// <param name="type">型</param>
		/// <returns>
		/// 指定された型に一致するオブジェクトが含まれるか判断した結果, 登録有：<c>true</c> 登録無：<c>false</c>
		/// </returns>
		/// <exception cref="InvalidOperationException">
		///  <paramref name="container"/> に、登録情報管理用オブジェクトの拡張情報が登録されていない場合 
		/// </exception>
		public static bool IsRegistered( IUnityContainer container, Type type )
		{
			RegisteredTypeManager manager = GetRequiredEachConfigure<RegisteredTypeManager>( container );
			return manager.IsRegistered( type );
		}

		/// <summary>
		/// 指定された型に一致するオブジェクトがコンテナに含まれるか判断します。
		/// </summary>
		/// <param name="container">対象のコンテナ</param>
		/// <param name="name">キー文字列</param>
		/// <typeparam name="T">オブジェクトの型</typeparam>
		/// <returns>
		/// 指定された型に一致するキー文字列を含むオブジェクトが含まれるか判断した結果, 登録有：<c>true</c> 登録無：<c>false</c>
		/// </returns>
		public static bool IsRegistered<T>( IUnityContainer container, string name )
		{
			return IsRegistered( container, typeof( T ), name );
		}

		/// <summary>
		/// 指定された型に一致するオブジェクトがコンテナに含まれるか判断する。
		/// </summary>
		/// <param name="container">対象のコンテナ</param>
		/// <param name="type">型</param>
		/// <param name="name">キー文字列</param>
		/// <returns>
		/// 指定された型に一致するキー文字列を含むオブジェクトが含まれるか判断した結果, 登録有：<c>true</c> 登録無：<c>false</c>
		/// </returns>
		/// <exception cref="InvalidOperationException">
		///  <paramref name="container"/> に、登録情報管理用オブジェクトの拡張情報が登録されていない場合 
		/// </exception>
		public static bool IsRegistered( IUnityContainer container, Type type, string name )
		{
			RegisteredTypeManager manager = GetRequiredEachConfigure<RegisteredTypeManager>( container );
			return manager.IsRegistered( type, name );
		}


		#endregion IsRegistered

		#region ErrorMessage

		public static string GetContainerName( IUnityContainer container )
		{
			ArgumentChecker.CheckNotNull( "container", container );
			try {
				// The container name is read from a string registered under the key
				// "ContainerName"; with none registered the result is null, not an exception.
				return container.Resolve<string>( "ContainerName" );
			}
			catch ( ResolutionFailedException ) {
				return null;
			}
		}

		public static UnityContainerType GetContainerType( IUnityContainer container )
		{
			ArgumentChecker.CheckNotNull( "container", container );
			try {
				// Containers without a registered UnityContainerType report Unknown, so building
				// an error message never fails for want of it.
				return container.Resolve<UnityContainerType>();
			}
			catch ( ResolutionFailedException ) {
				return UnityContainerType.Unknown;
			}
		}



		#endregion ErrorMessage

		/// <summary>
		/// コンテナの情報を Dump します。
		/// </summary>
		/// <param name="container">コンテナ</param>
		/// <returns>コンテナに含まれるオブジェクトの情報。</returns>
		public static UnityContainerInstanceInfo[] Dump( IUnityContainer container )
		{
			List<UnityContainerInstanceInfo> infoes = new List<UnityContainerInstanceInfo>();
			Stack<IUnityContainer> containers = new Stack<IUnityContainer>();
			// The stack reverses the chain, so output starts at the root container and ends at the
			// one passed in. Every container in the chain must carry RegisteredTypeManager, or
			// GetTypes throws.
			for ( IUnityContainer c = container; c != null; c = c.Parent )
			{
				containers.Push( c );
			}
			foreach ( IUnityContainer c in containers )
			{
				foreach ( Type type in GetTypes( c ) )
				{
					foreach ( string key in GetKeys( c, type ) )
					{
						infoes.Add( new UnityContainerInstanceInfo( c, type, key ) );
					}
				}
			}
			return infoes.ToArray();
		}
		/// <summary>コンテナからインスタンスを取得します。</summary>
		/// <typeparam name="T">型パラメータです。</typeparam>
		/// <param name="container">コンテナです。</param>
		/// <returns>インスタンスです。</returns>
		/// <exception cref="InvalidOperationException">
		/// インスタンスの取得に失敗した場合
		/// </exception>
		public static T Resolve<T>( IUnityContainer container )
		{
			ArgumentChecker.CheckNotNull( "container", container );

			try
			{
				return container.Resolve<T>();
			}
			catch ( ResolutionFailedException ex )
			{
				// The caught exception is kept as the inner exception so the original Unity
				// failure stays visible; the null stands for the absent registration name.
				throw new InvalidOperationException( MessageResources.ErrorUnityInstantiationFailed.GetMessage( typeof( T ), null, UnityContainerUtility.GetContainerType( container ), UnityContainerUtility.GetContainerName( container ) ), ex );
			}
		}

		/// <summary>コンテナからインスタンスを取得します。</summary>
		/// <typeparam name="T">型パラメータです。</typeparam>
		/// <param name="container">コンテナです。</param>
		/// <param name="name">取得するインスタンスの登録名です。</param>
		/// <returns>インスタンスです。</returns>
		/// <exception cref="InvalidOperationException">
		/// インスタンスの取得に失敗した場合
		/// </exception>
		public static T Resolve<T>( IUnityContainer container, string name )
		{
			ArgumentChecker.CheckNotNull( "container", container );

			try
			{
				return container.Resolve<T>( name );
			}
			catch ( ResolutionFailedException ex )
			{
				// The registration name is passed into the message so failures of named
				// registrations can be told apart.
				throw new InvalidOperationException( MessageResources.ErrorUnityInstantiationFailed.GetMessage( typeof( T ), name, UnityContainerUtility.GetContainerType( container ), UnityContainerUtility.GetContainerName( container ) ), ex );
			}
		}

		/// <summary>
		/// <paramref name="container"/> から <paramref name="type"/> のインスタンスを取得します。
		/// </summary>
		/// <param name="container">コンテナです。</param>
		/// <param name="type">インスタンスの型です。</param>
		/// <returns>インスタンスです。</returns>
		/// <exception cref="InvalidOperationException">
		/// インスタンスの取得に失敗した場合
		/// </exception>
		public static object Resolve( IUnityContainer container, Type type )
		{
			ArgumentChecker.CheckNotNull( "container", container );

			try
			{
				return container.Resolve( type );
			}
			catch ( ResolutionFailedException ex )
			{
				// Same wrapping as the generic overloads: every resolution failure leaves this
				// method as InvalidOperationException.
				throw new InvalidOperationException( MessageResources.ErrorUnityInstantiationFailed.GetMessage( type, null, UnityContainerUtility.GetContainerType( container ), UnityContainerUtility.GetContainerName( container ) ), ex );
			}
		}

		/// <summary>
		/// <paramref name="container"/> から <paramref name="type"/> のインスタンスを取得します。
		/// </summary>
		/// <param name="container">コンテナです。</param>
		/// <param name="type">インスタンスの型です。</param>
		/// <param name="name">取得するインスタンスの登録名です。</param>
		/// <returns>インスタンスです。</returns>
		/// <exception cref="InvalidOperationException">
		/// インスタンスの取得に失敗した場合
		/// </exception>
		public static object Resolve( IUnityContainer container, Type type, string name )
		{
			ArgumentChecker.CheckNotNull( "container", container );

			try
			{
				return container.Resolve( type, name );
			}
			catch ( ResolutionFailedException ex )
			{
				throw new InvalidOperationException( MessageResources.ErrorUnityInstantiationFailed.GetMessage( type, name, UnityContainerUtility.GetContainerType( container ), UnityContainerUtility.GetContainerName( container ) ), ex );
			}
		}

		#endregion
	}
}

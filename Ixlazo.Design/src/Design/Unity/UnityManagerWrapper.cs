/*
 * Routes design-time calls into UnityManager: Setup points its container builder at the
 * design-time builder and switches configuration loading to the designer's source.
 * GetApplicationContainer and ResetContainer reach UnityManager's static methods by name through
 * reflection, so non-public members can be called too. When trace logging is on,
 * GetApplicationContainer first logs every assembly loaded in the current AppDomain.
 */
using System;
using System.Reflection;
using System.Text;
using Microsoft.Practices.Unity;
using Ixlazo.Design.Configuration;
using Ixlazo.Logging;
using Ixlazo.Unity;

namespace Ixlazo.Design.Unity {
	/// <summary>
	/// UnityManager クラスをデザイン時に呼び出し易いように簡易的にラップしたクラスです。
	/// </summary>
	/// <remarks>
	/// internal static であり、内部処理はリフレクションで行っています。
	/// </remarks>
	internal static class UnityManagerWrapper {
		//========================================
		//	[internal static メソッド]
		//========================================
		internal static void Setup( IServiceProvider provider ) {
			// コンテナビルダはデザインタイムのもを利用
			UnityManager.ContainerBuilder = DesignTimeUnityContainerBuilder.Instance;

			// デザイン時の場合、物理ファイルやDBへのアクセスが実行時とは異なるので、
			// 設定ファイル取得先をデザイン時用のものに切り替える
			DesignTimeConfigurationLoader.Setup( provider );
		}

		internal static IUnityContainer GetApplicationContainer( AssemblyName assemblyName ) {
			// デバッグ用の出力
			if( _log.IsTraceEnabled ) {
				StringBuilder info = new StringBuilder();
				Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
				for( int i = 0; i < assemblies.Length; i++ ) {
					info.AppendFormat( "[{0}]=", i );
					info.AppendFormat( "FullName=[{0}]", assemblies[i].FullName );
					info.AppendFormat( ", HashCode=[{0}]", assemblies[i].GetHashCode() );
					// CreateInstanceFrom で対象となるアセンブリ、由来不明のアセンブリの場合、
					// 落ちるので、Try-Catchで制御
					try {
						// Reading CodeBase throws NotSupportedException for some assemblies, such
						// as dynamically generated ones; those entries are logged without a
						// CodeBase.
						info.AppendFormat( ", CodeBase=[{0}]", assemblies[i].CodeBase );
					} catch( System.NotSupportedException ) {
						// 何もしない
					}

					info.AppendLine();
				}

				_log.Trace( info.ToString() );
			}

			// The result is cast with as, so a return value that is not an IUnityContainer yields
			// null rather than an exception.
			return Invoke( "GetApplicationContainer", new object[] { assemblyName } ) as IUnityContainer;
		}

		internal static void ResetContainer() {
			Invoke( "ResetContainer" );
		}

		//========================================
		//	[private static 定数/変数/プロパティ]
		//========================================
		private static readonly ILogger _log = LogManager.GetLogger();

		//========================================
		//	[private static メソッド]
		//========================================
		private static Object Invoke( String methodName, params Object[] args ) {
			Type type = typeof( UnityManager );
			// Static plus both Public and NonPublic lets the lookup find internal or private
			// static methods; instance methods are excluded, which is why the target passed to
			// Invoke is null.
			MethodInfo method = type.GetMethod( methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic );
			return method.Invoke( null, args );
		}
	}
}

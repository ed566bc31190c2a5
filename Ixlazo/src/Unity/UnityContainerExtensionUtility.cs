/*
 * Writes setup messages for a Unity container extension. It logs an info line naming the extension
 * type together with the container's type and name. When trace is on, it also logs one
 * TraceLogBuilder record of hash codes for the extension type, its assembly, the framework's
 * assemblies and the container.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using Ixlazo.ComponentModel;
using Ixlazo.Logging;
using Ixlazo.Properties;



namespace Ixlazo.Unity
{
	/// <summary>
	/// <c>Microsoft.Practices.Unity.UnityContainerExtension</c> のヘルパー クラスです
	/// </summary>
	public static class UnityContainerExtensionUtility
	{
		/// <summary>
		/// <see cref="UnityContainerExtension"/> の設定ログを出力します。
		/// </summary>
		/// <param name="log">ログ出力先。</param>
		/// <param name="extensionType">拡張機能の型。</param>
		/// <param name="container">コンテナ。</param>
		public static void LogMessage( ILogger log, Type extensionType, IUnityContainer container )
		{
			if ( log.IsInfoEnabled )
			{
				log.Info( MessageResources.InfoUnitySetupExtension.GetMessage(
					extensionType,
					UnityContainerUtility.GetContainerType( container ),
					UnityContainerUtility.GetContainerName( container )
				) );
			}

			// The trace record is built only when trace is enabled, so the reflection lookups
			// below cost nothing otherwise.
			if ( log.IsTraceEnabled )
			{

                var traceLog = new TraceLogBuilder();
			    traceLog.AppendInput("Type", extensionType.AssemblyQualifiedName);
			    traceLog.AppendOutput("Type.HashCode", extensionType.GetHashCode());
			    traceLog.AppendOutput("Assembly", extensionType.Assembly);
			    traceLog.AppendOutput("Assembly.HashCode", extensionType.Assembly.GetHashCode());
			    // Pairing the hash of the assembly referenced at compile time with the hash of the
			    // one found by name lets the log show whether both are the same loaded assembly.
			    traceLog.AppendOutput("Ixlazo.Assembly.HashCode", typeof (Version).Assembly.GetHashCode());
			    traceLog.AppendOutput("Ixlazo(Type.GetType(string)).Assembly.HashCode", Type.GetType("Ixlazo.Version, Ixlazo").Assembly.GetHashCode());
				// designtimeのassemblyは、static性が・・なので他のアセンブリに依存させない。
				Type desingtimeVersionType = Type.GetType("Ixlazo.Windows.Version, Ixlazo.Windows");
                // The Windows assembly is optional, and its entry appears only when the name
                // lookup finds it.
                if ( desingtimeVersionType != null )
                {
                    traceLog.AppendOutput("Ixlazo(Type.GetType(string)).Design.Assembly.HashCode",desingtimeVersionType.Assembly.GetHashCode());
                }
                if (IxlazoFramework.DesignMode){
                    var designTimeType = Type.GetType("Ixlazo.Design.Version, Ixlazo.Design");
                    if (designTimeType != null)
                    {
                        traceLog.AppendOutput("Ixlazo(Type.GetType(string)).Design.Assembly.HashCode", designTimeType.Assembly.GetHashCode());
                    }

                }

			    traceLog.AppendOutput("Container.HashCode", container.GetHashCode());
			    log.Trace(traceLog.ToString());
			}
		}
	}
}

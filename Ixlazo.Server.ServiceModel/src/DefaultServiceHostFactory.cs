using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// アプリケーションサーバ上で動作するServiceModelサービスを
    /// 初期化します。
    /// </summary>
    /// <remarks>
    /// この<see cref="DefaultServiceHostFactory"/>は、サービス追加ファイル(.svc)と併せて利用することで
    /// <see cref="IServiceHostManager"/>によるセットアップが行われたnetTCPを除く
    /// アプリケーションサーバ上で動作するServiceModelサービスの機能を統合することができます。
    /// <para>
    /// ServiceModelサービスを稼働させる際にエラーが発生する頻度を抑えるため、
    /// ASP.NET Compatibilityモードを有効にすることを推奨しています。
    /// </para>
    /// </remarks>
    public class DefaultServiceHostFactory : ServiceHostFactory
    {
        /// <summary>
        /// 静的コンストラクタの初期化処理メソッドを呼び出し、ドメイン内のIXLAZO Server Framework for .NETのサービスマネージャ群を初期化します。
        /// </summary>
        static DefaultServiceHostFactory()
        {
            // The static constructor runs before the first host is created in the application
            // domain, so the framework's service managers exist before any CreateServiceHost call.
            IxlazoServicesFramework.Run();
        }

        /// <summary>
        /// 指定したサービスの型名、ホストを実行する際の基本アドレスを使用し
        /// <see cref="ServiceHost"/>のインスタンスを作成します。
        /// </summary>
        /// <param name="constructorString">
        /// 構文解析され、ホストを実行するサービスの型名に変換されるパス情報。
        /// </param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>サービスホストのインスタンス。</returns>
        public override ServiceHostBase CreateServiceHost(string constructorString, Uri[] baseAddresses)
        {
            try
            {
                // The .svc constructor string is first turned into a type name. The base class
                // then resolves that name and calls the Type overload below, which routes to
                // ServiceModelManager.
                string serviceHostTypeName = GetServiceHostTypeName(constructorString, baseAddresses);
                return base.CreateServiceHost(serviceHostTypeName, baseAddresses);
            }
            catch (Exception ex)
            {
                // Initialization failures are reported through the
                // ServiceModelInitializationFailure policy and then rethrown with the original
                // stack, so hosting still sees the failure.
                ExceptionManager.HandleException(ex, "ServiceModelInitializationFailure");
                throw;
            }
        }

        /// <summary>
        /// 指定されたサービスの型、基本アドレスを使用して<see cref="ServiceHost"/>を作成します。
        /// </summary>
        /// <param name="serviceType">ホストになるサービスの型情報。</param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>作成したサービスホストのインスタンス。</returns>
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return ServiceModelManager.CreateServiceHost(serviceType, baseAddresses);
        }

        /// <summary>
        /// 構文解析の結果を取得する機能を提供します。
        /// </summary>
        /// <param name="constructorString">
        /// 構文解析され、ホストを実行するサービスの型名に変換されるパス情報。
        /// </param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>構文解析の結果格納された文字列。</returns>
        /// <seealso cref="ServiceModelManager.GetServiceHostTypeName"/>
        protected virtual string GetServiceHostTypeName(string constructorString, Uri[] baseAddresses)
        {
            // Subclasses can override this to change how the constructor string maps to a type
            // name.
            return ServiceModelManager.GetServiceHostTypeName(constructorString, baseAddresses);
        }
    }
}

using System;
using System.ComponentModel;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity;
using Ixlazo.Properties;
using Ixlazo.Reflection;
using Ixlazo.ServiceModel;

/////////////////////////
// ##sec:Ixlazo.BizLogic.WcfChannelFactoryBizLogicExecutor
//
namespace Ixlazo.BizLogic
{ // 名前空間

    /// <summary>
    ///  WCFを呼び出すための実行器です。
    /// </summary>
    /// <remarks>
    ///  ## 型登録情報
    ///  <list type="table">
    ///   <listheader>
    ///    <term type="data">プロパティ</term>
    ///    <description type="data">登録する設定値</description>
    ///   </listheader>
    ///   <item>
    ///    <term type="data">登録キー</term>
    ///    <description type="data">WcfChannelFactoryBizLogicExecutor.InstanceName。</description>
    ///   </item>
    ///   <item>
    ///    <term type="data">TypeFrom</term>
    ///    <description type="data">Ixlazo.BizLogic.IBizLogicExecutor。</description>
    ///   </item>
    ///   <item>
    ///    <term type="data">TypeTo</term>
    ///    <description type="data">Ixlazo.BizLogic.WcfChannelFactoryBizLogicExecutor。</description>
    ///   </item>
    ///   <item>
    ///    <term type="data">Lifetime</term>
    ///    <description type="data">HierarchicalLifetimeManager。</description>
    ///   </item>
    ///   <item>
    ///    <term type="data">InjectionMembers</term>
    ///    <description type="data">DependencyInjectionを参照してください。</description>
    ///   </item>
    /// </list>
    /// </remarks>
    /// <example>
    ///  次は設定ファイル(app.config)にIBizLogicExecutor型を使用した時にこの型が参照されるように設定している例です。<br />
    ///  このクラスはIBizLogicExecutor型のデフォルトの実行器で使用されていますが、明示的に実行器を切り替えるときに必要になる可能性があるため、設定手本を残しておきます。
    /// <code lang="xml" title="設定ファイル(app.config)">
    ///  <unity>
    ///    <typeAliases>
    ///      <typeAlias alias="Executor" type="Ixlazo.BizLogic.IBizLogicExecutor, Ixlazo"/>
    ///      <typeAlias alias="WcfChannelFactoryBizLogicExecutor" type="Ixlazo.BizLogic.WcfChannelFactoryBizLogicExecutor, Ixlazo"/>
    ///      <typeAlias alias="HierarchicalLifetimeManager" type="Microsoft.Practices.Unity.HierarchicalLifetimeManager, Microsoft.Practices.Unity"/>
    ///    </typeAliases>
    ///    <containers>
    ///      <container>
    ///        <types>
    ///          <type type="Executor" mapTo="WcfChannelFactoryBizLogicExecutor" name="WcfChannel">
    ///            <lifetime type="HierarchicalLifetimeManager"/>
    ///            <typeConfig extensionType="Microsoft.Practices.Unity.Configuration.TypeInjectionElement, Microsoft.Practices.Unity.Configuration">
    ///              <constructor/>
    ///              <property name="InfoManager">
    ///                <dependency name="WcfChannel" />
    ///              </property>
    ///            </typeConfig>
    ///          </type>
    ///        </types>
    ///      </container>
    ///    </containers>
    ///  </unity>
    /// </code>
    /// </example>
    public class WcfChannelFactoryBizLogicExecutor : IBizLogicExecutor
    {
        /// <summary>
        /// IBizLogicExecutorの登録キーとして使用する、WCFを呼び出す実行器。
        /// </summary>
        public const string InstanceName = "WcfChannel";

        /// <summary>ビジネスロジックの情報アクセス機能または他コンテナを取得、設定します。</summary>
        /// <value>ビジネスロジックの情報アクセス機能または他コンテナ。</value>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>ビジネスロジックの情報アクセス機能があるビジネスロジック情報アクセス管理器を取得、設定します。</summary>
        /// <value>ビジネスロジックの情報アクセス機能ビジネスロジック情報アクセス管理器。</value>
        [Dependency(WcfChannelFactoryBizLogicExecutor.InstanceName)]
        public IBizLogicInfoManager InfoManager { get; set; }

        /////////////////////////
        // ##typ:WcfChannelFactoryBizLogicExecutor.メソッド
        //

        /// <summary>
        ///  ビジネスロジックの実行を行います。
        /// </summary>
        /// <param name="info">ビジネスロジック情報。</param>
        /// <param name="input">ビジネスロジックへの引数。</param>
        /// <returns>ビジネスロジックの実行結果。</returns>
        public object ExecuteBizLogic(BizLogicInfo info, object input)
        {
            ArgumentChecker.CheckNotNull("info", info);
            ArgumentChecker.CheckNotNull("info.BizLogicType", info.BizLogicType);
            ArgumentChecker.CheckNotNull("info.BizLogicName", info.BizLogicName);
            ArgumentChecker.CheckNotNull("info.MethodName", info.MethodName);

            // The factory is created outside the outer try, so a failure to create it is not
            // followed by Abort.
            var channelFactory = CreateChannelFactory(info);
            object result = null;

            try
            {
                var channel = CreateChannel(channelFactory, info);
                try
                {
                    var methodInfo = InfoManager.GetBizLogicMethod(info);
                    var arguments = InfoManager.BuildArguments(info, input);

                    result = ReflectionUtility.InvokeMethod(channel, methodInfo, arguments);

                    // Close runs only after a successful call; any failure, including a failure in
                    // Close itself, aborts the channel instead of closing it gracefully.
                    channel.Close();
                }
                catch (Exception)
                {
                    channel.Abort();
                    // The exception is rethrown to the outer handler, so the factory is also
                    // aborted.
                    throw;
                }

                // The factory is closed only after its channel has been closed; if this Close
                // throws, the outer handler aborts the factory.
                channelFactory.Close();
            }
            catch (Exception)
            {
                channelFactory.Abort();
                throw;
            }

            return result;
        }

        /// <summary>
        ///  インターフェースから、チャネルファクトリを作ります。
        /// </summary>
        /// <param name="info">ビジネスロジック情報。</param>
        /// <returns>作成したチャネルファクトリ。</returns>
        protected virtual ChannelFactory CreateChannelFactory(BizLogicInfo info)
        {
            return (ChannelFactory)WcfUtility.CreateChannelFactory(info.BizLogicType, info.BizLogicName);
        }

        /// <summary>
        ///  チャネルファクトリと、エンドポイント情報から、チャネルを作ります。
        /// </summary>
        /// <param name="channelFactory">使用するチャネルファクトリ。</param>
        /// <param name="info">ビジネスロジック情報。</param>
        /// <returns>作成したチャネル。</returns>
        protected virtual ICommunicationObject CreateChannel(ChannelFactory channelFactory, BizLogicInfo info)
        {
            // The endpoint address is resolved through the container using the service name, so
            // the configured address can be replaced at run time.
            var endpointAddress = CommunicationManager.GetReplacedEndpointAddress(Container, info.BizLogicName);
            return (ICommunicationObject)WcfUtility.CreateChannel(channelFactory, endpointAddress);
        }
    }
}

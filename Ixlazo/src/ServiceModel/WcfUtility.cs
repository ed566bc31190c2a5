using System;
using System.Reflection;
using System.ServiceModel;
using Ixlazo.ExceptionHandling;
using Ixlazo.Reflection;

namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// WCF のサービスコントラクト、プロキシ、チャネルを扱うユーティリティクラスです。
    /// </summary>
    public static class WcfUtility
    {
        /// <summary>
        /// 指定した型が <see cref="ServiceContractAttribute"/> を持つサービスコントラクトかどうかを判定します。
        /// </summary>
        /// <param name="type">判定する型。</param>
        /// <returns>サービスコントラクトの場合は <c>true</c>、それ以外（<c>null</c> を含む）は <c>false</c>。</returns>
        public static bool IsServiceContractType(this Type type)
        {
            return GetServiceContractAttribute(type) != null;
        }

        /// <summary>
        /// 指定した型が <see cref="ClientBase{TChannel}"/> から派生した WCF プロキシかどうかを判定します。
        /// </summary>
        /// <param name="type">判定する型。</param>
        /// <returns>WCF プロキシの場合は <c>true</c>、それ以外（<c>null</c> を含む）は <c>false</c>。</returns>
        public static bool IsWcfProxyType(Type type)
        {
            return GetProxyContractType(type) != null;
        }

        /// <summary>
        /// WCF プロキシの型から、そのサービスコントラクトの型を取得します。
        /// </summary>
        /// <param name="type">WCF プロキシの型。</param>
        /// <returns><see cref="ClientBase{TChannel}"/> の型引数。WCF プロキシでない場合は <c>null</c>。</returns>
        public static Type GetProxyContractType(Type type)
        {
            // 抽象クラスや ClientBase 自身はプロキシとして扱わない。
            if (type == null || type.IsAbstract)
            {
                return null;
            }
            for (Type baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
            {
                if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(ClientBase<>))
                {
                    return baseType.GetGenericArguments()[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 指定した型に付与された <see cref="ServiceContractAttribute"/> を取得します。
        /// </summary>
        /// <param name="type">型。</param>
        /// <returns><see cref="ServiceContractAttribute"/>。付与されていない場合は <c>null</c>。</returns>
        public static ServiceContractAttribute GetServiceContractAttribute(Type type)
        {
            if (type == null)
            {
                return null;
            }
            return (ServiceContractAttribute)Attribute.GetCustomAttribute(
                type, typeof(ServiceContractAttribute), false);
        }

        /// <summary>
        /// サービスコントラクトとエンドポイント構成名から <see cref="ChannelFactory{TChannel}"/> を生成します。
        /// </summary>
        /// <param name="contractType">サービスコントラクトの型。</param>
        /// <param name="endpointConfigurationName">クライアント構成のエンドポイント名。</param>
        /// <returns>生成した <see cref="ChannelFactory{TChannel}"/>。</returns>
        public static object CreateChannelFactory(Type contractType, string endpointConfigurationName)
        {
            ArgumentChecker.CheckNotNull("contractType", contractType);

            Type factoryType = typeof(ChannelFactory<>).MakeGenericType(contractType);
            try
            {
                return Activator.CreateInstance(factoryType, endpointConfigurationName);
            }
            catch (TargetInvocationException ex)
            {
                // 構成エラーなどはコンストラクタの例外をそのまま伝える。
                ExceptionUtility.SaveStackTrace(ex.InnerException);
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// チャネルファクトリから、指定したアドレスへのチャネルを生成します。
        /// </summary>
        /// <param name="factory"><see cref="CreateChannelFactory"/> で生成したチャネルファクトリ。</param>
        /// <param name="address">接続先のアドレス。<c>null</c> の場合は構成のアドレスを使用します。</param>
        /// <returns>生成したチャネル。</returns>
        public static object CreateChannel(ChannelFactory factory, EndpointAddress address)
        {
            ArgumentChecker.CheckNotNull("factory", factory);

            if (address == null)
            {
                return ReflectionUtility.InvokeMethod(
                    factory, factory.GetType().GetMethod("CreateChannel", Type.EmptyTypes));
            }
            return ReflectionUtility.InvokeMethod(
                factory,
                factory.GetType().GetMethod("CreateChannel", new Type[] { typeof(EndpointAddress) }),
                address);
        }
    }
}

/*
 * Declares access to WCF client endpoint settings: all endpoint names or those for a service
 * contract type, the raw ChannelEndpointElement, and each endpoint's address in an original and a
 * replaced form, returned either as a Uri or as an EndpointAddress.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Configuration;
namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// WCFのクライアント設定から接続情報を取得するためのインタフェースです。
    /// </summary>
    public interface IWcfClientConfigurationManager
    {
        IEnumerable<string> AllEndpointNames { get; }
        bool IsSupportedServiceContract(Type type, string endpointName);
        IEnumerable<string> GetEndpointNames(Type type);
        ChannelEndpointElement GetChannelEndpointElement(string endpointName);
        Uri GetOriginalAddress(string endpointName);
        Uri GetReplacedAddress(string endpointName);
        EndpointAddress GetOriginalEndpointAddress(string endpointName);
        EndpointAddress GetReplacedEndpointAddress(string endpointName);
    }
}

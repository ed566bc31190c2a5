using System;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// サービス追加ファイル(.svc)のコンストラクタ文字列から、ホストを実行するサービスの型名を求める機能を定義します。
    /// </summary>
    public interface IServiceHostTypeNameManager
    {
        /// <summary>
        /// ホストを実行するサービスの型名を取得します。
        /// </summary>
        /// <param name="constructorString">
        /// 構文解析され、ホストを実行するサービスの型名に変換されるパス情報。
        /// </param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>サービスの型名。</returns>
        string GetServiceHostTypeName(string constructorString, Uri[] baseAddresses);
    }
}

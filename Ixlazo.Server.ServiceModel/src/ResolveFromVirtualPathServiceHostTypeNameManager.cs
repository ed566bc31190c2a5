/*
 * Resolves the type name of the service to host. A non-empty constructor string is returned
 * unchanged. Otherwise the result is the file name, without extension, of the first base address
 * whose path ends in .svc, ignoring case. If neither gives a name, it throws.
 */
using System;
using System.IO;
using Ixlazo.Server.ServiceModel.Properties;

namespace Ixlazo.Server.ServiceModel
{
    /// <summary>
    /// コンストラクタ文字列(.svc の Service 属性)をサービスの型名とし、
    /// 空の場合はサービス追加ファイル(.svc)の仮想パスのファイル名からサービスの型名を求めます。
    /// </summary>
    /// <remarks>
    /// 例: 基本アドレス http://host/app/Sample.Services.OrderService.svc から
    /// "Sample.Services.OrderService" を求めます。
    /// </remarks>
    public class ResolveFromVirtualPathServiceHostTypeNameManager : IServiceHostTypeNameManager
    {
        /// <summary>
        /// .svc ファイルの拡張子。
        /// </summary>
        private const string ServiceFileExtension = ".svc";

        /// <summary>
        /// ホストを実行するサービスの型名を取得します。
        /// </summary>
        /// <param name="constructorString">
        /// 構文解析され、ホストを実行するサービスの型名に変換されるパス情報。
        /// </param>
        /// <param name="baseAddresses">ホストを実行する際の基本アドレス情報を格納した配列。</param>
        /// <returns>サービスの型名。</returns>
        public virtual string GetServiceHostTypeName(string constructorString, Uri[] baseAddresses)
        {
            if (!string.IsNullOrEmpty(constructorString))
            {
                return constructorString;
            }

            if (baseAddresses != null)
            {
                foreach (Uri baseAddress in baseAddresses)
                {
                    // Unescaping first turns escaped characters back, e.g. /app/My%20Svc.svc gives
                    // fileName My Svc.svc and the result My Svc.
                    string fileName = Path.GetFileName(Uri.UnescapeDataString(baseAddress.AbsolutePath));
                    // A case-insensitive compare lets Foo.SVC match too; addresses with any other
                    // extension are skipped and the next one is tried.
                    if (string.Equals(Path.GetExtension(fileName), ServiceFileExtension,
                                      StringComparison.OrdinalIgnoreCase))
                    {
                        return Path.GetFileNameWithoutExtension(fileName);
                    }
                }
            }

            throw new InvalidOperationException(
                MessageResources.ServiceModelBaseAddressesNotFound.GetMessage(constructorString));
        }
    }
}

/*
 * Creates ADO.NET connections from a named entry in the application's connectionStrings
 * configuration. That entry supplies the provider name, which is used once to obtain and cache a
 * DbProviderFactory. It also supplies the connection string applied to every new connection.
 * ConnectionStringName must be set before the first call, and a missing entry ends in
 * InvalidOperationException.
 */
using System;
using System.Configuration;
using System.Data.Common;
using Ixlazo.Properties;

namespace Ixlazo.Data
{
    /// <summary>
    /// Ado.Net の System.Data.Common.DbProviderFactory に関する機能を提供するクラスです。
    /// </summary>
    public class DbProviderManager : IDbProviderManager
    {
        /// <summary>
        /// 接続文字列が記述された要素の名前を取得または設定します。
        /// </summary>
        public string ConnectionStringName { get;	set; }

        /// <summary>
        /// ファクトリオブジェクトを取得します。
        /// </summary>
        public DbProviderFactory Factory
        {
            get
            {
                // The factory is created on first use and then kept. If ConnectionStringName
                // changes later, new connections get the new connection string but still use the
                // provider that was cached first.
                if (this._factory == null)
                {
                    this._factory = DbProviderFactories.GetFactory(this.ProviderName);
                }
                return this._factory;
            }
        }

        /// <summary>
        /// データベースと接続するための接続オブジェクトを生成します。
        /// </summary>
        /// <returns>
        /// System.Data.Common.DbConnection。
        /// </returns>
        public DbConnection CreateConnection()
        {
            DbConnection connection = this.Factory.CreateConnection();
            // Each call returns a new connection that has not been opened; the caller owns it and
            // must open and dispose it.
            connection.ConnectionString = this.ConnectionString;
            return connection;
        }

        /// <summary>
        /// 接続文字列を取得します。
        /// </summary>
        protected virtual string ConnectionString
        {
            get { return this.ConnectionStringSettings.ConnectionString; }
        }

        /// <summary>
        /// プロバイダ名を取得します。
        /// </summary>
        protected virtual string ProviderName
        {
            get { return this.ConnectionStringSettings.ProviderName; }
        }

        /// <summary>
        /// ConnectionStringName で指定された接続文字列の要素を取得します。
        /// </summary>
        protected virtual ConnectionStringSettings ConnectionStringSettings
        {
            get
            {
                // Configuration is read again on each access; nothing is cached here apart from
                // the factory.
                ConnectionStringSettings settings =
                    ConfigurationManager.ConnectionStrings[ConnectionStringName];
                if (settings == null)
                {
                    // 指定した接続文字列名を持つ接続文字列の情報が見つかりませんでした。
                    // 接続文字列名={0}
                    throw new InvalidOperationException(
                        MessageResources.ErrorDataConnectionStringSettingsNotFound.GetMessage(
                            ConnectionStringName));
                }
                return settings;
            }
        }

        /// <summary>
        /// ファクトリオブジェクト。
        /// </summary>
        private DbProviderFactory _factory;
    }
}

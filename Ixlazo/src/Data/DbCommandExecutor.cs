using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Ixlazo.Data
{
	/// <summary>
	/// <see cref="DbConnection"/>、<see cref="DbCommand"/>を生成して与える機能を提供します。
	/// </summary>
	public class DbCommandExecutor
	{
		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public DbCommandExecutor()
		{
		}

		/// <summary>
		/// データベースから取得したデータのリストを取得します。
		/// </summary>
		/// <typeparam name="T">データを取得する型。</typeparam>
		/// <param name="commandSetter">コマンドの SQL、パラメータ等を設定する <see cref="CommandSetter"/>。</param>
		/// <param name="rowCreator">行の作成・取得方法を示す <see cref="RowCreator{T}"/>。</param>
		/// <returns>データベースから取得したデータのリスト。</returns>
		/// <exception cref="ArgumentNullException"><paramref name="commandSetter"/>が<c>null</c>です。</exception>
		/// <exception cref="ArgumentNullException"><paramref name="rowCreator"/>が<c>null</c>です。</exception>
		public virtual IList<T> GetDataList<T>(CommandSetter commandSetter, RowCreator<T> rowCreator)
		{
			// Both arguments are checked before a connection is opened.
			ArgumentChecker.CheckNotNull("commandSetter", commandSetter);
			ArgumentChecker.CheckNotNull("rowCreator", rowCreator);

			List<T> list = new List<T>();

			// データベースを操作
			Execute(delegate(DbCommand command)
			{
				// コマンドの起動処理
				commandSetter.Invoke(command);

				// コマンドの実行
				using (DbDataReader reader = command.ExecuteReader())
				{
					// 結果が存在しない場合は、何もせずListを返す。
					if (reader.HasRows)
					{
						// RowMapperへの列のマッピング
						var mappings = new DbColumnMappings(reader);

						// データベースから結果を取得
						foreach (DbDataRecord record in reader)
						{
							// RowMapperに基づいて、データを作成。
							list.Add(rowCreator(record, mappings));
						}
					}
				}
			});

			// Rows read before an exception are discarded because the exception propagates out of
			// Execute.
			return list;
		}


		/// <summary>
		/// 指定したデリゲートを実行します。
		/// </summary>
		/// <param name="action">実行したいデリゲート。</param>
		/// <exception cref="ArgumentNullException"><paramref name="action"/>が<c>null</c>です。</exception>
		public virtual void Execute(Action<DbCommand> action)
		{
			// 引数チェック
			ArgumentChecker.CheckNotNull("action", action);

			// データベースを操作(コネクションをUsingで自動的にDisposeされて、コネクションがアンロックする)
			using (DbConnection connection = ProviderManager.CreateConnection())
			{
				// 開始前のコネクションの状態確認と設定
				bool beginOpen = false;
				// A broken connection is closed first so the closed-state check below reopens it.
				if ((connection.State & ConnectionState.Broken) == ConnectionState.Broken)
					connection.Close();
				
				// コネクションが接続されていない場合は接続する
				if (connection.State == ConnectionState.Closed)
				{
					// Only a connection opened here is closed in finally; one already open is left
					// open.
					connection.Open();
					beginOpen = true;
				}

				// The command is disposed before the connection is closed, and the connection is
				// disposed by the outer using.
				try
				{
					// データベース操作用のコマンドを生成
					using (DbCommand command = ProviderManager.Factory.CreateCommand())
					{
						// コマンドのコネクションを設定
						command.Connection = connection;

						// デリゲートを実行
						action(command);
					}
				}
				finally
				{
					// 終了時に閉じる
					if (beginOpen)
						connection.Close();
				}
			}
		}

		/// <summary>
		/// <see cref="IDbProviderManager"/>を取得または設定します。
		/// </summary>
		/// <value><see cref="IDbProviderManager"/>。</value>
		[Microsoft.Practices.Unity.Dependency]
		public IDbProviderManager ProviderManager
		{
			get;
			set;
		}
	}
}

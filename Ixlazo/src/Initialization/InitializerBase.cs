using System;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.Initialization
{
	/// <summary>
	/// <see cref="IInitializer"/>のスケルトンデフォルト実装を行います。
	/// </summary>
	public abstract class InitializerBase : IInitializer
	{
		/// <summary>シンクロオブジェクト</summary>
		private readonly object _syncRoot = new object();


		/// <summary>
		/// 排他ロックに使用する、一意なスレッドセーフオブジェクトを取得します。
		/// </summary>
		/// <value>一意なスレッドセーフオブジェクト。</value>
		protected object SyncRoot
		{
			get
			{
				return _syncRoot;
			}
		}


		/// <summary>
		/// <see cref="InitializeForBoot"/>が呼び出されているかどうかを示す値を取得します。
		/// </summary>
		/// <value>
		/// <see cref="InitializeForBoot"/>が呼び出されている場合は<c>true</c>、そうでない場合は<c>false</c>。
		/// </value>
		/// <remarks>
		/// 初期値はすべて<c>false</c>です。
		/// </remarks>
		public bool InitializedForBoot
		{
			get;
			private set;
		}

		/// <summary>
		/// <see cref="Initialize"/>が呼び出されているかどうかを示す値を取得します。
		/// </summary>
		/// <value>
		/// <see cref="Initialize"/>が呼び出されている場合は<c>true</c>、そうでない場合は<c>false</c>。
		/// </value>
		/// <remarks>
		/// 初期値はすべて<c>false</c>です。
		/// </remarks>
		public bool Initialized
		{
			get;
			private set;
		}

		/// <summary>
		/// <see cref="Terminate"/>が呼び出されているかどうかを示す値を取得します。
		/// </summary>
		/// <value>
		/// <see cref="Terminate"/>が呼び出されている場合は<c>true</c>、そうでない場合は<c>false</c>。
		/// </value>
		public bool Terminated
		{
			get;
			private set;
		}

		/// <summary>
		/// <see cref="Terminate"/>メソッドの呼び出しの際に例外が生じたかどうかを示す値を取得します。
		/// </summary>
		/// <value>
		/// <see cref="Terminate"/>メソッドの呼び出しの際に例外が生じた場合は<c>true</c>、そうでない場合は<c>false</c>。
		/// </value>
		public bool TerminationErrorOccurred
		{
			get;
			private set;
		}

		/// <summary>
		/// ブート処理上必要となる初期化処理を実施します。
		/// </summary>
		/// <remarks>
		/// <para>本メソッドでは、<see cref="InternalInitializeForBoot"/>を呼び出しています。</para>
		/// </remarks>
		/// <exception cref="InitializationException">初期化に失敗しました。</exception>
		public virtual void InitializeForBoot()
		{
			// Serialized with Initialize and Terminate through the same lock object.
			lock (_syncRoot)
			{
				try
				{
					InternalInitializeForBoot();
				}
				catch (InitializationException)
				{
					// Existing InitializationExceptions are rethrown as they are; others are
					// wrapped with this type.
					throw;
				}
				catch (Exception ex)
				{
					throw new InitializationException(null, this.GetType(), null, ex);
				}

				// 初期化済みフラグを立てる
				InitializedForBoot = true;
				// Flags change only after success, so a failed boot leaves the previous state.
				Terminated = false;
			}
		}

		/// <summary>
		/// このクラスが利用するすべてのリソースの初期化処理を実施します。
		/// </summary>
		/// <remarks>
		/// <para>本メソッドでは、<see cref="InternalInitialize"/>を呼び出しています。</para>
		/// </remarks>
		/// <exception cref="InitializationException">初期化に失敗しました。</exception>
		public virtual void Initialize()
		{
			lock (_syncRoot)
			{
				try
				{
					// Initialize does not require InitializeForBoot to have run first.
					InternalInitialize();
				}
				catch (InitializationException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new InitializationException(null, GetType(), null, ex);
				}

				// 初期化済みフラグを立てる
				Initialized = true;
			}
		}

		/// <summary>
		/// このクラスが情報を登録したすべてのリソースの終了処理を実施します。
		/// </summary>
		/// <remarks>
		/// <para><see cref="InternalTerminate"/>を呼び出しています。</para>
		/// <para>
		/// <see cref="InternalTerminate"/>が例外を通知した場合は、
		/// <see cref="TerminationErrorOccurred"/>に<c>true</c>を設定し、
		/// (<see cref="Exception.Message"/>, "TerminationFailure")で<see cref="ExceptionManager"/>に例外処理を依頼します。
		/// </para>
		/// </remarks>
		public virtual void Terminate()
		{
			lock (SyncRoot)
			{
				try
				{
					// Errors are not rethrown; they go to ExceptionManager and are recorded in
					// TerminationErrorOccurred.
					InternalTerminate();
					TerminationErrorOccurred = false;
				}
				catch (Exception ex)
				{
					TerminationErrorOccurred = true;
					ExceptionManager.HandleException(ex, "TerminationFailure");
				}

				// フラグ初期化
				InitializedForBoot = false;
				// Flags are reset even after a failure, so the instance can be initialized again.
				Initialized = false;
				Terminated = true;
			}
		}

		/// <summary>
		/// <see cref="InitializeForBoot"/>の内部処理を実行します。
		/// </summary>
		protected virtual void InternalInitializeForBoot()
		{
		}

		/// <summary>
		/// <see cref="Initialize"/>の内部処理を実行します。
		/// </summary>
		protected virtual void InternalInitialize()
		{
		}

		/// <summary>
		/// <see cref="Terminate"/>の内部処理を実行します。
		/// </summary>
		protected virtual void InternalTerminate()
		{
		}
	}
}

using System;

namespace Ixlazo.Threading
{
	/// <summary>
	/// インヴォーケーション コンテキストの結果を保持します。
	/// </summary>
	/// <remarks>
	/// 非同期処理開始時にインヴォーケーション コンテキストを保存し、非同期操作の終了時にインヴォーケーション コンテキストを復元するAsyncStateオブジェクトを作成するための情報を保持します。
	/// </remarks>
	public class InvocationAsyncState
	{
		/// <summary>
		/// スコープ情報を取得または設定します。
		/// </summary>
		/// <value>スコープ情報。</value>
		public InvocationScope Scope
		{
			get;
			private set;
		}

		/// <summary>
		/// 非同期処理の開始情報を取得または設定します。
		/// </summary>
		/// <value>非同期処理の開始情報。</value>
		public Delegate AsyncDelegate
		{
			get;
			private set;
		}

		/// <summary>
		/// ユーザー指定の状態値を取得または設定します。
		/// </summary>
		/// <value>ユーザー指定の状態値。</value>
		public object State
		{
			get;
			private set;
		}



		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="asyncDelegate">非同期操作を開始するデリゲート。</param>
		/// <exception cref="ArgumentNullException"><paramref name="asyncDelegate"/>が<c>null</c>です。</exception>
		/// <remarks>
		/// <paramref name="state"/>には<c>null</c>が指定されたとして初期化されます。
		/// </remarks>
		public InvocationAsyncState(Delegate asyncDelegate)
			: this(asyncDelegate, null)
		{
		}

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="asyncDelegate">非同期操作を開始するデリゲート。</param>
		/// <param name="state">ユーザー指定の状態値。</param>
		/// <exception cref="ArgumentNullException"><paramref name="asyncDelegate"/>が<c>null</c>です。</exception>
		public InvocationAsyncState(Delegate asyncDelegate, object state)
		{
			ArgumentChecker.CheckNotNull("asyncDelegate", asyncDelegate);

			// Captures the caller's scope at construction so it can be restored when the async
			// operation completes.
			Scope = InvocationScope.Current;
			AsyncDelegate = asyncDelegate;
			State = state;
		}
	}
}

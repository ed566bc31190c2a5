using System;
using System.Collections.Generic;
using Ixlazo.Properties;
using Ixlazo.Collections;

namespace Ixlazo.ExceptionHandling
{
	/// <summary>
	/// クライアント向けエラー情報を保持します。
	/// </summary>
	[Serializable]
	public class ErrorInfo
	{
		/// <summary>
		/// 空のリストを取得します。
		/// </summary>
		private static readonly List<string> Empty = new List<string>();

		/// <summary>
		/// メッセージ生成時の置換文字列群を格納しているフィールド
		/// </summary>
		private List<string> _arguments;

		/// <summary>
		/// エラーIDを取得します。
		/// エラーIDとはプロパティファイルに定義されているメッセージに付けられたIDを指します。
		/// 例えば"samplemessages.properties"で"Info = "メッセージ";"と定義されていた時、
		/// "samplemessages"がプロパティファイル名、"Info"がエラーID、"メッセージ"がメッセージになります。
		/// </summary>
		/// <value>エラーID。</value>
		public string ErrorId
		{
			get;
			private set;
		}

		/// <summary>
		/// エラー引数一覧を取得します。
		/// </summary>
		/// <value>エラー引数一覧。</value>
		/// <remarks>
		/// 戻り値のコレクションの内容を書き換えることはできません。
		/// </remarks>
		public IList<string> Arguments
		{
			// Each call wraps the list in a new read-only view, so callers cannot modify the
			// stored arguments.
			get { return _arguments.AsReadOnly(); }
		}

		/// <summary>
		/// メッセージを取得します。
		/// </summary>
		/// <value>メッセージ。</value>
		public string Message
		{
			get;
			private set;
		}

		/// <summary>
		/// 生データを取得します。
		/// </summary>
		/// <value>値。
		/// </value>
		public object RawData
		{
			get;
			private set;
		}


		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="errorId">エラーID。</param>
		/// <param name="arguments">エラー引数一覧。</param>
		/// <param name="message">メッセージ。</param>
		/// <param name="rawData">生データ。</param>
		public ErrorInfo(string errorId, IList<string> arguments, string message, object rawData)
		{
			ErrorId = errorId;

			// A null argument list becomes the shared empty list; since only read-only views are
			// exposed, sharing it is harmless.
			if (arguments == null)
				_arguments = Empty;
			else
				_arguments = arguments.ToList();		// コピーを保持

			this.Message = message;
			this.RawData = rawData;
		}
	}
}

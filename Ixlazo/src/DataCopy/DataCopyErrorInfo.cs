namespace Ixlazo.DataCopy
{
	/// <summary>
	/// データのコピー中に発生したエラー情報を格納するクラス。
	/// </summary>
	public class DataCopyErrorInfo
	{

		/// <summary>
		/// コピー元データのエントリを取得します。
		/// </summary>
		/// <value>
		/// コピー元データのエントリ。
		/// </value>
		public DataEntry Source
		{
			get;
			private set;
		}

		/// <summary>
		/// コピー先データのエントリを取得します。
		/// </summary>
		/// <value>
		/// コピー先データのエントリ。
		/// </value>
		public DataEntry Destination
		{
			get;
			private set;
		}

		/// <summary>
		/// エラー名を取得します。
		/// </summary>
		/// <value>
		/// エラー名。
		/// </value>
		public string ErrorName
		{
			get;
			private set;
		}

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="source">コピー元データのエントリ。</param>
		/// <param name="destination">コピー先データのエントリ。</param>
		/// <param name="errorName">エラー名。</param>
		public DataCopyErrorInfo(DataEntry source, DataEntry destination, string errorName)
		{
			// Values are stored as given; null is not rejected.
			Source = source;
			Destination = destination;
			ErrorName = errorName;
		}
	}
}

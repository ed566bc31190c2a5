using System;



namespace Ixlazo.BizLogic
{
	/// <summary>
	/// <see cref="IBizLogicTypeFilter"/> の何もしない実装です。
	/// </summary>
	public class EmptyBizLogicTypeFilter : IBizLogicTypeFilter
	{
		#region staticフィールド

		/// <summary>
		/// シングルトンインスタンスを保持するフィールドです。
		/// </summary>
		private static readonly IBizLogicTypeFilter _instance = new EmptyBizLogicTypeFilter();

		#endregion

		#region プロパティ

		/// <summary>
		/// シングルトンインスタンスを取得します。
		/// </summary>
		public static IBizLogicTypeFilter Instance
		{
			// One shared instance is enough because the filter keeps no state.
			get { return _instance; }
		}

		#endregion

		#region メソッド

		/// <summary>
		///   常に <c>true</c> を返却します。
		/// </summary>
		/// <param name="type">
		///   サポートするタイプか判断する型です。
		/// </param>
		/// <returns>
		///   常に <c>true</c> を返却します。
		/// </returns>
		public bool IsSupportedBizLogicType( Type type )
		{
			// The type is ignored, so every business-logic type passes, null included.
			return true;
		}

		#endregion
	}
}

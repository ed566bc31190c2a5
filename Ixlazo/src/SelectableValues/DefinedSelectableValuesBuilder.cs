/*
 * Hands out the configured SelectableValues list as a new list on each call.
 */
using System.Collections.Generic;
using Ixlazo.Properties;



namespace Ixlazo.SelectableValues
{
	/// <summary>
	/// <see cref="ISelectableValuesBuilder"/> の定義済みリストから取得する実装です。
	/// </summary>
	public class DefinedSelectableValuesBuilder : ISelectableValuesBuilder
	{
		#region プロパティ

		/// <summary>
		/// 設定値リストを設定/取得します。
		/// </summary>
		public IList<SelectableValue> SelectableValues { get; set; }

		#endregion

		#region メソッド

		/// <summary>
		/// 設定値リストを生成します。
		/// </summary>
		/// <returns>設定値リストです。</returns>
		public IList<SelectableValue> CreateSelectableValues()
		{
		    // An unset list is reported as an error naming the type and property, rather than
		    // producing an empty list.
		    if ( SelectableValues == null )
		    {
		        throw new System.InvalidOperationException(
		            MessageResources.ErrorInvalidPropertyNull
		                            .GetMessage( GetType(), "SelectableValues" ) );
		    }
		    // The copy is shallow: callers may add or remove entries without changing the
		    // configured list, but the items are shared.
		    return new List<SelectableValue>( SelectableValues );
		}
		#endregion
	}
}

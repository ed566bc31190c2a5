using System;
using Microsoft.Practices.Unity;
using Ixlazo.Properties;
using Ixlazo.Unity;



namespace Ixlazo.DataCopy
{
	/// <summary>
	/// データコピー機能の操作クラスです。
	/// </summary>
	/// <remarks>
	/// データコピー機能の処理を行うための静的メソッドを公開します。<br />
	/// </remarks>
	public class DataCopyManager
	{
		#region プロパティ

		/// <summary>
		/// <see cref="DataCopyManager" /> で使用する、<see cref="IDataCopyFlowController" /> の実装です。
		/// </summary>
		/// <remarks>
		/// <para>
		/// コンテナからの初期化用。
		/// </para>
		/// <para>
		/// 通常、<see cref="IDataCopyFlowController" /> は、<see cref="IDataCopyFlowController.CreateCopyContext"/> によって作成される状態として、
		///	適切な情報を規定しています。(可能です)<br />
		/// ただし、この情報は通常使われるものであり、特別な用途ではない想定をしています。<br />
		/// 特別な用途では <see cref="IDataCopyFlowController" /> を別途作成を行い使用して下さい。
		/// </para>
		/// </remarks>
		[Dependency]
		public IDataCopyFlowController FlowController { get; set; }

		#endregion

		#region メソッド

		/// <summary>
		/// <see cref="DataCopyManager"/> のインスタンスを取得します。
		/// </summary>
		/// <returns><see cref="DataCopyManager"/> のインスタンス。</returns>
		public static DataCopyManager GetManager()
		{
			// Each static call resolves the manager again from the framework container, so changes
			// to that registration take effect on the next call.
			IUnityContainer container = UnityManager.GetFrameworkContainer();
			try
			{
				return container.Resolve<DataCopyManager>();
			}
			catch ( ResolutionFailedException exc )
			{
				// A setup failure becomes InvalidOperationException with the original as inner
				// exception; the null stands for the absent registration name.
				throw new InvalidOperationException(MessageResources.ErrorDataCopyExtensionSetupFailed.GetMessage(typeof(DataCopyManager), null, UnityContainerUtility.GetContainerType(container), UnityContainerUtility.GetContainerName(container)), exc );
			}
		}

		/// <summary>
		/// <paramref name="source"/> のデータを <paramref name="destination"/> に、プロパティ名で対応付けてコピーします。
		/// </summary>
		/// <param name="source">コピー元</param>
		/// <param name="destination">コピー先</param>
		public static void Copy( object source, object destination )
		{
			// A null mapping means properties are matched by name.
			Copy( source, destination, null );
		}

		/// <summary>
		/// <paramref name="source"/> のデータを <paramref name="destination"/> に、<paramref name="mapping"/> で指定された対応付け情報を使用してコピーします。
		/// </summary>
		/// <param name="source">コピー元。</param>
		/// <param name="destination">コピー先。</param>
		/// <param name="mapping">コピー時に使用される対応付け情報。</param>
		public static void Copy( object source, object destination, IMappingInfo mapping )
		{
			DataCopyManager manager = GetManager();
			// FlowController is injected through [Dependency]; if the container resolves it as
			// null this call throws NullReferenceException.
			manager.FlowController.Copy( source, destination, mapping );
		}

		/// <summary>
		/// <paramref name="source"/> からインスタンスを複製します。
		/// </summary>
		/// <typeparam name="TDestination">複製したインスタンスの型。</typeparam>
		/// <param name="source">コピー元。</param>
		/// <returns>新しいインスタンス。</returns>
		/// <remarks>
		/// <typeparamref name="TDestination"/> が値型の場合、
		/// バイナリシリアライズによって複製を行います。<br />
		/// <typeparamref name="TDestination"/> が参照型の場合、
		/// プロパティ名でマッピングした新しいインスタンスを複製して取得します。
		/// </remarks>
		public static TDestination CreateCopy<TDestination>( object source )
		{
			// The cast throws InvalidCastException when the controller returns an object of
			// another type, and NullReferenceException when it returns null for a value type.
			return ( TDestination )CreateCopy( source, typeof( TDestination ) );
		}

		/// <summary>
		/// <paramref name="source"/> から、<paramref name="mapping"/> によって定義されるマッピング情報
		///	に従った新しいインスタンスを作成します。
		/// </summary>
		/// <typeparam name="TDestination">新しいインスタンスの型。</typeparam>
		/// <param name="source">複製のコピー元。</param>
		/// <param name="mapping">コピー時に使用するマッピング情報。</param>
		/// <returns>新しいインスタンス。</returns>
		/// <remarks>
		/// <typeparamref name="TDestination"/> が値型の場合、
		/// バイナリシリアライズによって複製を行います。<br />
		/// <typeparamref name="TDestination"/> が参照型の場合、
		/// <paramref name="mapping"/> のマッピング情報に従った新しいインスタンスを複製して取得します。
		/// </remarks>
		public static TDestination CreateCopy<TDestination>( object source, IMappingInfo mapping )
		{
			return ( TDestination )CreateCopy( source, typeof( TDestination ), mapping );
		}

		/// <summary>
		/// <paramref name="source"/> から <paramref name="destinationType"/>型の新しいインスタンスを作成します。
		/// </summary>
		/// <param name="source">複製のコピー元。</param>
		/// <param name="destinationType">コピー先の型。</param>
		/// <returns>新しいインスタンス。</returns>
		/// <remarks>
		/// <paramref name="destinationType"/> が値型の場合、
		/// バイナリシリアライズによって複製を行います。<br />
		/// <paramref name="destinationType"/> が参照型の場合、
		/// プロパティ名でマッピングした新しいインスタンスを複製して取得します。
		/// </remarks>
		public static object CreateCopy( object source, Type destinationType )
		{
			return CreateCopy( source, destinationType, null );
		}

		/// <summary>
		/// <paramref name="source"/> から、<paramref name="mapping"/> によって定義されるマッピング情報
		///	に従い、<paramref name="destinationType"/>型の新しいインスタンスを作成します。
		/// </summary>
		/// <param name="source">複製のコピー元。</param>
		/// <param name="destinationType">コピー先の型。</param>
		/// <param name="mapping">コピー時に使用するマッピング情報。</param>
		/// <returns>新しいインスタンス。</returns>
		/// <remarks>
		/// <paramref name="destinationType"/> が値型の場合、
		/// バイナリシリアライズによって複製を行います。<br />
		/// <paramref name="destinationType"/> が参照型の場合、
		/// <paramref name="mapping"/> のマッピング情報に従った新しいインスタンスを複製して取得します。
		/// </remarks>
		public static object CreateCopy( object source, Type destinationType, IMappingInfo mapping )
		{
			DataCopyManager manager = GetManager();
			return manager.FlowController.CreateCopy( source, destinationType, mapping );
		}

		/// <summary>
		/// データコピー機能の操作に必要な情報を保持したインスタンスを取得します。
		/// </summary>
		/// <returns><see cref="IDataCopyContext"/> のインスタンス。</returns>
		/// <remarks>
		/// 新しいインスタンスは、Unity のコンテナから取得したインスタンスに
		/// 同じインスタンスへの参照を持っています。
		/// </remarks>
		public static IDataCopyContext CreateCopyContext()
		{
			DataCopyManager manager = GetManager();
			return manager.FlowController.CreateCopyContext();
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;
using Ixlazo.ComponentModel;

namespace Ixlazo.Design.Unity {
	/// <summary>
	/// デザイン時に利用する UnityContainer の実装クラスです。
	/// </summary>
	public class DesignTimeUnityContainer : UnityContainerBase {

		private IUnityContainer _parent;

		//========================================
		//	[公開処理] コンストラクタ/デストラクタ
		//========================================
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public DesignTimeUnityContainer() {
			this.InternalContainer = new UnityContainer();
		}


		//========================================
		//	[公開処理] デストラクタ
		//========================================
		/// <summary>
		/// デストラクタです。
		/// </summary>
		~DesignTimeUnityContainer() {
			// The finalizer passes false so the inner container is never touched from the
			// finalizer thread.
			Dispose( false );
		}

		//========================================
		//	[公開処理] コンストラクタ/デストラクタ
		//========================================
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="parent"></param>
		protected DesignTimeUnityContainer( DesignTimeUnityContainer parent ) {
			this._parent = parent;
			// The child sees the parent's registrations through Unity's own child container;
			// _parent is kept only for Parent, which stays null on a root.
			this.InternalContainer = parent.InternalContainer.CreateChildContainer();
		}


		//========================================
		//	[公開処理] プロパティ
		//========================================
		/// <summary>
		/// 内部の IUnityContainer を取得します。
		/// </summary>
		public IUnityContainer InternalContainer { get; private set; }


		//========================================
		//	[公開処理] メソッド
		//========================================
		/// <summary>
		/// UnityContainerExtension を追加します。
		/// </summary>
		/// <remarks>
		/// UnityContainer だけでエクステンションの動的読込が完成した場合、
		/// エクステンションの型名から UnityContainer が持つ現実装のエクステンション
		/// インスタンスを取得して戻すこと。
		/// </remarks>
		/// <param name="extension"></param>
		/// <returns></returns>
		public override IUnityContainer AddExtension( UnityContainerExtension extension ) {
			try {
				Type extensionType = extension.GetType();
				AssemblyName assemblyName = extensionType.Assembly.GetName();

				// Enterprise Library and Ixlazo extensions are added as given; others are
				// recreated from the latest build so the designer runs current project code.
				if( DesignTimeUtility.IsMicrosoftEnterpriseLibraryAssembly( assemblyName ) ||
					DesignTimeUtility.IsIxlazoAssembly( assemblyName ) ) {
					this.InternalContainer.AddExtension( extension );
				} else {
					extensionType = DesignTimeReflectionUtility.GetTypeForLatestBuild( extensionType );
					// Recreation needs a public parameterless constructor; any state set on the
					// passed instance is lost.
					extension = Activator.CreateInstance( extensionType ) as UnityContainerExtension;
					this.InternalContainer.AddExtension( extension );
				}
			} catch( Exception ) {
				// Any failure (type lookup, activation, or an add rejected by the container) falls
				// back to the extension as passed in, so an extension is still added.
				this.InternalContainer.AddExtension( extension );
			}

			return this;
		}


		/// <summary>
		/// サービスを構築します。
		/// </summary>
		/// <param name="t"></param>
		/// <param name="existing"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public override Object BuildUp( Type t, object existing, string name ) {
			return this.InternalContainer.BuildUp( t, existing, name );
		}


		/// <summary>
		/// このコンテナに統合された UnityContainerExtension インスタンスを指定の型に Configure します。
		/// </summary>
		/// <param name="configurationInterface"></param>
		/// <returns></returns>
		public override Object Configure( Type configurationInterface ) {
			return this.InternalContainer.Configure( configurationInterface );
		}


		/// <summary>
		/// 自身を親にした DesignTimeUnityContainer を生成します。
		/// </summary>
		/// <returns></returns>
		public override IUnityContainer CreateChildContainer() {
			return new DesignTimeUnityContainer( this );
		}


		/// <summary>
		/// UnityContainer を解放します。
		/// </summary>
		/// <remarks>
		/// オーバーライドできないよう、final にしています。
		/// </remarks>
		public sealed override void Dispose() {
			this.Dispose( true );
			// After an explicit dispose the finalizer has nothing left to do.
			GC.SuppressFinalize( this );
		}


		/// <summary>
		/// UnityContainer を解放します。
		/// </summary>
		/// <param name="disposing">管理オブジェクトを解放している場合は true、それ以外の場合は false。</param>
		protected virtual void Dispose( bool disposing ) {
			if( disposing ) {
				// Disposing a child releases only its own inner child container, not the parent's.
				this.InternalContainer.Dispose();
			}
		}


		#region IUnityContainer メンバ
		/// <summary>
		/// 親コンテナを取得します。
		/// </summary>
		public override IUnityContainer Parent {
			get {
				return this._parent;
			}
		}

		/// <summary>
		/// インスタンスを独自に作成しない DI コンテナにインスタンスを登録します。
		/// </summary>
		/// <param name="t"></param>
		/// <param name="name"></param>
		/// <param name="instance"></param>
		/// <param name="lifetime"></param>
		/// <returns></returns>
		public override IUnityContainer RegisterInstance( Type t, string name, Object instance, LifetimeManager lifetime ) {
			// The key type is mapped to the latest build, but the instance is registered as given.
			t = DesignTimeReflectionUtility.GetTypeForLatestBuild( t );

			this.InternalContainer.RegisterInstance( t, name, instance, lifetime );
			return this;
		}


		/// <summary>
		/// サービスへのマッピングを登録します。
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <param name="name"></param>
		/// <param name="lifetimeManager"></param>
		/// <param name="injectionMembers"></param>
		/// <returns></returns>
		public override IUnityContainer RegisterType( Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers ) {
			// Types are mapped to the latest build so registrations match the types the designer
			// loads from the newest output.
			from = DesignTimeReflectionUtility.GetTypeForLatestBuild( from );
			// to may be null, as in a registration without a mapping target, so it is only mapped
			// when present.
			if( to != null ) {
				to = DesignTimeReflectionUtility.GetTypeForLatestBuild( to );
			}
			this.InternalContainer.RegisterType( from, to, name, lifetimeManager, injectionMembers );
			return this;
		}


		/// <summary>
		/// このコンテナに統合されている全ての UnityContainerExtension を削除します。
		/// </summary>
		/// <returns></returns>
		public override IUnityContainer RemoveAllExtensions() {
			this.InternalContainer.RemoveAllExtensions();
			return this;
		}


		/// <summary>
		/// サービスを解決します。
		/// </summary>
		/// <param name="t"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public override Object Resolve( Type t, string name ) {
			// t is not mapped to the latest build here, unlike in registration, so callers must
			// pass the type from the build used when it was registered.
			return this.InternalContainer.Resolve( t, name );
		}


		/// <summary>
		/// サービスを解決します。
		/// </summary>
		/// <param name="t"></param>
		/// <returns></returns>
		public override IEnumerable<object> ResolveAll( Type t ) {
			return this.InternalContainer.ResolveAll( t );
		}


		/// <summary>
		/// コンポーネントのライフタイムを解体します。
		/// </summary>
		/// <param name="o"></param>
		public override void Teardown( Object o ) {
			this.InternalContainer.Teardown( o );
		}
		#endregion //IUnityContainer メンバ
	}
}

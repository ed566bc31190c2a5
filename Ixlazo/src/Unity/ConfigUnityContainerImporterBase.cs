using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;

namespace Ixlazo.Unity
{
    /// <summary>
    /// 設定ファイルよりUnityコンテナ情報を取得し、それを情報を取り込むクラス。
    /// </summary>
    public abstract class ConfigUnityContainerImporterBase : IUnityContainerImporter
    {
        /// <summary>
        /// <see cref="ConfigUnityContainerImporterBase"/>クラスの新しいインスタンスを生成する。
        /// </summary>
        protected ConfigUnityContainerImporterBase()
        {
            // Import errors are thrown by default; a caller has to clear this on purpose to
            // suppress them.
            ThrowOnError = true;
        }

        /// <summary>
        /// 設定ファイルからUnityコンテナ情報を取り込む。
        /// </summary>
        /// <param name="container">情報取り込み先</param>
        public abstract void Import(IUnityContainer container);


        /// <summary>
        /// <see cref="Import"/>メソッドにおいてエラーが発生した時に例外を
        /// スローする場合はtrue。
        /// スローしない場合はfalse。
        /// 既定値はtrue。
        /// </summary>
        public bool ThrowOnError
        {
            get;
            set;
        }

        /// <summary>
        /// <see cref="UnityContainerExtensionSection.Containers"/>の
        /// Name属性値を取得または設定する。
        /// </summary>
        public string ContainerName
        {
            get;
            set;
        }
    }
}

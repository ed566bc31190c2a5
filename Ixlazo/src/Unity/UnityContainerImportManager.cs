using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Unity;

namespace Ixlazo.Unity
{
    /// <summary>
    /// コンテナへの <see cref="IUnityContainerImporter"/> の取り込みを管理するクラスです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// コンテナごとに取り込み済みのインポータを記録し、同じ構成を 2 回取り込みません。
    /// インポータは型と <see cref="object.ToString"/> の値 (構成ファイルのパスとコンテナ名) で識別します。
    /// </para>
    /// <para>
    /// 取り込んだ構成がコンテナに <see cref="IUnityContainerImporter"/> を登録した場合は、続けてそれらも取り込みます。
    /// </para>
    /// </remarks>
    public class UnityContainerImportManager : IUnityContainerImportManager
    {
        /// <summary>
        /// コンテナごとの取り込み済みインポータのキー。
        /// </summary>
        private readonly ConditionalWeakTable<IUnityContainer, List<string>> _imported =
            new ConditionalWeakTable<IUnityContainer, List<string>>();

        /// <summary>
        /// インポータの構成をコンテナに取り込みます。既に取り込んだ構成は取り込みません。
        /// </summary>
        /// <param name="container">取り込み先のコンテナ。</param>
        /// <param name="importer">インポータ。</param>
        public void ExtractImporter(IUnityContainer container, IUnityContainerImporter importer)
        {
            ArgumentChecker.CheckNotNull("container", container);
            ArgumentChecker.CheckNotNull("importer", importer);
            List<string> imported = _imported.GetOrCreateValue(container);
            string key = importer.GetType().FullName + ":" + importer;
            lock (imported)
            {
                if (imported.Contains(key))
                {
                    return;
                }
                importer.Import(container);
                // Recorded only after a successful import, so a failed import is tried again.
                imported.Add(key);
            }
            ExtractImporter(container);
        }

        /// <summary>
        /// コンテナに登録された <see cref="IUnityContainerImporter"/> の構成を取り込みます。
        /// </summary>
        /// <param name="container">取り込み先のコンテナ。</param>
        public void ExtractImporter(IUnityContainer container)
        {
            ArgumentChecker.CheckNotNull("container", container);
            List<string> names = new List<string>(UnityContainerUtility.GetKeys(container, typeof(IUnityContainerImporter)));
            foreach (string name in names)
            {
                ExtractImporter(container, UnityContainerUtility.Resolve<IUnityContainerImporter>(container, name));
            }
        }
    }
}

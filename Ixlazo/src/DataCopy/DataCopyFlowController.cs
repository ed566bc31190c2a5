using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Practices.Unity;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// データコピーの処理の流れを制御する <see cref="IDataCopyFlowController"/> の実装です。
    /// </summary>
    /// <remarks>
    /// <see cref="IDataCopyContext"/> をコンテナから取得し、ルートエントリとマッピング情報を登録してからコピーを行います。
    /// </remarks>
    public class DataCopyFlowController : IDataCopyFlowController
    {
        /// <summary>
        /// <see cref="IDataCopyContext"/> を取得するコンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// <paramref name="source"/> のデータを <paramref name="destination"/> にコピーします。
        /// </summary>
        /// <param name="source">コピー元。</param>
        /// <param name="destination">コピー先。</param>
        /// <param name="mapping">マッピング情報。プロパティ名だけで対応付ける場合は null。</param>
        public virtual void Copy(object source, object destination, IMappingInfo mapping)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("destination", destination);

            IDataCopyContext context = this.CreateCopyContext();
            context.Source.EntryManager.RegisterRootEntry(source.GetType(), source);
            context.Destination.EntryManager.RegisterRootEntry(destination.GetType(), destination);
            this.RegisterMappingInfo(context, mapping);

            context.Copy();
        }

        /// <summary>
        /// <paramref name="source"/> から <paramref name="destinationType"/> 型の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="source">コピー元。</param>
        /// <param name="destinationType">作成する型。</param>
        /// <param name="mapping">マッピング情報。プロパティ名だけで対応付ける場合は null。</param>
        /// <returns>新しいインスタンス。</returns>
        /// <remarks>
        /// <paramref name="destinationType"/> が値型の場合は、<paramref name="source"/> をバイナリシリアライズによって複製します。
        /// </remarks>
        public virtual object CreateCopy(object source, Type destinationType, IMappingInfo mapping)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("destinationType", destinationType);

            if (destinationType.IsValueType)
            {
                return CloneBySerialization(source);
            }

            // The destination root starts as null of the requested type; the strategy creates the
            // instance when it copies the root.
            IDataCopyContext context = this.CreateCopyContext();
            context.Source.EntryManager.RegisterRootEntry(source.GetType(), source);
            context.Destination.EntryManager.RegisterRootEntry(destinationType, null);
            this.RegisterMappingInfo(context, mapping);

            context.Copy();

            return context.Destination.EntryManager.RootEntry.Value;
        }

        /// <summary>
        /// コンテナから新しい <see cref="IDataCopyContext"/> を取得します。
        /// </summary>
        /// <returns>新しい <see cref="IDataCopyContext"/>。</returns>
        public virtual IDataCopyContext CreateCopyContext()
        {
            return this.Container.Resolve<IDataCopyContext>();
        }

        /// <summary>
        /// マッピング情報をコピーコンテキストに登録します。
        /// </summary>
        /// <param name="context">コピーコンテキスト。</param>
        /// <param name="mapping">マッピング情報。null の場合は何もしません。</param>
        protected virtual void RegisterMappingInfo(IDataCopyContext context, IMappingInfo mapping)
        {
            if (mapping == null)
            {
                return;
            }

            // DesignTimeMappingInfo leaves unset lists null.
            if (mapping.Mappings != null)
            {
                foreach (MappingItem item in mapping.Mappings)
                {
                    context.RegisterMapping(item.SourcePropertyPath, item.DestinationPropertyPath);
                }
            }
            if (mapping.SourceTargetPropertyPaths != null)
            {
                foreach (string path in mapping.SourceTargetPropertyPaths)
                {
                    context.Source.RegisterTargetPropertyPath(path);
                }
            }
            if (mapping.SourceIgnorePropertyPaths != null)
            {
                foreach (string path in mapping.SourceIgnorePropertyPaths)
                {
                    context.Source.RegisterIgnorePropertyPath(path);
                }
            }
            if (mapping.DestinationTargetPropertyPaths != null)
            {
                foreach (string path in mapping.DestinationTargetPropertyPaths)
                {
                    context.Destination.RegisterTargetPropertyPath(path);
                }
            }
            if (mapping.DestinationIgnorePropertyPaths != null)
            {
                foreach (string path in mapping.DestinationIgnorePropertyPaths)
                {
                    context.Destination.RegisterIgnorePropertyPath(path);
                }
            }
        }

        /// <summary>
        /// バイナリシリアライズによってオブジェクトを複製します。
        /// </summary>
        /// <param name="source">複製するオブジェクト。</param>
        /// <returns>複製したオブジェクト。</returns>
        private static object CloneBySerialization(object source)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }
}

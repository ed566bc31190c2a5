/*
 * Copies a business-logic response onto the form's view data through DataCopyManager, using the
 * process info's response-reflection mapping when one is configured. ReflectResponseData checks
 * its arguments, builds the mapping and copies only when a response exists. GetMappingInfo wraps
 * the configured mapping in a MappingInfo and strips empty-string entries from its four
 * property-path lists.
 */
using System.Collections.Generic;
using Ixlazo.DataCopy;
using Ixlazo.Unity;
using Ixlazo.Utilities;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// 応答データを反映するためのデフォルトの実装を提供するクラスです。
    /// </summary>
    public class DefaultResponseDataReflector : IEventProcCompResponseDataReflector
    {
        /// <summary>
        /// 応答データを反映します。
        /// </summary>
        /// <param name="context">イベント処理コンテキストです。</param>
        /// <param name="responseData">応答データです。応答データがない場合には<c>null</c>です。</param>
        /// <param name="viewData">入力データです。</param>
        public virtual void ReflectResponseData(
            EventProcessContext context,
            object responseData,
            object viewData)
        {
            // context, its ProcessInfo and viewData must be non-null; only responseData may be
            // null.
            ArgumentChecker.CheckNotNull(
                "context",
                context);

            ArgumentChecker.CheckNotNull(
                "context.ProcessInfo",
                context.ProcessInfo);

            ArgumentChecker.CheckNotNull(
                "viewData",
                viewData);

            // データコピー情報を取得する
            var mappingInfo = GetMappingInfo(context);

            // データのコピーを行う
            if (responseData != null)
            {
                // A null response leaves viewData untouched. mappingInfo may be null here and is
                // passed to Copy as it is.
                DataCopyManager.Copy(responseData, viewData, mappingInfo);
            }
        }

        /// <summary>
        /// データコピー情報を取得します。
        /// </summary>
        /// <param name="context">イベント処理コンテキストです。</param>
        /// <returns>データコピー情報です。</returns>
        protected virtual IMappingInfo GetMappingInfo(EventProcessContext context)
        {
            // データコピー情報がない場合はデフォルトの設定を返す
            if (context.ProcessInfo.ResponseDataReflection == null ||
                context.ProcessInfo.ResponseDataReflection.Mapping == null)
            {
                // Null when either ResponseDataReflection or its Mapping is missing;
                // ReflectResponseData passes that null straight to DataCopyManager.Copy.
                return null;
            }

            // The four path lists cleaned below are read from this wrapper.
            var mappingInfo = new MappingInfo(context.ProcessInfo.ResponseDataReflection.Mapping);

            // リストから空の文字列を除く
            RemoveEmptyString(mappingInfo.SourceIgnorePropertyPaths);
            RemoveEmptyString(mappingInfo.SourceTargetPropertyPaths);
            RemoveEmptyString(mappingInfo.DestinationIgnorePropertyPaths);
            RemoveEmptyString(mappingInfo.DestinationTargetPropertyPaths);

            return mappingInfo;
        }

        /// <summary>
        /// リストから空の文字列を取り除きます。
        /// </summary>
        /// <param name="values">リストです。</param>
        protected virtual void RemoveEmptyString(IList<string> values)
        {
            // Remove drops only the first match and reports whether it found one, so the loop
            // repeats until none is left. ["", "A", ""] becomes ["A", ""], then ["A"], and the
            // third call returns false. Null and whitespace entries stay.
            bool result = values.Remove(string.Empty);
            while (result)
            {
                result = values.Remove(string.Empty);
            }
        }
    }
}

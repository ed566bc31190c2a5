/*
 * Builds the request object for a business logic method by copying the form's view data into a new
 * instance of the method's single input type. BuildRequestData first resolves that type from the
 * business logic definition in the context's ProcessInfo through the executor named there, then
 * takes the optional request mapping, builds a MappingInfo from it with empty property paths
 * stripped, and hands view data, type and mapping to DataCopyManager. When no business logic is
 * configured or the method takes no input, nothing is built and null is returned.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Ixlazo.BizLogic;
using Ixlazo.DataCopy;
using Ixlazo.Reflection;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    /// <summary>
    /// 要求データの生成のデフォルトの実装クラスです。
    /// </summary>
    public class DefaultRequestDataBuilder : IEventProcCompRequestDataBuilder
    {
        /// <summary>
        /// ビジネスロジックインスタンスを作成するための依存性注入コンテナを取得または設定する。
        /// </summary>
        /// <remarks>
        /// ビジネスロジックインスタンスの作成にローカル コンテナが必要な場合、
        /// 本プロパティにローカル コンテナを設定した上でイベント処理定義に登録してください。
        /// </remarks>
        [Dependency]
        public IUnityContainer Container
        {
            // Set by Unity through the Dependency attribute when the builder is resolved from a
            // container; here it is used only to look up the business logic executor.
            set; 
            get;
        }

        /// <summary>
        /// 指定されたビュー データに基づいて、要求データを生成する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <param name="viewData">要求データ生成のもとになるビュー データ。</param>
        /// <returns>
        /// <para>ビュー データに基づいて、生成された要求データ。</para>
        /// <para>設定により対象とする要求データがなかった場合は null。</para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// <para>
        /// <paramref name="context"/>が null 参照です。
        /// </para>
        /// <para>
        /// <paramref name="context" />の
        /// <see cref="EventProcessContext.ProcessInfo"/>プロパティが null 参照ですが、
        /// 値を受け入れません。
        /// </para>
        /// <para><paramref name="viewData"/>が null 参照ですが、値を受け入れません。</para>
        /// </exception>
        public virtual object BuildRequestData(EventProcessContext context, object viewData)
        {
            //---------------------------------------------------------------- 引数チェック
            ArgumentChecker.CheckNotNull("context", context);
            ArgumentChecker.CheckNotNull("context.ProcessInfo", context.ProcessInfo);
            ArgumentChecker.CheckNotNull("viewData", viewData);
            
            //---------------------------------------------------------------- 要求オブジェクトの生成
            Type requestDataType = GetRequestDataType(context);
            // A null type means either no business logic is configured or its method has no input
            // parameter; both cases skip building instead of failing.
            if (requestDataType == null)
            {
                return null;
            }

            // The mapping may be null when no request mapping is defined, and is passed to the
            // copy as it is.
            IMappingInfo mappingInfo = GetMappingInfo(context);

            return DataCopyManager.CreateCopy(viewData, requestDataType, mappingInfo);
        }

        /// <summary>
        /// 要求データ型を取得する。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>ビジネスロジックのメソッドの入力パラメータの型。
        /// ビジネスロジックが未設定の場合、または入力パラメータがない場合は null。</returns>
        /// <exception cref="System.InvalidOperationException">
        /// <para>ビジネスロジックのメソッドがサポートされない場合。</para>
        /// <para>ビジネスロジックのメソッドの入力パラメータ数が0でもなく1つでもない場合。</para>
        /// </exception>
        protected virtual Type GetRequestDataType(EventProcessContext context)
        {
            //---------------------------------------------------------------- ビジネスロジック情報

            BizLogicInfo info = GetBizLogicInfo(context);
            if (info == null)
            {
                return null;
            }

            //---------------------------------------------------------------- メソッドのチェック

            IBizLogicExecutor executor = BizLogicManager.GetExecutor(
                Container, info.ExecutorName);

            // The executor named in the definition decides whether the type, name and method
            // combination is callable; an unsupported one is reported with the form type, event ID
            // and process name so the definition involved can be identified.
            if (!executor.InfoManager.IsSupportedBizLogicMethod(
                info.BizLogicType, info.BizLogicName, info.MethodName))
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorEventsInvalidBizLogicMethod.GetMessage(
                        context.TargetForm.GetType(),
                        context.ProcessInfo.EventId,
                        context.ProcessInfo.EventProcessName,
                        info));
            }
            
            //---------------------------------------------------------------- 要求データ型の解決

            Type[] requestDataTypes = executor.InfoManager.GetInputDataTypes(info);

            // Exactly one input type is a usable request type: a method taking one request object
            // yields that object's type, a method with no parameters yields null, and two or more
            // parameters are rejected.
            switch (requestDataTypes.Length)
            {
                case 0:
                    return null;
                case 1:
                    return requestDataTypes[0];
                default:
                    throw new InvalidOperationException(
                        MessageResources.ErrorEventsInvalidBizLogicMethod.GetMessage(
                            context.TargetForm.GetType(),
                            context.ProcessInfo.EventId,
                            context.ProcessInfo.EventProcessName,
                            info));
            }
        }

        /// <summary>
        /// ビジネスロジック情報を返す。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>ビジネスロジック情報。未設定の場合はnull。</returns>
        protected virtual BizLogicInfo GetBizLogicInfo(EventProcessContext context)
        {
            // Same rules as DefaultBizLogicExecuter.GetBizLogicInfo, so by default request
            // building and execution agree on when business logic counts as configured.
            if (context.ProcessInfo.BizLogicExecution == null
                || (context.ProcessInfo.BizLogicExecution.BizLogic == null))
            {
                return null;
            }

            BizLogicInfo info = context.ProcessInfo.BizLogicExecution.BizLogic;

            // A definition whose name, type and method are all blank counts as unset; any one of
            // them being present keeps it.
            if (string.IsNullOrEmpty(info.BizLogicName)
                    && info.BizLogicType == null
                    && string.IsNullOrEmpty(info.MethodName))
            {
                return null;
            }

            return info;
        }
        
        /// <summary>
        /// 要求データ生成に使用する書式を取得し、
        /// プロパティパスの一覧から空の文字列を取り除く。
        /// </summary>
        /// <param name="context">イベント処理のコンテキスト情報。</param>
        /// <returns>要求オブジェクト生成に使用される書式。</returns>
        protected virtual IMappingInfo GetMappingInfo(EventProcessContext context)
        {
            if (context.ProcessInfo.RequestDataBuild == null
                    || (context.ProcessInfo.RequestDataBuild.Mapping == null))
            {
                return null;
            }

            // The cleanup below works on the path lists of this new MappingInfo.
            MappingInfo mappingInfo = new MappingInfo(context.ProcessInfo.RequestDataBuild.Mapping);

            // Empty strings are removed from all four path lists; for example a list of "Name",
            // "", "Age", "" becomes "Name", "Age".
            RemoveEmptyString(mappingInfo.SourceIgnorePropertyPaths);
            RemoveEmptyString(mappingInfo.SourceTargetPropertyPaths);
            RemoveEmptyString(mappingInfo.DestinationIgnorePropertyPaths);
            RemoveEmptyString(mappingInfo.DestinationTargetPropertyPaths);

            return mappingInfo;
        }

        /// <summary>
        /// 指定したコレクションの値が空の文字列の要素をすべて削除する。
        /// </summary>
        /// <param name="values">文字列のコレクション。</param>
        protected virtual void RemoveEmptyString(IList<string> values)
        {
            // Remove deletes only the first match and returns whether it found one, so the loop
            // repeats until no empty string remains; null entries are not equal to an empty string
            // and stay.
            bool emptyStringFound = values.Remove(string.Empty);
            while (emptyStringFound)
            {
                emptyStringFound = values.Remove(string.Empty);
            }
        }
    }
}

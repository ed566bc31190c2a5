/*
 * Wraps any fault detail object and exposes its ErrorType, BizLogicErrorType and ErrorMessages
 * properties through IIxlazoSoapFault by reading them by name with reflection. IsValid checks that
 * the object has those properties with the expected types, and that each message element also
 * matches, using IxlazoSoapFaultErrorMessageWrapper. The accessors themselves do no checking, so
 * callers should test IsValid before relying on them. Both IsValid and ErrorMessages read the raw
 * message sequence through GetRawErrorMessages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Ixlazo.Reflection;

namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// <see cref="IIxlazoSoapFault"/> とプロパティの構造が同じフォルト詳細情報のラッパークラスです。
    /// </summary>
    /// <remarks>
    /// クライアント側で生成されたフォルトの型など、<see cref="IIxlazoSoapFault"/> を実装しない
    /// オブジェクトのプロパティをリフレクションで読み取ります。
    /// </remarks>
    public class IxlazoSoapFaultWrapper : IIxlazoSoapFault
    {
        /// <summary>
        /// 使用元のフォルト詳細情報の参照を取得します。
        /// </summary>
        public object RawData { get; private set; }

        /// <summary>
        /// <see cref="IxlazoSoapFaultWrapper"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="rawData">使用元のフォルト詳細情報。<c>null</c> の場合、<see cref="IsValid"/> は <c>false</c> になります。</param>
        public IxlazoSoapFaultWrapper(object rawData)
        {
            this.RawData = rawData;
        }

        /// <summary>
        /// 使用元のフォルト詳細情報と <see cref="IIxlazoSoapFault"/> のプロパティの構造が合致しているか否かを取得します。
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this.RawData == null)
                {
                    return false;
                }
                Type rawDataType = this.RawData.GetType();
                PropertyInfo errorTypeProp = rawDataType.GetProperty("ErrorType");
                PropertyInfo bizLogicErrorTypeProp = rawDataType.GetProperty("BizLogicErrorType");
                PropertyInfo errorMessagesProp = rawDataType.GetProperty("ErrorMessages");
                // All three properties must exist. The two kinds must be declared exactly as
                // string, while ErrorMessages only needs a type assignable to IEnumerable, such as
                // an array or a list of generated message types.
                if (errorTypeProp == null || errorTypeProp.PropertyType != typeof(string) ||
                    bizLogicErrorTypeProp == null || bizLogicErrorTypeProp.PropertyType != typeof(string) ||
                    errorMessagesProp == null || !typeof(IEnumerable).IsAssignableFrom(errorMessagesProp.PropertyType))
                {
                    return false;
                }
                // エラーメッセージの各要素も構造が合致している必要がある。
                foreach (var message in GetRawErrorMessages())
                {
                    // A null element, or one whose own properties do not match, makes the whole
                    // fault invalid. An empty sequence passes.
                    if (message == null || !new IxlazoSoapFaultErrorMessageWrapper(message).IsValid)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #region IIxlazoSoapFault members

        /// <summary>
        /// エラーの種別を返します。
        /// </summary>
        public string ErrorType
        {
            // The as cast turns a value of any other type into null instead of throwing.
            get { return ReflectionUtility.GetPropertyValue(this.RawData, "ErrorType") as string; }
        }

        /// <summary>
        /// ビジネスロジックのエラーの種別を返します。
        /// </summary>
        public string BizLogicErrorType
        {
            get { return ReflectionUtility.GetPropertyValue(this.RawData, "BizLogicErrorType") as string; }
        }

        /// <summary>
        /// 各要素を <see cref="IxlazoSoapFaultErrorMessageWrapper"/> でラップしたエラーメッセージを返します。
        /// </summary>
        public IList<IIxlazoSoapFaultErrorMessage> ErrorMessages
        {
            get
            {
                var messages = new List<IIxlazoSoapFaultErrorMessage>();
                // Elements are wrapped without validation, null ones included, so IsValid is the
                // place to reject them.
                foreach (var message in GetRawErrorMessages())
                {
                    messages.Add(new IxlazoSoapFaultErrorMessageWrapper(message));
                }
                return messages;
            }
        }

        #endregion

        private IEnumerable GetRawErrorMessages()
        {
            // A value that is null or not an IEnumerable becomes an empty array, so both IsValid
            // and ErrorMessages can iterate without a null check. A null ErrorMessages value on a
            // correctly typed property therefore still counts as valid.
            return ReflectionUtility.GetPropertyValue(this.RawData, "ErrorMessages") as IEnumerable
                ?? new object[0];
        }
    }
}

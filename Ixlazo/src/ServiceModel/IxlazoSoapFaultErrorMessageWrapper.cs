/*
 * Exposes ErrorId, Arguments and Message of any object by reading same-named public properties
 * through reflection. This lets a fault detail be read through IIxlazoSoapFaultErrorMessage
 * without being cast to that interface. IsValid tells a caller beforehand whether the wrapped
 * object's shape matches.
 */
using System;

namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// <see cref="IIxlazoSoapFaultErrorMessage"/> のラッパークラスです。
    /// </summary>
    public class IxlazoSoapFaultErrorMessageWrapper : IIxlazoSoapFaultErrorMessage
    {
        /// <summary>
        /// 使用元の <see cref="IIxlazoSoapFaultErrorMessage"/> の参照を取得します。
        /// </summary>
        public object RawData { get; private set; }

        /// <summary>
        /// <see cref="IxlazoSoapFaultErrorMessageWrapper"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="rawData">使用元の <see cref="IIxlazoSoapFaultErrorMessage"/> の参照。</param>
        /// <exception cref="ArgumentNullException">rawData が null です。</exception>
        public IxlazoSoapFaultErrorMessageWrapper(object rawData)
        {
            // Rejecting null here lets IsValid and the getters call RawData.GetType without a null
            // check.
            ArgumentChecker.CheckNotNull("rawData", rawData);
            this.RawData = rawData;
        }

        /// <summary>
        /// 使用元の <see cref="IIxlazoSoapFaultErrorMessage"/> とプロパティの構造が合致しているか否かを取得します。
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Properties are looked up on the runtime type of the wrapped object, not on the
                // declared type.
                Type rawDataType = this.RawData.GetType();
                System.Reflection.PropertyInfo errorIdProp = rawDataType.GetProperty("ErrorId");
                System.Reflection.PropertyInfo argumentsProp = rawDataType.GetProperty("Arguments");
                System.Reflection.PropertyInfo messageProp = rawDataType.GetProperty("Message");
                // All three properties must exist and be declared exactly as string; a property of
                // any other type makes the result false.
                return errorIdProp != null && errorIdProp.PropertyType == typeof(string) &&
                    argumentsProp != null && argumentsProp.PropertyType == typeof(string) &&
                    messageProp != null && messageProp.PropertyType == typeof(string);
            }
        }

        #region IIxlazoSoapFaultErrorMessage members

        /// <summary>
        /// エラーメッセージIDを返します。
        /// </summary>
        public string ErrorId
        {
            // A value that is not a string gives null through the "as" cast. The getters do not
            // check IsValid first.
            get { return Reflection.ReflectionUtility.GetPropertyValue(this.RawData, "ErrorId") as string; }
        }

        /// <summary>
        /// メッセージの置換引数です。
        /// </summary>
        public string Arguments
        {
            get { return Reflection.ReflectionUtility.GetPropertyValue(this.RawData, "Arguments") as string; }
        }

        /// <summary>
        /// メッセージです。
        /// </summary>
        public string Message
        {
            get { return Reflection.ReflectionUtility.GetPropertyValue(this.RawData, "Message") as string; }
        }

        #endregion
    }
}

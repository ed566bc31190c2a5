using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixlazo.Collections;

namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// <para>Ixlazo 伺服器端發生例外的所使用的 SOAP 結構。</para>
    /// </summary>
    [DataContract(Namespace = "http://ixlazo/")]
    public class IxlazoSoapFault : IIxlazoSoapFault
    {
        /// <summary>
        ///  初始化 <see cref="IxlazoSoapFault"/> 類別的新執行個體。
        /// </summary>
        public IxlazoSoapFault()
        {
            // ErrorType and BizLogicErrorType stay null here. DataContractSerializer does not run
            // constructors, so on a deserialized fault this list holds only what the message
            // carried.
            this.ErrorMessages = new List<IxlazoSoapFaultErrorMessage>();
        }

        /// <summary>
        ///  初始化 <see cref="IxlazoSoapFault"/> 類別的新執行個體。
        /// </summary>
        /// <param name="errorType">與用於確認中發生錯誤的類型用的 ErrorType。</param>
        /// <param name="bizLogicErrorType">與用於識別錯誤的類型的 BizLogicErrorType 在產品邏輯中。</param>
        /// <param name="errorMessages">錯誤訊息</param>
        public IxlazoSoapFault(string errorType, string bizLogicErrorType, IList<IxlazoSoapFaultErrorMessage> errorMessages)
        {
            this.ErrorType = errorType;
            this.BizLogicErrorType = bizLogicErrorType;
            // The caller's list is copied, so later changes to it do not reach this fault. A null
            // errorMessages throws from the List constructor.
            this.ErrorMessages = new List<IxlazoSoapFaultErrorMessage>(errorMessages);
        }

        /// <summary>
        ///  發生的例外取得或設定。
        /// </summary>
        /// <value>
        /// <list type="bullet">
        ///     <item>
        ///     <term>null、ValidationFailure</term>
        ///         <description>依輸入檢查發生例外。</description>
        ///     </item>
        ///     <item>
        ///     <term>BizLogicFailure</term>
        ///         <description>發生的產物業邏輯的例外。</description>
        ///     </item>
        ///     <item>
        ///     <term>ExceptionFailure</term>
        ///         <description>發生產物故差的例外。</description>
        ///     </item>
        /// </list>
        /// </value>
        [DataMember(Order = 0)]
        public string ErrorType { get; set; }
        /// <summary>
        ///  產物識別類型，發生的例外取得或設定。
        /// </summary>
        /// <value>
        /// <para>
        ///  要辨別產物業邏輯的類型的字串。
        /// </para>
        /// </value>
        [DataMember(Order = 1)]
        public string BizLogicErrorType { get; set; }
        /// <summary>
        ///  錯誤訊息取得。
        /// </summary>
        /// <value>
        ///  錯誤訊息。
        /// </value>
        [DataMember(Order = 2)]
        public IList<IxlazoSoapFaultErrorMessage> ErrorMessages { get; private set; }

        /// <summary>
        ///  錯誤訊息取得。
        /// </summary>
        /// <value>
        ///  錯誤訊息。
        /// </value>
        IList<IIxlazoSoapFaultErrorMessage> IIxlazoSoapFault.ErrorMessages
        {
            get
            {
                // Each read builds a new list, so items added through the interface are not kept
                // in ErrorMessages.
                IEnumerable<IIxlazoSoapFaultErrorMessage> src = EnumerableUtility.Cast<IxlazoSoapFaultErrorMessage, IIxlazoSoapFaultErrorMessage>(this.ErrorMessages);
                return EnumerableUtility.ToList(src);
            }
        }
    }
}

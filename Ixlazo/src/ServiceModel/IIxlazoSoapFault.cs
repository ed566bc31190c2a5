using System.Collections.Generic;
namespace Ixlazo.ServiceModel
{
    public interface IIxlazoSoapFault
    {
        /// <summary>
        /// ErrorType can be compared with the constants in IxlazoSoapFaultErrorTypes.
        /// </summary>
        string ErrorType { get; }
        string BizLogicErrorType { get; }
        IList<IIxlazoSoapFaultErrorMessage> ErrorMessages { get; }
    }
}

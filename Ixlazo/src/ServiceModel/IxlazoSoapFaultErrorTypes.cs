namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// String values that IIxlazoSoapFault.ErrorType can take.
    /// </summary>
    public static class IxlazoSoapFaultErrorTypes
    {
        public const string ValidationFailure = "ValidationFailure";
        public const string BizLogicFailure = "BizLogicFailure";
    }
}

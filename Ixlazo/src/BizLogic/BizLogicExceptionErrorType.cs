namespace Ixlazo.BizLogic
{
    /// <summary>
    /// BizLogicException ErrorType 定数クラス。
    /// </summary>
    public static class BizLogicExceptionErrorType
    {
        /// <summary>
        /// アプリケーション層において不正な値が入力されたことを示す ErrorType。
        /// </summary>
        public const string ValidationFailure = "ValidationFailure";

        /// <summary>
        /// アプリケーション層において業務エラーが起こったことを示す ErrorType。
        /// </summary>
        public const string BizLogicFailure = "BizLogicFailure";
    }
}

namespace Ixlazo.BizLogic
{
    /// <summary>
    ///  提供執行產品邏輯的能力。
    /// </summary>
    public interface IBizLogicExecutor
    {
        /// <summary>
        ///  業務邏輯 取得管理組件。
        /// </summary>
        /// <value>產品邏輯 管理組件。</value>
        IBizLogicInfoManager InfoManager { get; }

        /// <summary>
        ///  執行產品邏輯並取得執行結果數據。
        /// </summary>
        /// <param name="info">要執行的產品邏輯 資訊。</param>
        /// <param name="input">提供給商品邏輯的輸入資料。</param>
        /// <returns>產品邏輯的執行結果（輸出資料或 NULL）。</returns>
        /// <exception cref="T:Ixlazo.BizLogic.BizLogicException">
        ///   商業邏輯 出現在任何問題（無效輸入，未考慮到的例外，等等）。
        /// </exception>
        object ExecuteBizLogic(BizLogicInfo info, object input);
    }
}

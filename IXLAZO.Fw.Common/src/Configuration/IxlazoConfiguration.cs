namespace IXLAZO.Fw.Common.Configuration {
    /// <summary>
    /// 設定定義クラスの基底クラスです。
    /// </summary>
    public abstract class IxlazoConfiguration {
        /// <summary>コンストラクタ。外部での生成は禁止。</summary>
        protected IxlazoConfiguration() { }
    }
}

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// プロパティ名と値を保持するクラスです。
    /// </summary>
    /// <typeparam name="T">プロパティの型。</typeparam>
    public class PropertyValueMapping<T>
    {
        /// <summary>
        /// プロパティ名を取得する。
        /// </summary>
        public string PropertyName
        {
            get;
            private set;
        }

        /// <summary>
        /// 値 を 取得 する。
        /// </summary>
        public T Value
        {
            get;
            private set;
        }

        /// <summary>
        /// <see cref="PropertyValueMapping{T}"/> の 空 インスタンスを初期化する。
        /// </summary>
        public PropertyValueMapping()
        {
        }

        /// <summary>
        /// プロパティ名と値を指定して、新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="propertyName">プロパティ名。</param>
        /// <param name="value">値。</param>
        public PropertyValueMapping(string propertyName, T value)
        {
            // Both values are set only here, and the private setters keep the instance read-only
            // afterwards. The parameterless constructor leaves PropertyName null and Value at
            // default(T).
            PropertyName = propertyName;
            Value = value;
        }
    }
}

namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// ビュー データから、ビジネスロジックに渡す要求データを生成するためのインタフェースです。
    /// </summary>
    public interface IEventProcCompRequestDataBuilder
    {
        /// <summary>
        /// Returns the request for the business logic, or null when it takes none.
        /// </summary>
        object BuildRequestData(EventProcessContext context, object viewData);
    }
}

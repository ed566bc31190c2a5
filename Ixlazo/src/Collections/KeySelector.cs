namespace Ixlazo.Collections
{
    /// <summary>
    ///  將基於指定的類型選擇器的結果返回一個值。
    /// </summary>
    /// <typeparam name="TSource">集合中元素的型別。</typeparam>
    /// <typeparam name="TKey">表示選擇器傳回的值的型別。</typeparam>
    /// <param name="item">要選擇鍵的元素。</param>
    /// <returns><paramref name="item"/> 的型別 <typeparamref name="TKey"/> 的鍵。</returns>
    public delegate TKey KeySelector<TSource, TKey>(TSource item);
}

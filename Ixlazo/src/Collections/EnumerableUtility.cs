using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixlazo.Collections
{
    /// <summary>
    ///  IEnumerable 型に対するユーティリティクラスです。
    /// </summary>
    public static class EnumerableUtility
    {
        /// <summary>
        ///  每個元素執行指定的動作。
        /// </summary>
        /// <typeparam name="T">集合的元素類型。</typeparam>
        /// <param name="source">在此集合的每個元素上執行指定的動作。</param>
        /// <param name="action">指定在每個元素上執行的動作。</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="source" /> 或 <paramref name="action" /> 為 <see langword="null" />。</exception>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("action", action);

            foreach (T obj in source)
            {
                action(obj);
            }
        }

        /// <summary>
        ///  集合的 <see cref="T:System.Collections.Generic.List`1"/> 物件。
        /// </summary>
        /// <typeparam name="T">集合的元素類型。</typeparam>
        /// <param name="source">要轉換的集合。</param>
        /// <returns>
        ///  <see cref="T:System.Collections.Generic.List`1"/> 包括集合的元素。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="source" /> 為 <see langword="null" />。</exception>
        public static List<T> ToList<T>(this IEnumerable<T> source)
        {
            ArgumentChecker.CheckNotNull("source", source);

            return new List<T>(source);
        }

        /// <summary>
        ///  集合的陣列。
        /// </summary>
        /// <typeparam name="T">集合的元素類型。</typeparam>
        /// <param name="source">要轉換的集合。</param>
        /// <returns>
        ///  陣列的元素包含集合。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="source" /> 為 <see langword="null" />。</exception>
        public static T[] ToArray<T>(this IEnumerable<T> source)
        {
            ArgumentChecker.CheckNotNull("source", source);

            List<T> list = new List<T>(source);
            return list.ToArray();
        }

        /// <summary>
        ///  每個元素投影到新的指定物件型別 <typeparamref name="TOutput"/> 的 <see cref="T:System.Collections.IEnumerable"/>。
        /// </summary>
        /// <typeparam name="TInput">集合來源的元素類型。</typeparam>
        /// <typeparam name="TOutput">轉換目標的元素類型。</typeparam>
        /// <param name="source">轉換來源的集合。</param>
        /// <returns>
        /// 新的集合 <see cref="T:System.Collections.IEnumerable"/> 包含投影轉換的物件來源集合的按物件型別 <typeparamref name="TOutput"/>。
        /// 新的集合 <see cref="T:System.Collections.IEnumerable"/> 元素數目等於 <paramref name="source" />。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">包含 <paramref name="source" /> 引數為 <see langword="null" />。</exception>
        /// <exception cref="T:System.InvalidCastException">
        /// <para>無法將 <paramref name="source" /> 的元素轉換為 <typeparamref name="TOutput" /> 型別。</para>
        /// </exception>
        public static IEnumerable<TOutput> Cast<TInput, TOutput>(IEnumerable<TInput> source)
        {
            // This is an iterator method, so the null check runs on the first MoveNext and not
            // when Cast is called. A null source fails only once the result is enumerated.
            ArgumentChecker.CheckNotNull("source", source);

            foreach (TInput element in source)
            {
                // Casting through object allows only reference conversions, boxing and unboxing;
                // user-defined conversions are not applied. A failing element throws
                // InvalidCastException at that point, after the earlier elements have already been
                // yielded.
                yield return (TOutput)(object)element;
            }
        }

        /// <summary>
        ///  指定述詞條件，返回首個匹配元素或型別為 <typeparamref name="T"/> 的預設值。
        /// </summary>
        /// <typeparam name="T">集合中元素的型別。</typeparam>
        /// <param name="source">按照指定述詞要檢查元素的集合。</param>
        /// <param name="match">所指定述詞與元素進行比對。</param>
        /// <returns>
        /// 如果可存取 <paramref name="source" />，則集合的首個元素與指定述詞符合。
        /// 如果 <paramref name="source" /> 不存在任何與指定述詞符合的元素，或 <paramref name="source" /> 是空集合，傳回型別為 <typeparamref name="T"/> 的預設值。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="source" /> 或 <paramref name="match" /> 的值為 <see langword="null" />。
        /// </exception>
        public static T FirstOrDefault<T>(this IEnumerable<T> source, Predicate<T> match)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("match", match);

            foreach (T item in source)
            {
                if (match(item)) { return item; }
            }

            // A matching element that equals default(T) cannot be told apart from no match.
            return default(T);
        }

        /// <summary>
        ///  根據指定的述詞，傳回型別 <typeparamref name="TSource"/> 的最後一個元素或預設值。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <param name="source">要對元素進行檢查的對象，根據指定的述詞。</param>
        /// <param name="match">將所指定的述詞來比對元素。</param>
        /// <returns>
        /// 集合中與指定述詞相符的最後一個元素。沒有相符的元素時為 <typeparamref name="TSource" /> 的預設值。 
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="source" /> 或 <paramref name="match" /> 的值為 <see langword="null" />。
        ///</exception>
        public static TSource LastOrDefault<TSource>(IEnumerable<TSource> source, Predicate<TSource> match)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("match", match);

            // The whole source is always scanned, because a later match replaces an earlier one.
            TSource last = default(TSource);
            foreach (TSource element in source)
            {
                if (match(element)) { last = element; }
            }

            return last;
        }

        /// <summary>
        ///  判斷是否有與指定的值為 <paramref name="value"/> 的元素存在於集合的中。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <param name="source">集合，檢查與物件 <paramref name="value"/> 是否相符的元素是否存在於集合中。</param>
        /// <param name="value">要在集合中的每個元素類型的物件 <typeparamref name="TSource"/> 比對的目標物件。</param>
        /// <returns>
        ///  如果集合含有指定的元素，則為 <see langword="true"/> ; 否則為 <see langword="false"/>。
        /// </returns>
        /// <remarks>
        ///  元素使用 <see cref="M:System.Object.Equals(System.Object,System.Object)"/> 比較，找到相等的元素時即停止疊代。
        /// </remarks>
        public static bool Contains<TSource>(this IEnumerable<TSource> source, TSource value)
        {
            ArgumentChecker.CheckNotNull("source", source);

            foreach (TSource item in source)
            {
                // object.Equals accepts null for either side. Value-type elements are boxed for
                // the comparison.
                if (object.Equals(item, value)) { return true; }
            }

            return false;
        }

        /// <summary>
        ///  根據指定的元素類型排序集合元素。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <param name="source">要排序的集合。</param>
        /// <returns>
        ///  已排序的集合。
        /// </returns>
        public static IEnumerable<TSource> Sort<TSource>(this IEnumerable<TSource> source)
        {
            // The element itself is the key, so TSource must be comparable by the default comparer
            // that SortedDictionary uses. Otherwise adding a second distinct key throws.
            return Sort(source, item => item);
        }

        /// <summary>
        ///  按指定的鍵排序集合的元素。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <typeparam name="TKey">鍵的型別。</typeparam>
        /// <param name="source">要排序的集合。</param>
        /// <param name="selector">按每個元素鍵的選擇器。</param>
        /// <returns>
        ///  已排序的集合。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="source"/> 或 <paramref name="selector"/> 為 <see langword="null" />。
        /// </exception>
        public static IEnumerable<TSource> Sort<TSource, TKey>(this IEnumerable<TSource> source, KeySelector<TSource, TKey> selector)
        {
            // This is an iterator method, so the argument checks and the whole sort run only when
            // enumeration starts.
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("selector", selector);

            List<TSource> nullKeyList = new List<TSource>();
            SortedDictionary<TKey, List<TSource>> map = new SortedDictionary<TKey, List<TSource>>();

            foreach (TSource element in source)
            {
                TKey key = selector(element);
                List<TSource> elementList;

                // Null keys are kept apart because SortedDictionary rejects null keys.
                if (key == null)
                {
                    elementList = nullKeyList;
                }
                else if (!map.TryGetValue(key, out elementList))
                {
                    elementList = new List<TSource>();
                    map.Add(key, elementList);
                }

                // Elements with equal keys keep their source order.
                elementList.Add(element);
            }

            // The source has been read completely before the first element is yielded, so an
            // endless source never produces output.
            foreach (TSource element in nullKeyList)
            {
                yield return element;
            }

            foreach (List<TSource> elementList in map.Values)
            {
                foreach (TSource element in elementList)
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        ///  集合的組所指定的鍵 <paramref name="source" /> 的元素。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <typeparam name="TKey">鍵的型別。</typeparam>
        /// <param name="source">要分組的集合。</param>
        /// <param name="selector">按每個元素鍵的選擇器。</param>
        /// <returns>
        /// <see cref="T:Ixlazo.Collections.KeyValuesPair`2" /> 的列舉子，包含由指定的鍵的群組。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="source"/> 或 <paramref name="selector"/> 為 <see langword="null" />。
        /// </exception>
        public static IEnumerable<KeyValuesPair<TKey, TSource>> GroupBy<TSource, TKey>(this IEnumerable<TSource> source, KeySelector<TSource, TKey> selector)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("selector", selector);

            List<TSource> nullKeyList = new List<TSource>();
            Dictionary<TKey, List<TSource>> map = new Dictionary<TKey, List<TSource>>();

            foreach (TSource element in source)
            {
                TKey key = selector(element);
                List<TSource> elementList;

                // Keys equal to default(TKey), including 0 for int keys, all go into
                // one separate group.
                if (Equals(key, default(TKey)))
                {
                    elementList = nullKeyList;
                }
                else if (!map.TryGetValue(key, out elementList))
                {
                    elementList = new List<TSource>();
                    map.Add(key, elementList);
                }

                elementList.Add(element);
            }

            // The default-key group comes first, and only when it has elements.
            if (nullKeyList.Count > 0)
            {
                yield return new KeyValuesPair<TKey, TSource>(default(TKey), nullKeyList);
            }

            // The remaining groups follow Dictionary enumeration order, which is not defined as
            // first-seen order.
            foreach (KeyValuePair<TKey, List<TSource>> pair in map)
            {
                yield return new KeyValuesPair<TKey, TSource>(pair.Key, pair.Value);
            }
        }

        /// <summary>
        ///  判斷是否為集合的每個元素滿足條件的指定式。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <param name="source">集合包含評估條件之式來應用的元素。</param>
        /// <param name="predicate">以傳回元素的式的測試。</param>
        /// <returns>
        ///  <see langword="true"/> 所有元素通過式的測試; otherwise， <see langword="false" />。
        ///  會源代碼排序集合的元素，直到式的結果為 false。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="source" /> 或 <paramref name="predicate" /> 為 <see langword="null" />。
        /// </exception>
        public static bool All<TSource>(IEnumerable<TSource> source, Predicate<TSource> predicate)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("predicate", predicate);

            foreach (TSource element in source)
            {
                if (!predicate(element)) { return false; }
            }

            // An empty source gives true.
            return true;
        }

        /// <summary>
        ///  判斷集合中是否滿足指定述詞的元素。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <param name="source">要傳回的集合的元素來套用至條件式。</param>
        /// <param name="predicate">以傳回的元素的判斷。</param>
        /// <returns>
        ///  <see langword="true"/> 的通過式的判斷，過網源代碼集合的任何元素; otherwise， <see langword="false"/>。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="source" /> 或 <paramref name="predicate" /> 為 <see langword="null" />。
        /// </exception>
        public static bool Any<TSource>(IEnumerable<TSource> source, Predicate<TSource> predicate)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("predicate", predicate);

            foreach (TSource element in source)
            {
                if (predicate(element)) { return true; }
            }

            // An empty source gives false.
            return false;
        }

        /// <summary>
        ///  傳回集合的元素數目。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <param name="source">要計算元素數目的集合。</param>
        /// <returns>
        ///  集合的元素數目。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="source" /> 為 <see langword="null" />。
        /// </exception>
        public static int Count<TSource>(this IEnumerable<TSource> source)
        {
            ArgumentChecker.CheckNotNull("source", source);
            int count = 0;

            // The count always comes from a full enumeration; ICollection<T>.Count is not used.
            foreach (TSource element in source)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        ///  指定的數位按順序，按从开头在集合中返回。
        /// </summary>
        /// <typeparam name="TSource">集合中元素的型別。</typeparam>
        /// <param name="source">用於指定要返回數位的順序基本值的集合。</param>
        /// <param name="count">在指定的數位相對位數量元素。</param>
        /// <returns>
        ///  集合的指定具有一個。
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///  <paramref name="source" />为<see langword="null" />。
        /// </exception>
        public static IEnumerable<TSource> Take<TSource>(IEnumerable<TSource> source, int count)
        {
            ArgumentChecker.CheckNotNull("source", source);
            int used = 0;

            foreach (TSource element in source)
            {
                // The check runs after the next element has already been fetched, so the source is
                // read once more than count: with count 2, three elements are read. A count of
                // zero or less yields nothing.
                if (count <= used) { yield break; }

                yield return element;
                used++;
            }
        }
        /// <summary>
        ///  傳回序列中的第一個項目，序列為空時傳回預設值。
        /// </summary>
        /// <typeparam name="TSource">序列中元素的型別。</typeparam>
        /// <param name="source">要傳回項目之序列。</param>
        /// <returns>
        ///  序列的第一個項目。
        /// </returns>
        public static TSource Single<TSource>(IEnumerable<TSource> source)
        {
            // Returns the first element without looking at the rest. An empty source gives
            // default(TSource). There is no null check on source here.
            foreach (TSource element in source)
            {
                return element;
            }

            return default(TSource);
        }
    }
}

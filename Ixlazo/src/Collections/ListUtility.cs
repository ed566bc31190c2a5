using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixlazo.Collections
{
    /// <summary>
    /// リストのユーティリティです。
    /// </summary>
    public static class ListUtility
    {
        /// <summary>
        /// <see cref="IList{T}"/> が <see langword="null"/> または空である場合は <see langword="true"/> を返します。
        /// </summary>
        /// <typeparam name="T">要素の型。</typeparam>
        /// <param name="list">リスト。</param>
        /// <returns><see cref="IList{T}"/> が <see langword="null"/> または空の場合は <see langword="true"/>、それ以外の場合は <see langword="false"/>。</returns>
        public static bool IsEmpty<T>(IList<T> list)
        {
            return list == null || list.Count == 0;
        }

        /// <summary>
        /// <see cref="IEnumerable"/> が <see langword="null"/> または空である場合は <see langword="true"/> を返します。
        /// </summary>
        /// <param name="source">列挙。</param>
        /// <returns><see cref="IEnumerable"/> が <see langword="null"/> または空の場合は <see langword="true"/>、それ以外の場合は <see langword="false"/>。</returns>
        public static bool IsEmpty(IEnumerable source)
        {
            if (source == null)
            {
                return true;
            }

            IList list = source as IList;
            if (list != null)
            {
                // The null test here is always false, so only the count matters. For an IList the
                // count is read without enumerating.
                return list == null || list.Count == 0;
            }

            // Other sequences are enumerated only to their first element, and the enumerator is
            // disposed when it supports that.
            IEnumerator e = source.GetEnumerator();
            try
            {
                return !e.MoveNext();
            }
            finally
            {
                IDisposable disposable = e as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// リストの要素数を変更します。
        /// </summary>
        /// <param name="list">変更するリスト。配列または要素数が変更可能なリストを指定します。</param>
        /// <param name="length">要素数。</param>
        /// <returns>要素数を変更したリスト。</returns>
        public static IList Resize(IList list, int length)
        {
            ArgumentChecker.CheckNotNull("list", list);

            // When the length is already right, the same instance is returned. Otherwise arrays
            // always come back as a new array.
            if (list.Count == length)
            {
                return list;
            }

            Type listType = list.GetType();

            if (listType.IsArray)
            {
                // 配列の場合
                Type elementType = listType.GetElementType();
                Array newArray = Array.CreateInstance(elementType, length);
                Array srcArray = list as Array;
                // Only the overlapping part is copied. For example, a length of 5 resized to 3
                // keeps elements 0 to 2, and 3 resized to 5 leaves two default values at the end.
                Array.Copy(srcArray, newArray, Math.Min(srcArray.Length, newArray.Length));
                return newArray;
            }
            else
            {
                // リストの場合
                IList workList = list;
                // A read-only list cannot be changed, so its items are copied into a new List of
                // the same element type first.
                if (list.IsReadOnly)
                {
                    Type elementType = Reflection.ReflectionUtility.GetListElementType(listType);
                    IList tmpList = Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType)) as IList;
                    foreach (object item in list)
                    {
                        tmpList.Add(item);
                    }
                    workList = tmpList;
                }

                if (workList.Count < length)
                {
                    Type elementType = Reflection.ReflectionUtility.GetListElementType(workList.GetType());
                    object padValue = Reflection.ReflectionUtility.GetDefaultValue(elementType);
                    for (int i = workList.Count; i < length; i++)
                    {
                        // Padding uses the default value of the element type, as arrays do, and null
                        // when the element type is a reference type or unknown.
                        workList.Add(padValue);
                    }
                }
                else if (length < workList.Count)
                {
                    for (int i = workList.Count - 1; i >= length; i--)
                    {
                        // Items are removed from the end toward the front, so the indexes still to
                        // be removed do not shift.
                        workList.RemoveAt(i);
                    }
                }

                if (list.IsReadOnly)
                {
                    // The copy is wrapped again with AsReadOnly, so the result stays read-only
                    // like the input, though it is a new instance.
                    return Reflection.ReflectionUtility.InvokeMethod(workList, "AsReadOnly") as IList;
                }
                else
                {
                    return workList;
                }
            }
        }
    }
}

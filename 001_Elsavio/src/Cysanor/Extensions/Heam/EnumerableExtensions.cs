/*
 * Two ToArray variants that, when the source is an ICollection, size the result from Count and
 * fill it in one pass; otherwise they fall back to growing a List first.
 */
using System;
using System.Collections.Generic;

namespace Cysanor.Extensions.Heam
{
    /// <summary>
    /// 要素数が分かる列は一度で配列を確保して詰める ToArray。
    /// </summary>
    public static class EnumerableExtensions
    {
        public static T[] ToArrayWithOptimization<T>(this IEnumerable<T> source)
        {
            var collection = source as ICollection<T>;
            if (collection == null)
            {
                // Unknown length: the List grows as it enumerates, then ToArray copies once more.
                return new List<T>(source).ToArray();
            }
            var array = new T[collection.Count];
            collection.CopyTo(array, 0);
            return array;
        }

        public static TResult[] ToArrayWithOptimization<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector)
        {
            var collection = source as ICollection<T>;
            if (collection == null)
            {
                var list = new List<TResult>();
                foreach (var item in source)
                {
                    list.Add(selector(item));
                }
                return list.ToArray();
            }
            var array = new TResult[collection.Count];
            var i = 0;
            // Assumes enumeration yields exactly Count items, which ICollection implementations
            // keep; i then ends equal to Count.
            foreach (var item in collection)
            {
                array[i++] = selector(item);
            }
            return array;
        }
    }
}

// Stand-in for UniLinq (Unity's copy of LINQ): the operators the game's files call, forwarding to System.Linq.
using System;
using System.Collections.Generic;
using System.Linq;
using L = System.Linq.Enumerable;

namespace UniLinq
{
    public static class Enumerable
    {
        public static IEnumerable<int> Range(int start, int count) { return L.Range(start, count); }
        public static T Aggregate<T>(this IEnumerable<T> source, Func<T, T, T> func) { return L.Aggregate(source, func); }
        public static bool All<T>(this IEnumerable<T> source, Func<T, bool> predicate) { return L.All(source, predicate); }
        public static bool Any<T>(this IEnumerable<T> source, Func<T, bool> predicate) { return L.Any(source, predicate); }
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> first, IEnumerable<T> second) { return L.Concat(first, second); }
        public static bool Contains<T>(this IEnumerable<T> source, T value) { return L.Contains(source, value); }
        public static int Count<T>(this IEnumerable<T> source) { return L.Count(source); }
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> source) { return L.Distinct(source); }
        public static T First<T>(this IEnumerable<T> source) { return L.First(source); }
        public static T FirstOrDefault<T>(this IEnumerable<T> source) { return L.FirstOrDefault(source); }
        public static T LastOrDefault<T>(this IEnumerable<T> source) { return L.LastOrDefault(source); }
        public static IOrderedEnumerable<T> OrderBy<T, K>(this IEnumerable<T> source, Func<T, K> key) { return L.OrderBy(source, key); }
        public static IOrderedEnumerable<T> OrderByDescending<T, K>(this IEnumerable<T> source, Func<T, K> key) { return L.OrderByDescending(source, key); }
        public static IOrderedEnumerable<T> ThenBy<T, K>(this IOrderedEnumerable<T> source, Func<T, K> key) { return L.ThenBy(source, key); }
        public static IOrderedEnumerable<T> ThenByDescending<T, K>(this IOrderedEnumerable<T> source, Func<T, K> key) { return L.ThenByDescending(source, key); }
        public static IEnumerable<R> Select<T, R>(this IEnumerable<T> source, Func<T, R> selector) { return L.Select(source, selector); }
        public static IEnumerable<R> Select<T, R>(this IEnumerable<T> source, Func<T, int, R> selector) { return L.Select(source, selector); }
        public static IEnumerable<R> SelectMany<T, R>(this IEnumerable<T> source, Func<T, IEnumerable<R>> selector) { return L.SelectMany(source, selector); }
        public static IEnumerable<T> Take<T>(this IEnumerable<T> source, int count) { return L.Take(source, count); }
        public static T[] ToArray<T>(this IEnumerable<T> source) { return L.ToArray(source); }
        public static List<T> ToList<T>(this IEnumerable<T> source) { return L.ToList(source); }
        public static Dictionary<K, T> ToDictionary<T, K>(this IEnumerable<T> source, Func<T, K> key) { return L.ToDictionary(source, key); }
        public static Dictionary<K, E> ToDictionary<T, K, E>(this IEnumerable<T> source, Func<T, K> key, Func<T, E> element) { return L.ToDictionary(source, key, element); }
        public static ILookup<K, T> ToLookup<T, K>(this IEnumerable<T> source, Func<T, K> key) { return L.ToLookup(source, key); }
        public static IEnumerable<T> Where<T>(this IEnumerable<T> source, Func<T, bool> predicate) { return L.Where(source, predicate); }
    }
}

/*
 * Extension helpers: Clone copies a collection into a new List in CopyTo order, and Join renders a
 * dictionary as key-value text.
 */
using System.Collections.Generic;
using System.Linq;

namespace Api
{
    public static class CollectionExtensions
    {
        public static ICollection<T> Clone<T>(this ICollection<T> a)
        {
            var b = new T[a.Count];
            a.CopyTo(b, 0);
            return b.ToList();
        }        

        public static string Join<K, V>(this IDictionary<K, V> a, string pairSeparator, string keyValueSeparator)
        {
            return string.Join(pairSeparator, a.Select(p => p.Key + keyValueSeparator + p.Value));
        }
    }
}

namespace Tekla.BIM.Toolkit
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Collection and dictionary helpers.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Empties the collection and returns what it held.
        /// </summary>
        public static T[] RemoveAll<T>(this ICollection<T> collection)
        {
            var items = collection.ToArray();
            collection.Clear();
            return items;
        }

        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> valueFactory)
        {
            TValue value;
            if (!dictionary.TryGetValue(key, out value))
            {
                value = valueFactory(key);
                dictionary.Add(key, value);
            }

            return value;
        }

        /// <summary>
        /// Returns the value of the key, or the type's default when the key is missing.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }

        public static void ForEach<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, Action<TKey, TValue> action)
        {
            foreach (var pair in dictionary)
            {
                action(pair.Key, pair.Value);
            }
        }
    }
}

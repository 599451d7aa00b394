using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace teacher
{
    /// <summary>
    /// The List methods the pages also call on their ObservableCollections. Each change raises
    /// the collection's own notifications, one per item.
    /// </summary>
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
                collection.Add(item);
        }

        /// <summary>
        /// Runs over a copy, so the action may change the collection.
        /// </summary>
        public static void ForEach<T>(this ObservableCollection<T> collection, Action<T> action)
        {
            foreach (var item in collection.ToList())
                action(item);
        }

        public static int RemoveAll<T>(this ObservableCollection<T> collection, Predicate<T> match)
        {
            int removed = 0;
            for (int i = collection.Count - 1; i >= 0; i--)
            {
                if (match(collection[i]))
                {
                    collection.RemoveAt(i);
                    removed++;
                }
            }
            return removed;
        }
    }
}

/*
 * Adds an in-place Sort extension for ObservableCollection that orders items by a key, ascending
 * unless isAsending is false.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DraveLio.Model.Utilities
{
    public static class ObservableCollection
    {
        public static void Sort<TSource, TKey>(this ObservableCollection<TSource> source,

            Func<TSource, TKey> keySelector, bool isAsending = true)
        {
            if (isAsending)
            {
                // ToList fixes the ordering before Clear; a lazy sort would read an already
                // cleared collection. Clearing and re-adding raises a reset plus one add
                // notification per item.
                var sortedList = source.OrderBy(keySelector).ToList();
                source.Clear();
                foreach (var sortedItem in sortedList)
                    source.Add(sortedItem);
            }
            else
            {
                var sortedList = source.OrderByDescending(keySelector).ToList();
                source.Clear();
                foreach (var sortedItem in sortedList)
                    source.Add(sortedItem);
            }
        }
    }
}

/*
 * Holds the objects of one kind, such as a database's collections, in one private list. Add,
 * Remove and Clear change that list, and Count and enumeration read it live. Remove drops only the
 * first equal item.
 */
using System.Collections;
using System.Collections.Generic;

namespace Cymevio.Database.Provider.Data
{
    /// <summary>
    /// The objects of one kind that a database holds.
    /// </summary>
    public class DbBaseCollection<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();

        /// <summary>
        /// This is the live list itself, not a copy, so changes made through it show in Count and
        /// enumeration at once.
        /// </summary>
        public List<T> Items
        {
            get { return items; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(T item)
        {
            items.Add(item);
        }

        public void Remove(T item)
        {
            items.Remove(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// A copy of the objects.
        /// </summary>
        public List<T> ToList()
        {
            return new List<T>(items);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}

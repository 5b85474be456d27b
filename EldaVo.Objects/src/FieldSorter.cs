using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Provides basic mechanism for sorting IField or IFieldReference instances.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveDefaultConstructors")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public class FieldSorter
    {
        /// <summary>
        /// Sorts a list of IFields (or IFieldReferences) with an unstable sort order
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objects"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public static IList<T> Sort<T>(IEnumerable<T> objects, SortOrder sortOrder)
        {
            // The sort key must be unique. Objects whose key is already present are silently
            // dropped, so for example two fields both called "General.Name" give back one.
            Dictionary<string, T> orderedObjects = new Dictionary<string, T>();

            foreach (T obj in objects)
            {
                // A null object gives a null key. Dictionary.Add throws for that, the catch
                // swallows the exception, and the object is dropped.
                string sortKey = GetSortKey(obj);
                
                try
                {
                    orderedObjects.Add(sortKey, obj);
                }
                catch (Exception)
                {
                }
            }

            {
                string[] keys = new string[orderedObjects.Count];

                {
                    int i = 0;
                    foreach (string key in orderedObjects.Keys)
                    {
                        keys[i++] = key;
                    }
            
                    // Only the key strings are sorted. The objects are found again afterwards
                    // through the dictionary.
                    QuickSort(keys, sortOrder);

                    IList<T> list = new List<T>();
                
                    for (i = 0; i < orderedObjects.Count; i++)
                    {
                        T obj;
                    
                        orderedObjects.TryGetValue(keys[i], out obj);
                        list.Add(obj);
                    }
                
                    return list;
                }
            }   
        }

        /// <summary>
        /// Quicksort algorithm.
        /// </summary>
        /// <param name="keys">array of string keys to be sorted</param>
        /// <param name="sortOrder">sort order (ascending,descending, etc)</param>
        public static void QuickSort(string[] keys, SortOrder sortOrder)
        {
            // With an empty array, high is -1 and the recursion stops at once.
            qsort(keys, 0, keys.Length - 1, sortOrder);
        }

        #region private_members_qsort

        private static void qsort(string[] keys, int low, int high, SortOrder sortOrder)
        {
            if (low < high)
            {
                int i = low;
                int j = high;

                // The middle element is the pivot. Using i + j cannot overflow for any array
                // length that can occur in practice.
                string x = keys[(i + j) / 2];

                do
                {
                    while (Compare(keys[i], x, sortOrder) < 0)
                    {
                        ++i;
                    }

                    while (Compare(x, keys[j], sortOrder) < 0)
                    {
                        --j;
                    }

                    if (i <= j)
                    {
                        swap(keys, i, j);
                        ++i;
                        --j;
                    }
                } while (i <= j);

                // When the partition loop ends, j is less than i, so the two recursive calls cover
                // parts that do not overlap.
                qsort(keys, low, j, sortOrder);
                qsort(keys, i, high, sortOrder);
            }
        }

        private static void swap(string[] keys, int s, int t)
        {
            string temp = keys[s];
            keys[s] = keys[t];
            keys[t] = temp;
        }
        #endregion

        /// <summary>
        /// Provides a sort order for two strings.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public static int Compare(string x, string y, SortOrder sortOrder)
        {
            // This uses the culture-sensitive string.CompareTo, so the order depends on the
            // current culture. A null x throws.
            int compareVal = x.CompareTo(y);

            if (sortOrder == SortOrder.Ascending)
            {
                return compareVal;
            }
            else if (sortOrder == SortOrder.Descending)
            {
                return -compareVal;
            }
            else
            {
                // When the order is None, every pair compares equal and QuickSort leaves the keys
                // in the dictionary's enumeration order.
                return 0;
            }
        }

        /// <summary>
        /// Returns a special key for a generically typed IField or IFieldReference object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetSortKey<T>(T obj)
        {
            if (obj == null)
            {
                return null;
            }

            // This switches on the static type argument and not on the runtime type. An IField
            // passed as some other T falls through to the IObjectReference path.
            string typeName = typeof(T).FullName;
            
            switch (typeName)
            {
                case "EldaVo.Objects.IField":
                        {
                            IField field = obj as IField;                        
                            // For example, Category "General" and DisplayName "Name" give the key
                            // "General.Name".
                            return field.Category + "." + field.DisplayName;
                        }
                
            }
            
            // if the object is implements IObjectReference, but is not an IField then
            // the object's Name field is the sort key
            IObjectReference objRef = (IObjectReference) obj;
            return objRef.Name;
        }
    }
}

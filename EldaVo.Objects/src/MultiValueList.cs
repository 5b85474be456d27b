/*
 * Keeps strings in insertion order, hands them out by index or enumeration, and renders them as
 * one comma-joined line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;

namespace EldaVo.Objects
{
    public class MultiValueList : IEnumerable<string>
    {
        List<string> _list = new List<string>();

        public string this[int index]
        {
            get { return _list[index]; }
        }

        public void Add(String item)
        {
            _list.Add(item);
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();

            // Commas go only between items, so a list of "a" and "b" gives "a,b", and an empty
            // list gives an empty string.
            for (int i = 0; i < _list.Count; i++)
            {
                s.Append(_list[i]);
                if (i != _list.Count - 1)
                    s.Append(",");
            }

            return s.ToString();
        }

        #region IEnumerable Members

        public IEnumerator<string> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable interface

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk the same list.
        /// </summary>
        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
	#endregion
    }
}

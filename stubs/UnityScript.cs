// Stand-in for UnityScript's runtime library (UnityScript.Lang): its dynamic Array, with the members
// the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items;
		public Array() { items = new List<object>(); }
		public Array(IEnumerable collection) { items = collection.Cast<object>().ToList(); }
		public int length => items.Count;

		/// <summary>Writing at length appends.</summary>
		public object this[int index]
		{
			get => items[index];
			set { if (index == items.Count) items.Add(value); else items[index] = value; }
		}

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}

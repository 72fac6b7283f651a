/*
 * A value type carrying an integer sort key and several strings; it sorts by the key and renders
 * the key, prefix and suffix, with a resource string between them, as one joined text.
 */
using System;

namespace App
{
	public struct SortableEntry : IComparable<SortableEntry>
	{
		internal int sortKey;

		internal string prefix;

		internal string middle;

		internal string suffix;

		internal string label;

		/// <summary>
		/// Only the label comes from the caller; sortKey comes from IntValues and the other strings
		/// start empty.
		/// </summary>
		public SortableEntry(string label)
		{
			this.label = label;
            sortKey = IntValues.Of(1468);
			prefix = string.Empty;
			middle = string.Empty;
			suffix = string.Empty;
		}

		public override string ToString()
		{
            // Neither middle nor label is among the rendered parts.
            object[] parts = new object[IntValues.Of(1444)];
            parts[IntValues.Of(1448)] = sortKey;
            parts[IntValues.Of(1452)] = StringResources.ReadString(9790);
            parts[IntValues.Of(1456)] = prefix;
            parts[IntValues.Of(1460)] = StringResources.ReadString(9790);
            parts[IntValues.Of(1464)] = suffix;
			return PartsJoiner.Invoke(parts);
		}

		/// <summary>
		/// Ordering depends only on sortKey.
		/// </summary>
		public int CompareTo(SortableEntry other)
		{
            return KeyComparer.Invoke(ref sortKey, other.sortKey);
		}
	}
}

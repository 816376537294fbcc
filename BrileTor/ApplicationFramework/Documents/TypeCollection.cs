/*
 * Type-only wrapper over CollectionBase's list: the indexer casts entries back to Type, Add
 * returns the new index, and Remove and Contains match by equality.
 */
using System;
using System.Collections;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// A list of document types.
	/// </summary>
	public class TypeCollection : CollectionBase
	{
		public Type this[int index]
		{
			get { return (Type)List[index]; }
		}

		public int Add(Type type)
		{
			return List.Add(type);
		}

		public void Remove(Type type)
		{
			List.Remove(type);
		}

		public bool Contains(Type type)
		{
			return List.Contains(type);
		}
	}
}

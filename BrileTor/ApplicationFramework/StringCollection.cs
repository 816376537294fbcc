/*
 * Gives a string-typed list on top of CollectionBase. Each add, insert, lookup and removal goes
 * through the inner List, so CollectionBase's validation and change hooks apply. A nested
 * enumerator casts each item back to string for foreach.
 */
using System;
using System.Collections;

namespace BrileTor.ApplicationFramework
{

    #region Collection class

	/// <summary>
	/// Represents a collection of strings.
	/// </summary>
	[Serializable]
	public class StringCollection : CollectionBase 
	{
		#region Constructor

        public StringCollection()
		{
		}

        /// <summary>
        /// Copies the elements of value one at a time into the new collection; a null argument
        /// throws.
        /// </summary>
        public StringCollection(StringCollection value)
		{
			AddRange(value);
		}

		public StringCollection(string[] value)
		{
			AddRange(value);
		}

		#endregion
		#region Property

		/// <summary>
		/// Reads cast the stored object back to string; an index outside 0..Count-1 throws from the
		/// inner list.
		/// </summary>
		public string this[int index] 
		{
			get { return (string) List[index]; }
			set { List[index] = value; }
		}

		#endregion
		#region Class Method

		/// <summary>
		/// Returns the position of the new item; for example, the first Add into an empty
		/// collection returns 0. CollectionBase rejects a null value with ArgumentNullException.
		/// </summary>
		public int Add(string value)
		{
			return List.Add(value);
		}

		public void AddRange(string[] value)
		{
			for (int i = 0; i < value.Length; i++)
				Add(value[i]);
		}

        /// <summary>
        /// Walks value by index through its indexer and adds each string in order.
        /// </summary>
        public void AddRange(StringCollection value)
		{
			for (int i = 0; i < value.Count; i++)
				Add(value[i]);
		}

		/// <summary>
		/// Contains, IndexOf and Remove compare with Equals, so strings match by value; through
		/// CollectionBase, Remove of a string that is not present throws ArgumentException.
		/// </summary>
		public bool Contains(string value)
		{
			return List.Contains(value);
		}

		public void CopyTo(string[] array, int index)
		{
			((ICollection) List).CopyTo(array, index);
		}

		public int IndexOf(string value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, string value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// foreach uses this typed enumerator, so loop variables come out as strings without a
		/// cast.
		/// </summary>
		public StringEnumerator GetEnumerator()
		{
			return new StringEnumerator(this);
		}

		public void Remove(string value)
		{
			List.Remove(value);
		}

		#endregion
		#region Class StringEnumerator

		/// <summary>
		/// String enumerator.
		/// Retrieved by calling GetEnumerator on a StringCollection.
		/// </summary>
		public class StringEnumerator: IEnumerator 
		{
			/// <summary>
			/// baseEnumerator is the collection's own enumerator, and every member below forwards
			/// to it.
			/// </summary>
			IEnumerator baseEnumerator;
			IEnumerable temp;

            #region Constructor

			public StringEnumerator(StringCollection mappings) 
			{
				temp = (IEnumerable)mappings;
				baseEnumerator = temp.GetEnumerator();
			}

			#endregion
			#region Class Method

			/// <summary>
			/// Reading Current before MoveNext, or after MoveNext has returned false, throws from
			/// the base enumerator.
			/// </summary>
			public string Current 
			{
				get { return (string) baseEnumerator.Current; }
			}

            object System.Collections.IEnumerator.Current 
			{
				get { return baseEnumerator.Current; }
			}

            public bool MoveNext() 
			{
				return baseEnumerator.MoveNext();
			}

            /// <summary>
            /// The explicit interface members share the same base enumerator as the public ones, so
            /// both views move one position together.
            /// </summary>
            bool System.Collections.IEnumerator.MoveNext() 
			{
				return baseEnumerator.MoveNext();
			}

            public void Reset() 
			{
				baseEnumerator.Reset();
			}

            void System.Collections.IEnumerator.Reset() 
			{
				baseEnumerator.Reset();
			}

			#endregion
		}

		#endregion
	}
	
	#endregion
}

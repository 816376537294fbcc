/*
 * Keeps a typed list of int values on top of CollectionBase, boxing each value on the way in and
 * unboxing it in the indexer and the enumerator. The internal constructor records a
 * PhotoAlbumDocument, but the overridden hooks are empty, so changes here never touch entries or
 * notify the album. Values are matched by value and duplicates are allowed. IndexEntryEnumerator
 * walks the values in list order.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace BrileTor.PhotoBrowser 

{
    [Serializable]	
    public class IndexEntryCollection : CollectionBase
    {
		/// <summary>
		/// Stored, but no member of this class reads it.
		/// </summary>
		private PhotoAlbumDocument doc;
        
        internal IndexEntryCollection(PhotoAlbumDocument doc)
        {
			this.doc = doc;
        }
        public IndexEntryCollection(IndexEntryCollection value) {
            this.AddRange(value);
        }



        public IndexEntryCollection(int[] value) {
            this.AddRange(value);
        }



        /// <summary>
        /// Only the indexer takes this lock; the other members call List without it.
        /// </summary>
        public int this[int index]
        {
            get { lock (this) { return ((int)(List[index])); } }
            set { lock (this) { List[index] = value; } }
        }

        public int Add(int value)
        {
            return List.Add(value);
        }

        public void AddRange(int[] value) {
            for (int i = 0; (i < value.Length); i = (i + 1)) {
                this.Add(value[i]);
            }
        }
        public void AddRange(IndexEntryCollection value) {
            for (int i = 0; (i < value.Count); i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        public bool Contains(int value) {
            return List.Contains(value);
        }

        public void CopyTo(int[] array, int index) {
            List.CopyTo(array, index);
        }

        public int IndexOf(int value) {
            return List.IndexOf(value);
        }

        public void Insert(int index, int value) {
            List.Insert(index, value);
        }

        new public IndexEntryEnumerator GetEnumerator() {
            return new IndexEntryEnumerator(this);
        }

        /// <summary>
        /// Removes only the first match, so for [3, 5, 3], Remove(3) leaves [5, 3].
        /// </summary>
        public void Remove(int value) {
            List.Remove(value);
        }

        /// <summary>
        /// The hooks do nothing, so a set, insert or clear here triggers no follow-up work.
        /// </summary>
        protected override void OnSetComplete(int index, Object oldValue, Object newValue) {
        }

        protected override void OnInsertComplete(int index, Object value) {
        }
        protected override void OnClearComplete() {
       }
        
    }
    
    public class IndexEntryEnumerator : IEnumerator {
        
        private IEnumerator baseEnumerator;
        private IEnumerable temp;
        
        public IndexEntryEnumerator(IndexEntryCollection mappings) {
            this.temp = ((IEnumerable)(mappings));
            this.baseEnumerator = temp.GetEnumerator();
        }
        public int Current {
            get {
                lock (this) {
                    return ((int)(baseEnumerator.Current)); } }
        }
        Object IEnumerator.Current {
            get {
                lock (this) {
                    return baseEnumerator.Current; } }
        }
        /// <summary>
        /// Any exception from the inner enumerator is reported as the end, so a list changed during
        /// a loop stops without an error.
        /// </summary>
        public bool MoveNext() {
		    try {
				return baseEnumerator.MoveNext();
		    }
		    catch (Exception) {
				return false;
		    }
        }
        bool IEnumerator.MoveNext() {
		    try {
				return baseEnumerator.MoveNext();
		    }
		    catch (Exception) {
				return false;
		    }
        }
        
        /// <summary>
        /// Rewinds to before the first value, so Current is valid again only after MoveNext returns
        /// true.
        /// </summary>
        public void Reset() {
            baseEnumerator.Reset();
        }
        void IEnumerator.Reset() {
            baseEnumerator.Reset();
        }
    }
}

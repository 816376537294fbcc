/*
 * Holds the album's ImageEntry objects in a typed CollectionBase list and keeps each entry's
 * Document link in step with membership. Each change made through Add, Insert, the indexer setter
 * or Remove ends in an On...Complete hook. The hook attaches or detaches the entry, then calls
 * ImagesUpdated on the owning PhotoAlbumDocument when one is set. The internal constructor ties
 * the collection to an album, while the public constructors leave it without one.
 * ImageEntryEnumerator wraps the list's own enumerator to yield typed entries.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace BrileTor.PhotoBrowser 

{
    [Serializable]	
    public class ImageEntryCollection : CollectionBase
    {
		/// <summary>
		/// Owning album; it stays null when a public constructor builds the collection, and then
		/// the hooks send no notification.
		/// </summary>
		private PhotoAlbumDocument doc;
        
        internal ImageEntryCollection(PhotoAlbumDocument doc)
        {
			this.doc = doc;
        }

        /// <summary>
        /// doc is still null here, so OnInsertComplete sets each copied entry's Document to null.
        /// </summary>
        public ImageEntryCollection(ImageEntryCollection value) {
            this.AddRange(value);
        }



        public ImageEntryCollection(ImageEntry[] value) {
            this.AddRange(value);
        }



        public ImageEntry this[int index]
        {
            // Only the indexer takes this lock; Add, Insert and Remove call List without it.
            get { lock (this) { return ((ImageEntry)(List[index])); } }
            set { lock (this) { List[index] = value; } }
        }

        public int Add(ImageEntry value)
        {
            return List.Add(value);
        }

        public void AddRange(ImageEntry[] value) {
            for (int i = 0; (i < value.Length); i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        public void AddRange(ImageEntryCollection value) {
            for (int i = 0; (i < value.Count); i = (i + 1)) {
                this.Add(value[i]);
            }
        }

        public bool Contains(ImageEntry value) {
            return List.Contains(value);
        }

        public void CopyTo(ImageEntry[] array, int index) {
            List.CopyTo(array, index);
        }

        public int IndexOf(ImageEntry value) {
            return List.IndexOf(value);
        }

        public void Insert(int index, ImageEntry value)
        {
            List.Insert(index, value);
        }

        new public ImageEntryEnumerator GetEnumerator() {
            return new ImageEntryEnumerator(this);
        }

        public void Remove(ImageEntry value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// The old entry is detached before the new one is attached, so assigning an entry back to
        /// its own slot leaves it attached to doc. Unlike OnRemoveComplete, this detaches the old
        /// entry whether or not this collection is doc.Images.
        /// </summary>
        protected override void OnSetComplete(int index, Object oldValue, Object newValue) {
			if (oldValue != null) ((ImageEntry)oldValue).Document = null;
            if (newValue != null) ((ImageEntry)newValue).Document = doc;
            if (doc != null) doc.ImagesUpdated();
        }

        protected override void OnInsertComplete(int index, Object value) {
			if (value != null) ((ImageEntry)value).Document = doc;
            if (doc != null) doc.ImagesUpdated();
        }

        protected override void OnRemoveComplete(int index, Object value) {
			// Detaches an entry removed from the album's photos and notifies the album. SelectedItems
			// shares the album: an entry deselected there stays attached.
			if (value != null && doc != null && this == doc.Images) ((ImageEntry)value).Document = null;
            if (doc != null) doc.ImagesUpdated();
        }

        /// <summary>
        /// CollectionBase.Clear runs no per-item remove hook, so cleared entries keep their
        /// Document and only the album is notified.
        /// </summary>
        protected override void OnClearComplete() {
            if (doc != null) doc.ImagesUpdated();
       }

    }
    
    public class ImageEntryEnumerator : IEnumerator
    {
        
        private IEnumerator baseEnumerator;
        private IEnumerable temp;
        
        public ImageEntryEnumerator(ImageEntryCollection mappings)
        {
            this.temp = ((IEnumerable)(mappings));
            this.baseEnumerator = temp.GetEnumerator();
        }

        public ImageEntry Current
        {
            get
            {
                lock (this)
                {
                    return ((ImageEntry)(baseEnumerator.Current));
                }
            }
        }
        
        Object IEnumerator.Current
        {
            get
            {
                lock (this)
                {
                    return baseEnumerator.Current;
                }
            }
        }

        /// <summary>
        /// Any exception from the inner enumerator, such as one raised when the list changes
        /// mid-loop, is reported as reaching the end instead of propagating.
        /// </summary>
        public bool MoveNext()
        {
		    try
		    {
				return baseEnumerator.MoveNext();
		    }
		    catch (Exception)
		    {
				return false;
		    }
        }

        bool IEnumerator.MoveNext()
        {
		    try
		    {
				return baseEnumerator.MoveNext();
		    }
		    catch (Exception)
		    {
				return false;
		    }
        }
        
        public void Reset()
        {
            baseEnumerator.Reset();
        }
        
        void IEnumerator.Reset() 
        {
            baseEnumerator.Reset();
        }
    }
}

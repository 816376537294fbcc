/*
 * A typed list of GraphicPage objects built on CollectionBase, with a typed indexer, add, insert,
 * search and removal, and a nested enumerator that casts each item to GraphicPage. Remove and
 * Dispose also dispose pages, so the collection manages their lifetime. Dispose releases each page
 * but leaves them in the list.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrileTor.GraphicObjects
{
	[Serializable()]
    public class  GraphicPageCollection: CollectionBase, IDisposable
    {
        public GraphicPageCollection()
        {
        }

        /// <summary>
        /// Both collections then hold the same pages, so disposing either one disposes pages the
        /// other still lists.
        /// </summary>
        public GraphicPageCollection(GraphicPageCollection value) 
        {
            this.AddRange(value);
        }

        public GraphicPageCollection(GraphicPage[] value)  
        {
            this.AddRange(value);
        }

        public GraphicPage this[int index] 
        {
            get
            {
                return (GraphicPage) List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(GraphicPage value) 
        {
            // Returns the zero-based position where the page was stored.
            return List.Add(value);
        }

        public void AddRange(GraphicPage[] value)  
        {
            for (int i = 0; i < value.Length; i++) 
            {
                Add(value[i]);
            }
        }

        public void AddRange(GraphicPageCollection value) 
        {
            for (int i = 0; i < value.Count; i++) 
            {
                Add(value[i]);
            }
        }
        public bool Contains(GraphicPage value) 
        {
            return List.Contains(value);
        }

        public void CopyTo(GraphicPage[] array, int index) 
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(GraphicPage value) 
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, GraphicPage value) 
        {
            List.Insert(index, value);
        }

        public GraphicPageEnumerator GetEnumerator() 
        {
            return new GraphicPageEnumerator(this);
        }

        public void Remove(GraphicPage value) 
        {
            // The page is disposed before removal, and a null value throws here before the list is
            // touched.
            value.Dispose();
            List.Remove(value);
        }
        public void Dispose() 
        {
            GraphicPage gp;
            // The typed enumerator lets each item come back as a GraphicPage without casting here.
            GraphicPageEnumerator gpbe = this.GetEnumerator();

            while (gpbe.MoveNext()) 
            {
                gp = gpbe.Current;
                // Null entries are skipped.
                if (gp!=null) gp.Dispose();
            }
        }

        /// <summary>
        /// Wraps the base list's enumerator and casts Current to GraphicPage.
        /// </summary>
        public class GraphicPageEnumerator : IEnumerator 
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public GraphicPageEnumerator(GraphicPageCollection mappings) 
            {
                this.temp = mappings;
                // Through the IEnumerable reference this reaches CollectionBase's own enumerator
                // rather than the collection's typed GetEnumerator, which would recurse back into
                // this constructor.
                baseEnumerator = temp.GetEnumerator();
            }

            public GraphicPage Current 
            {
                get 
                {
                    return (GraphicPage) (baseEnumerator.Current);
                }
            }

            object IEnumerator.Current 
            {
                get 
                {
                    return baseEnumerator.Current;
                }
            }

            public bool MoveNext() 
            {
                return baseEnumerator.MoveNext();
            }

            bool IEnumerator.MoveNext() 
            {
                return baseEnumerator.MoveNext();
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
}

/*
 * Provides a list of Cell objects on top of CollectionBase, with typed indexer, Add, IndexOf,
 * Insert, Remove and Contains passing straight through to the inner List. Type checking happens in
 * OnValidate, which CollectionBase calls before Add, Insert, Remove and indexer sets.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BrileTor.PhotoCalendar
{
    public class CellCollection : CollectionBase
    {
        public Cell this[int index]
        {
            get{
                return((Cell)List[index]);
            }
            set{
                 List[index]=value;
            }
        }

        public int Add(Cell value)
        {
            return(List.Add(value));
        }

        public int IndexOf(Cell value)
        {
            return(List.IndexOf(value));
        }

        public void Insert(int index, Cell value)
        {
            List.Insert(index, value);
        }

        public void Remove(Cell value)
        {
            List.Remove(value);
        }

        public bool Contains(Cell value)
        {
            return(List.Contains(value));
        }
        protected override void OnInsert(int index, Object value)
        {
        }
        protected override void OnRemove(int index, Object value)
        {
        }
        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
        }

        protected override void OnValidate(Object value)
        {
            // The compare is an exact type match, so subclasses of Cell are rejected. A null value
            // fails at GetType with a NullReferenceException rather than this ArgumentException.
            if(value.GetType() != System.Type.GetType("BrileTor.PhotoCalendar.Cell"))
            {
                throw new ArgumentException("value must be of type Cell.", "value");
            }
        }
    }
}

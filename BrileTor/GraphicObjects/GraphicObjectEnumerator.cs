/*
 * Wraps the enumerator of a GraphicObjectCollection and exposes its items typed as GraphicObject.
 * The public MoveNext, Reset and typed Current, and the explicit IEnumerator members, all forward
 * to the one wrapped enumerator, so they share a single position.
 */
using System.Drawing.Drawing2D;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrileTor.GraphicObjects
{
    public class GraphicObjectEnumerator : GraphicObject, System.Collections.IEnumerator
    {
        private System.Collections.IEnumerator baseEnumerator;

        private System.Collections.IEnumerable temp;

        public GraphicObjectEnumerator(GraphicObjectCollection mappings)
        {
            this.temp = ((System.Collections.IEnumerable)(mappings));
            // The enumerator is taken once, at construction, and Reset rewinds that same instance.
            this.baseEnumerator = temp.GetEnumerator();
        }

        public new GraphicObject Current
        {
            get
            {
                // A cast, so an element that is not a GraphicObject throws InvalidCastException
                // here.
                return ((GraphicObject)(baseEnumerator.Current));
            }
        }

        object System.Collections.IEnumerator.Current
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
    }
}

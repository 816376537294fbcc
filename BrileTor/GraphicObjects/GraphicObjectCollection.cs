using System;
using System.Collections;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// The ordered list of objects a layer or a group holds; index 0 is drawn first.
	/// </summary>
	[Serializable()]
	public class GraphicObjectCollection : CollectionBase
	{
		public GraphicObject Item(int index)
		{
			return (GraphicObject) List[index];
		}

		public int Add(GraphicObject value)
		{
			return List.Add(value);
		}

		public void Remove(GraphicObject value)
		{
			List.Remove(value);
		}

		public int IndexOf(GraphicObject value)
		{
			return List.IndexOf(value);
		}

		public bool Contains(GraphicObject value)
		{
			return List.Contains(value);
		}

		public new GraphicObjectEnumerator GetEnumerator()
		{
			return new GraphicObjectEnumerator(this);
		}
	}
}

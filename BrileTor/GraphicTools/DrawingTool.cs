namespace BrileTor.GraphicTools
{
	/// <summary>
	/// The tool a viewer's mouse works with. Callers name the same tool in several ways; each
	/// alias equals the tool it means.
	/// </summary>
	public enum DrawingTool
	{
		None = 0,
		Select = 1,
		Rectangle = 2,
		Ellipse = 3,
		Circle = 4,
		Polygon = 5,
		FreeHand = 6,
		Pan = 7,
		CloneTool = 8,
		Line = 9,
		PolyLine = 10,
		Arc = 11,
		Text = 12,

		Null = None, Undefined = None, Normal = None,
		Selector = Select, Selection = Select, Pointer = Select, SelectObject = Select,
		ObjectSelector = Select, MoveObject = Select, Arrow = Select, Cursor = Select,
		BoundBox = Select, ResizeDrag = Select,
		RectangleSelection = Rectangle, SelectionTool = Rectangle,
		AutoPolygon = Polygon, AutoDots = Polygon,
		FreeHandDrawing = FreeHand, Pen = FreeHand, Sketch = FreeHand,
		Clone = CloneTool
	}
}

namespace BrileTor.GraphicTools
{
	/// <summary>
	/// The drawing tools a view works with. 010's ZenteTixView holds one (m_GraphicTools) and
	/// uses no member of it; the tool itself is chosen through DrawingTool.
	/// </summary>
	public class GraphicTools
	{
	}
}

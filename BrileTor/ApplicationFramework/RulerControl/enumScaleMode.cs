namespace BrileTor.ApplicationFramework.RulerControl
{
	/// <summary>
	/// The unit a ruler measures in. The viewer accepts the values 0 to 3.
	/// </summary>
	public enum enumScaleMode
	{
		Pixel = 0,
		Inch = 1,
		CM = 2,
		Point = 3,

		inches = Inch
	}
}

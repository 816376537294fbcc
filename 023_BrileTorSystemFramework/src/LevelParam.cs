using System;
using BrileTor.GraphicFilters;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Input and output levels and gamma of each histogram channel (value, red, green, blue,
	/// alpha), and the channel being edited.
	/// </summary>
	public class LevelParam : ImageParam
	{
		public double[] gamma = new double[5];
		public int[] low_input = new int[5];
		public int[] high_input = new int[5];
		public int[] low_output = new int[5];
		public int[] high_output = new int[5];
		public HistogramChannel channel;

		public LevelParam()
		{
			Reset();
		}

		/// <summary>
		/// Every channel back to the identity: inputs and outputs 0..255, gamma 1; the value
		/// channel selected.
		/// </summary>
		public void Reset()
		{
			for (int i = 0; i < 5; i++)
			{
				gamma[i] = 1.0;
				low_input[i] = 0;
				high_input[i] = 255;
				low_output[i] = 0;
				high_output[i] = 255;
			}
			channel = HistogramChannel.HISTOGRAM_VALUE;
		}
	}
}

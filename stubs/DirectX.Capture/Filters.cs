// Stand-in for the DirectX.Capture library (Filters, Filter, Source, PropertyPage and their
// collections over DirectShow capture devices), as 020 CaptureForm, MotionDetectionForm,
// VideoCaptureForm and WebCamForm call it. No capture device can be had here, so Filters lists one
// stand-in camera and one stand-in microphone (see Capture.cs), an MJPEG video compressor and a PCM
// audio compressor.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DirectX.Capture
{
	/// <summary>A DirectShow filter (device or compressor), known by its name.</summary>
	public class Filter
	{
		private string name;
		public Filter(string name) { this.name = name; }
		public string Name { get { return name; } }
		public override string ToString() { return name; }
	}

	public class FilterCollection : IEnumerable
	{
		private ArrayList filters = new ArrayList();
		internal FilterCollection(params string[] names)
		{
			foreach (string name in names)
				filters.Add(new Filter(name));
		}
		public int Count { get { return filters.Count; } }
		public Filter this[int index] { get { return (Filter)filters[index]; } }
		public IEnumerator GetEnumerator() { return filters.GetEnumerator(); }
	}

	/// <summary>The devices and compressors of the machine.</summary>
	public class Filters
	{
		public readonly FilterCollection VideoInputDevices = new FilterCollection(Capture.StandInCamera);
		public readonly FilterCollection AudioInputDevices = new FilterCollection(Capture.StandInMicrophone);
		public readonly FilterCollection VideoCompressors = new FilterCollection(Capture.MjpegCompressor);
		public readonly FilterCollection AudioCompressors = new FilterCollection("PCM");
	}

	/// <summary>An input of a device (e.g. a microphone's line).</summary>
	public class Source
	{
		private string name;
		public Source(string name) { this.name = name; }
		public string Name { get { return name; } }
		public override string ToString() { return name; }
	}

	public class SourceCollection : IEnumerable
	{
		private ArrayList sources = new ArrayList();
		internal SourceCollection(params string[] names)
		{
			foreach (string name in names)
				sources.Add(new Source(name));
		}
		public int Count { get { return sources.Count; } }
		public Source this[int index] { get { return (Source)sources[index]; } }
		public IEnumerator GetEnumerator() { return sources.GetEnumerator(); }
	}

	/// <summary>A settings page of a device: shows the capture's settings in a property grid.</summary>
	public class PropertyPage
	{
		private string name;
		private object settings;

		internal PropertyPage(string name, object settings)
		{
			this.name = name;
			this.settings = settings;
		}

		public string Name { get { return name; } }

		public void Show(Control owner)
		{
			using (Form form = new Form())
			{
				PropertyGrid grid = new PropertyGrid();
				grid.Dock = DockStyle.Fill;
				grid.SelectedObject = settings;
				form.Text = name;
				form.Controls.Add(grid);
				form.StartPosition = FormStartPosition.CenterParent;
				form.ShowDialog(owner);
			}
		}
	}

	public class PropertyPageCollection : IEnumerable
	{
		private ArrayList pages = new ArrayList();
		internal void Add(PropertyPage page) { pages.Add(page); }
		public int Count { get { return pages.Count; } }
		public PropertyPage this[int index] { get { return (PropertyPage)pages[index]; } }
		public IEnumerator GetEnumerator() { return pages.GetEnumerator(); }
	}
}

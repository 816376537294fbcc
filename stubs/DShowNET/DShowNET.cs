// Stand-in for DShowNET (the old DirectShow.NET interop: filter-graph interfaces and helpers), as
// 013 SliderShowForm and 020 CaptureForm, MotionDetectionForm, VideoCaptureForm and WebCamForm call
// it. These declare the interfaces with the members the callers use. The callers create the filter
// graph through COM (Type.GetTypeFromCLSID(Clsid.FilterGraph)); with no DirectShow on the machine
// that creation fails and the callers take their "could not get interfaces" path.
using System;

namespace DShowNET
{
	public class Clsid
	{
		public static readonly Guid FilterGraph = new Guid("e436ebb3-524f-11ce-9f53-0020af0ba770");
	}

	public class DsHlp
	{
		public const int OATRUE = -1;
		public const int OAFALSE = 0;
		public const int S_OK = 0;
	}

	public enum DsEvCode { None = 0, Complete = 0x01 }

	[Flags]
	public enum SeekingFlags { NoPositioning = 0x00, AbsolutePositioning = 0x01 }

	public class DsOptInt64
	{
		public long Value;
		public DsOptInt64(long value) { Value = value; }
	}

	public interface IGraphBuilder
	{
		int RenderFile(string lpwstrFile, string lpwstrPlayList);
	}

	public interface IMediaControl
	{
		int Run();
		int Stop();
		int StopWhenReady();
	}

	public interface IMediaEventEx
	{
		int GetEvent(out DsEvCode lEventCode, out int lParam1, out int lParam2, int msTimeout);
		int FreeEventParams(DsEvCode lEvCode, int lParam1, int lParam2);
		int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData);
	}

	public interface IMediaSeeking
	{
		int SetPositions(DsOptInt64 pCurrent, SeekingFlags dwCurrentFlags, DsOptInt64 pStop, SeekingFlags dwStopFlags);
	}

	public interface IMediaPosition
	{
		int get_Duration(out double pLength);
		int get_CurrentPosition(out double pllTime);
	}

	public interface IVideoWindow
	{
		int put_Owner(IntPtr owner);
		int put_WindowStyle(int windowStyle);
		int put_Visible(int visible);
		int get_Visible(out int visible);
		int SetWindowPosition(int left, int top, int width, int height);
	}

	public interface IVideoFrameStep
	{
		int CanStep(int bMultiple, object pStepObject);
	}

	public interface IBasicVideo2 { }

	public interface IBasicAudio { }
}

using System;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Progress reporting from a worker thread to a window: the range, the step reached, a text,
	/// the finished document and its preview. The worker polls IsAborting and stops when it is set.
	/// Implemented by ProgressBaseForm, PhotoAlbumForm and the capture forms.
	/// </summary>
	public interface IProgressCallback
	{
		void Begin(int minimum, int maximum);
		void Begin();
		void SetRange(int minimum, int maximum);
		void SetText(string text);
		void ShowForm(Object doc);
		void ShowPreview(Object doc);
		void Increment(int val);
		void StepTo(int val);
		void End();
		void PreviewEnd();
		bool IsAborting { get; }
	}
}

namespace BrileTor.PhotoMedia
{
	/// <summary>
	/// What a media clip holds, as the video forms detect it. The forms name the same kinds
	/// differently, so the names of one meaning share a value.
	/// </summary>
	public enum ClipType
	{
		None,
		Unknown = None,
		AudioOnly,
		VideoOnly,
		Video = VideoOnly,
		Both,
		VideoAudio = Both,
		Media = Both,
		// WebCamForm's "video with audio" and "audio only" names.
		Audio,
		Other
	}

	/// <summary>The play state of a media clip in the video forms.</summary>
	public enum MediaPlayState
	{
		Init,
		None,
		Stopped,
		Paused,
		Running,
		Closed
	}
}

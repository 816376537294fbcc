namespace BrileTor.SystemFramework.Logging.Exceptions
{
	/// <summary>
	/// Receives the exceptions a logger meets while writing events.
	/// </summary>
	public interface IExceptionHandler
	{
		void Handle(LoggerException exception);
		void Open();
		void Close();
	}
}

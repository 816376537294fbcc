namespace BrileTor.SystemFramework.Logging.Exceptions
{
    /// <summary>
    /// Handles logging exceptions silently.
    /// </summary>

    public sealed class SilentExceptionHandler : IExceptionHandler
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="SilentExceptionHandler"/> class.
        /// </summary>
        public SilentExceptionHandler()
        {
        }

        /// <summary>
        /// Handles the <see cref="LoggerException"/>.
        /// </summary>
        /// <param name="exception">
        /// The <see cref="LoggerException"/> that was raised while logging one or more events.
        /// </param>
        public void Handle(LoggerException exception)
        {
        }

        /// <summary>
        /// Opens the <see cref="IExceptionHandler"/> component.
        /// </summary>
        public void Open()
        {
        }
        /// <summary>
        /// Closes the <see cref="IExceptionHandler"/> component.
        /// </summary>
        public void Close()
        {
        }
    }
}

using System;
using BrileTor.ApplicationConfiguration;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Holds the program's ApplicationSettings and reads and writes them in the user's
	/// configuration file.
	/// </summary>
	public class SettingsManager
	{
		private ApplicationSettings m_AppSettings = new ApplicationSettings();

		public ApplicationSettings AppSettings
		{
			get { return m_AppSettings; }
		}

		/// <summary>
		/// True when the settings were read from the file; otherwise they keep their defaults.
		/// </summary>
		public bool LoadAppSettings()
		{
			return m_AppSettings.LoadAppSettings();
		}

		public bool SaveAppSettings()
		{
			return m_AppSettings.SaveAppSettings();
		}
	}
}

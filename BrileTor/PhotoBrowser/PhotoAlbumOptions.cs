/*
 * Keeps the photo browser's user settings in memory and saves them to and loads them from the
 * registry under a subkey obtained from Utils. Field initializers and the constructor set the
 * defaults; the constructor derives three import folders from the startup path and builds the
 * pipe-separated extension list. ReadFromRegistry then overwrites each field whose stored text
 * parses, and WriteToRegistry writes the same fields back. Scalar settings sit directly under the
 * organizer subkey, the first-start flag and install date under a per-version child, and each of
 * the six lists under its own child with values named by index. Both registry methods catch every
 * exception and send it to the error log instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

using BrileTor.SystemFramework;
using BrileTor.ModifyRegistrys;

namespace BrileTor.PhotoBrowser
{
	[CLSCompliant(true)]
	public class PhotoAlbumOptions : IDisposable
	{ 
		/// <summary>
		/// Registry subkey path for every stored setting; the version child and the six list
		/// children are built by appending to it. Only the constructor assigns it, so it must be
		/// set before either registry method runs.
		/// </summary>
		private string RegKeyOrganizer;  
		/// <summary>
		/// Names the per-version child subkey that holds the first-start flag and the install date,
		/// so a different value here finds neither stored and keeps their defaults.
		/// </summary>
		private string version;

		#region Constructors
		public PhotoAlbumOptions()
		{
			// Fetched before any registry access because ReadFromRegistry and WriteToRegistry both
			// start from this path.
			RegKeyOrganizer = Utils.GetRegKeyPhotoOrganizer();

			// The folders are joined with the system's separator (GDI+ loads and saves bypass
			// MONO_IOMAP). For a startup path of C:\App, the camera folder becomes
			// C:\App\Data\Digital Camera Photos, without a trailing separator.
			string rooFolder = Path.Combine(Application.StartupPath ,"Data");
			
			//Get the photo file paths
			CameraFilePath = Path.Combine(rooFolder, "Digital Camera Photos");
			// Sibling of the camera folder under the same Data root.
			ScannerFilePath = Path.Combine(rooFolder, "Scanned Photos");
			EmailFilePath = Path.Combine(rooFolder, "Email Attachments");

			// One pipe-separated string of upper-case extensions without dots; the appends below
			// extend it with video, audio and MIDI types.
			StringBuilder strBuilder = new StringBuilder("BMP|JPG|JPEG|PNG|GIF|TIFF|TIF|EXIF|EMF|WMF|ICO");
			strBuilder.Append("|PCD|PSD|CUT|IFF|LBM|KOA|MNG|PBM|PCX|PGM|RAS|TGA|WBMP|XBM|XPM|ALBUM");

			//Add the video files
			strBuilder.Append("|AVI|QT|MOV|MPG|MPEG|M1V");

			//Add the audio files
			strBuilder.Append("|WAV|MPA|MP2|MP3|AU|AIF|AIFF|SND");

			//Add the midi files
			strBuilder.Append("|MID|MIDI|RMI");

			// Assigned through the property, so the write takes the instance lock;
			// ReadFromRegistry replaces it when a FileFilters value is stored.
			FileFilters = strBuilder.ToString();
			
			// Overwrites the field initializer, which runs before this body. ReadFromRegistry
			// replaces it with the stored "AlarmDate" value from the version subkey when that
			// parses, so after one read and save the first recorded time carries forward.
			m_installDate = DateTime.Now;
			// Read only when the version child subkey path is built in the two registry methods.
			version = "2.1.0.1089";
		}

		#endregion		
		
		/// <summary>
		/// Has an empty body, so a disposed instance keeps every setting and can still be read or
		/// saved.
		/// </summary>
		public void Dispose()
		{
			
		}

		#region Public properties (for run)
		/// <summary>
		/// This flag and the three after it read and write their fields without taking the instance
		/// lock, unlike most accessors further down.
		/// </summary>
		public bool EnableLogging
		{
			get
			{
				return bEnableLogging;
			}
			set
			{
				bEnableLogging = value;
			}
		}

		public bool EnableTooltip
		{
			get
			{
				return bEnableTooltip;
			}
			set
			{
				bEnableTooltip = value;
			}
		}

		public bool AlwaysUsePreview
	{
		get
		{
			return bAlwaysUsePreview;
		}
		set
		{
			bAlwaysUsePreview = value;
		}
	}

	public bool HidePhotoStudio
	{
		get
		{
			return bHidePhotoStudio;
		}
		set
		{
			bHidePhotoStudio = value;
		}
	}		
		
	/// <summary>
	/// The getter returns the array reference itself, so changes to its elements bypass the lock.
	/// WriteToRegistry stores each non-null element under its index.
	/// </summary>
	public string[] Holidays
	{
		get
		{
			lock(this)
			{
				return strHolidays;
			}
		}
		set
		{
			lock(this)
			{
				strHolidays = value;
			}
		}
		
	}	

		
	/// <summary>
	/// Like Holidays, returns the stored array reference. A null array makes WriteToRegistry throw
	/// on its Length; the exception is logged and the lists after it are not written.
	/// </summary>
	public string[] MonitorFolders
	{
		get
		{
			lock(this)
			{
				return monitorFolders;
			}
		}
		set
		{
			lock(this)
			{
				monitorFolders = value;
			}
		}
	}	

	public int MinimumFileSize
	{
		get
		{
			lock(this)
			{
				return minimumFileSize;
			}
		}
		set
		{
			lock(this)
			{
				// Only 2 through 999 are accepted; 1 or 1000 throws ArgumentOutOfRangeException
				// and keeps the old value. ReadFromRegistry assigns the field directly, so a
				// stored value is not range-checked.
				if (value >1 && value <1000) minimumFileSize = value;
				else 
					throw new ArgumentOutOfRangeException();
			}
		}
	}	

	/// <summary>
	/// Stored under the registry name "AddPhotoFromCameraOnly", not under the property name.
	/// </summary>
	public bool AddPhotoOnly
	{
		get
		{
			return bAddPhotoOnly;
		}
		set
		{
			bAddPhotoOnly = value;
		}
	}		

	/// <summary>
	/// Holds pipe-separated extensions without dots, as built in the constructor.
	/// </summary>
	public string FileFilters
	{
		get
		{
			lock(this)
			{
				return fileFilters;
			}
		}
		set
		{
			lock(this)
			{
				fileFilters = value;
			}
		}
	}		

	public bool ResetFileDate
	{
		get
		{	
			lock(this)
			{
				return bResetFileDate;
			}			
		}
		set
		{
			lock(this)
			{
				bResetFileDate = value;
			}            
		}
	}		

	public bool ShowQuickGuid
	{
		get
		{	
			lock(this)
			{
				return bShowQuickGuid;
			}			
		}
		set
		{
			lock(this)
			{
				bShowQuickGuid = value;
			}            
		}
	}		
		
	/// <summary>
	/// Not locked; persisted as an integer under "TipNumber".
	/// </summary>
	public int TipNumber
	{
		get { return _tipNumber; }
		set { _tipNumber = value; }
	}
		
	/// <summary>
	/// Defaults to the Data\Digital Camera Photos folder built in the constructor and is replaced
	/// by a stored CameraFilePath value on read.
	/// </summary>
	public string CameraFilePath
	{
		get
		{
			lock(this)
			{
				return cameraFilePath;
			}
		}
		set
		{
			lock(this)
			{
				cameraFilePath = value;
			}
		}
	}		

	public string ScannerFilePath
	{
		get
		{
			lock(this)
			{
				return scannerFilePath;
			}
		}
		set
		{
			lock(this)
			{
				scannerFilePath = value;
			}
		}
	}	

	public string EmailFilePath
	{
		get
		{
			lock(this)
			{
				return emailFilePath;
			}
		}
		set
		{
			lock(this)
			{
				emailFilePath = value;
			}
		}
	}

	/// <summary>
	/// Saved as the enum's integer value and cast back on read, so any stored integer is accepted,
	/// including one that no member names.
	/// </summary>
	public ViewSize ViewSize
	{
		get
		{
			lock(this)
			{
				return viewSize;
			}
		}
		set
		{
			lock(this)
			{
				viewSize = value;
			}
		}
	}

	public Unit Unit
	{
		get
		{
			lock(this)
			{
				return unit;
			}
		}
		set
		{
			lock(this)
			{
				unit = value;
			}
		}
	}

	public Email MailClient
	{
		get
		{
			lock(this)
			{
				return mailClient;
			}
		}
		set
		{
			lock(this)
			{
				mailClient = value;
			}
		}
	}	

		
	/// <summary>
	/// Neither registry method reads or writes this field, so every new instance starts at its JPEG
	/// default.
	/// </summary>
	public FileType FileType
	{
		get
		{
			lock(this)
			{
				return fileType;
			}
		}
		set
		{
			lock(this)
			{
				fileType = value;
			}
		}
	}
		
	/// <summary>
	/// Not range-checked here; ReadFromRegistry accepts any integer stored under "EmailQuality".
	/// </summary>
	public int EmailQuality
	{
		get
		{
			lock(this)
			{
				return emailQuality;
			}
		}
		set
		{
			lock(this)
			{
				emailQuality = value;
			}
		}
	}		

	public PhotoSize EmailPhotoSize
	{
		get
		{
			lock(this)
			{
				return emailPhotoSize;
			}
		}
		set
		{
			lock(this)
			{
				emailPhotoSize = value;
			}
		}
	}		
		
		
	public int ScannerQuality
	{
		get
		{
			lock(this)
			{
				return scannerQuality;
			}
		}
		set
		{
			lock(this)
			{
				scannerQuality = value;
			}
		}
	}		

	public bool DeletePhotoFromCamera
	{
		get
		{
			lock(this)
			{
				return bDeletePhotoFromCamera;
			}
		}
		set
		{
			lock(this)
			{
				bDeletePhotoFromCamera = value;
			}
		}
	}

	public bool ImportAllPhoto
	{
		get
		{
			lock(this)
			{
				return bImportAllPhoto;
			}
		}
		set
		{
			lock(this)
			{
				bImportAllPhoto = value;
			}
		}
	}		

	public bool BecomeDefaultApp
	{
		get
		{
			lock(this)
			{
				return bBecomeDefaultApp;
			}
		}
		set
		{
			lock(this)
			{
				bBecomeDefaultApp = value;
			}
		}
	}		

	public bool DateTimeSubfolderCamera
	{
		get
		{
			lock(this)
			{
				return bDateTimeSubfolderCamera;
			}
		}
		set
		{
			lock(this)
			{
				bDateTimeSubfolderCamera = value;
			}
		}
	}	
		
	public bool DateTimeSubfolderScanner
	{
		get
		{
			lock(this)
			{
				return bDateTimeSubfolderScanner;
			}
		}
		set
		{
			lock(this)
			{
				bDateTimeSubfolderScanner = value;
			}
		}
	}			

	public DateTime SearchStartDate
	{
		get
		{
			lock(this)
			{
				return _searchStartDate;
			}
		}
		set
		{
			lock(this)
			{
				_searchStartDate = value;
			}
		}
	}		

	public DateTime SearchEndDate
	{
		get
		{
			lock(this)
			{
				return _searchEndDate;
			}
		}
		set
		{
			lock(this)
			{
				_searchEndDate = value;
			}
		}
	}

	public bool SearchCaseSensitive
	{
		get
		{
			lock(this)
			{
				return _searchCaseSensitive;
			}
		}
		set
		{
			lock(this)
			{
				_searchCaseSensitive = value;
			}
		}
	}
	#endregion
		
	#region Printing
	/// <summary>
	/// The Category, Description and DefaultValue attributes are metadata for designers such as
	/// PropertyGrid; DefaultValue does not set the field, which its initializer does. A null
	/// printer name is not written on save.
	/// </summary>
	[Category("Print Settings"),
	Description("Print Settings - Printer name")]
	public string PrinterName
	{
		get {return m_PrinterName;}
		set {m_PrinterName = value;}
	}

	[Category("Print Settings"),
	Description("Print Settings - Print size")]
	public PrintSize PrintSize
	{
		get {return m_PrintSize;}
		set {m_PrintSize = value;}
	}

	/// <summary>
	/// Saved as "PrintLandscape" with bool.ToString text.
	/// </summary>
	[DefaultValue(false),
	Description("Print Settings - Paper orientation - Lanscape"),
	Category("Print Settings")]
	public bool Landscape
	{
		get {return m_Landscape;}
		set {m_Landscape = value;}
	}

	[DefaultValue(false), 
	Category("Print Settings"),
	Description("Print Settings - Print Borderless")]
	public bool Borderless
	{
		get {return m_bPrintBorderless;}
		set {m_bPrintBorderless = value;}
	}

	[Category("Print Settings"),
	Description("Print Settings - Crop to match"),
	DefaultValue(true)]
	public bool CropToMatch
	{
		get {return m_bCropToMatch;}
		set {m_bCropToMatch = value;}
	}

	[DefaultValue(false),
	Category("Print Settings"),
	Description("Print Settings - Single photo per page")]
	public bool SinglePhotoPerPage
	{
		get {return m_bSinglePhoto;}
		set {m_bSinglePhoto = value;}
	}

	[Description("Print Settings - Individual Prints"), 
	Category("Print Settings"),
	DefaultValue(true)]
	public bool IndividualPrints
	{
		get {return m_bIndividualPrints;}
		set {m_bIndividualPrints = value;}
	}

	/// <summary>
	/// Starts as letter, 850 by 1100 in the hundredths of an inch PaperSize uses. ReadFromRegistry
	/// rebuilds it only when a PrintPaperWidth value is stored.
	/// </summary>
	[Category("Print Settings"),
	Description("Print Settings - Paper Size")]
	public System.Drawing.Printing.PaperSize PaperSize
	{
		get {return m_paperSize;}
		set {m_paperSize = value;}
	}

	/// <summary>
	/// Starts as SizeF.Empty (0 by 0) and is saved as two separate floats, CustomSizeWidth and
	/// CustomSizeHeight.
	/// </summary>
	[Category("Print Settings"),
	Description("Print Settings - Print Custom Size")]
	public System.Drawing.SizeF CustomSize
	{
		get {return m_customSize;}
		set {m_customSize = value;}
	}

	/// <summary>
	/// Saved as four separate values, MarginLeft, MarginRight, MarginTop and MarginBottom, each
	/// read back with ReadInt.
	/// </summary>
	[Category("Print Settings"),
	Description("Print Settings - Margin settings")]
	public ApplicationConfiguration.Margin Margin
	{
		get {return m_Margin;}
		set {m_Margin = value;}
	}

	[Category("Print Settings"),
	Description("Print Settings - Package Printing Crop To Fit"),
	DefaultValue(true)]
	public bool PackageCropToFit
	{
		get {return m_bPackageCrop;}
		set {m_bPackageCrop = value;}
	}

	/// <summary>
	/// Saved as float text under "PrintPackageOffset".
	/// </summary>
	[Category("Print Settings"),
	Description("Print Settings - Package Printing Offset")]
	public float PackageOffset
	{
		get {return m_fPackageOffset;}
		set {m_fPackageOffset = value;}
	}

	[Category("Print Settings"),
	Description("Print Settings - Print Calendar on Same Paper"),
	DefaultValue(true)]
	public bool CalendarOnSamePaper
	{
		get {return m_bSamePaper;}
		set {m_bSamePaper = value;}
	}
	#endregion

	#region Speech Settings
	[Category("Speech Settings"),
	Description("Speech Settings - Character name")]
	public string CharacterName
	{
		get {return m_CharacterName;}
		set {m_CharacterName = value;}
	}

	[Category("Speech Settings"),
	Description("Speech Settings - Show Speech Character"),
	DefaultValue(false)]
	public bool ShowCharacter
	{
		get {return m_ShowCharacter;}
		set {m_ShowCharacter = value;}
	}

	[Category("Speech Settings"),
	Description("Speech Settings - Enable Audio Output"),
	DefaultValue(false)]
	public bool AudioEnable
	{
		get {return m_AudioEnable;}
		set {m_AudioEnable = value;}
	}

	[Category("Speech Settings"),
	Description("Speech Settings - Enable Microphone Input"),
	DefaultValue(false)]
	public bool MicrophoneEnable
	{
		get {return m_MicrophoneEnable;}
		set {m_MicrophoneEnable = value;}
	}

	/// <summary>
	/// The DefaultValue of 30 matches the field initializer.
	/// </summary>
	[Category("Speech Settings"),
	Description("Speech Settings - AccuracyLimit"),
	DefaultValue(30)]
	public int AccuracyLimit
	{
		get {return m_AccuracyLimit;}
		set {m_AccuracyLimit = value;}
	}
	#endregion

	#region Display Settings
	/// <summary>
	/// Saved as the enum's integer value under "PhotoShowType".
	/// </summary>
	[Category("Display Settings"),
	Description("Display Settings - Show Type"),
	DefaultValue(0)]
	public ShowType ShowType
	{
		get {return m_ShowType;}
		set {m_ShowType = value;}
	}
	#endregion

	#region Email
	/// <summary>
	/// Read-only property; callers add to or remove from the returned list directly.
	/// ReadFromRegistry replaces the list object, so a reference taken before a read no longer
	/// reflects the settings afterwards.
	/// </summary>
	public System.Collections.ArrayList SavedFiles
	{
		get {return m_savedFiles;}
	}
		
	public bool AlarmSound
	{
		get {return bAlarmSound;}
		set {bAlarmSound = value;}
	}

	/// <summary>
	/// Same pattern as SavedFiles: the list is changed in place and replaced on read.
	/// </summary>
	public System.Collections.ArrayList AlarmSoundList
	{
		get {return m_alarmSounds;}
	}

	public bool AlarmPhone
	{
		get {return bAlarmPhone;}
		set {bAlarmPhone = value;}
	}

	public System.Collections.ArrayList AlarmPhoneList
	{
		get {return m_alarmPhones;}
	}

	public bool AlarmEmail
	{
		get {return bAlarmEmail;}
		set {bAlarmEmail = value;}
	}

	public System.Collections.ArrayList AlarmEmailList
	{
		get {return m_alarmEmails;}
	}
		
	public bool AlarmTimer
	{
		get {return bAlarmTimer;}
		set {bAlarmTimer = value;}
	}

	public DateTime AlarmStartDate
	{
		get {return m_alarmStartDate;}
		set {m_alarmStartDate = value;}
	}

	/// <summary>
	/// Saved with TimeSpanConverter text rather than as an integer, and converted back with the
	/// same converter on read.
	/// </summary>
	public TimeSpan AlarmStartTime
	{
		get {return m_alarmStartTime;}
		set {m_alarmStartTime = value;}
	}

	public DateTime AlarmEndDate
	{
		get {return m_alarmEndDate;}
		set {m_alarmEndDate = value;}
	}

	public TimeSpan AlarmEndTime
	{
		get {return m_alarmEndTime;}
		set {m_alarmEndTime = value;}
	}

	public AlarmTimerMode AlarmTimerMode
	{
		get {return m_alarmTimerMode;}
		set {m_alarmTimerMode = value;}
	}
	#endregion

	#region Viewing
	public SortedBy SortedBy
	{
		get {return m_sortedBy;}
		set {m_sortedBy = value;}
	}

	public bool ViewAscending
	{
		get {return m_bAscending;}
		set {m_bAscending = value;}
	}
	#endregion

	#region Application
	/// <summary>
	/// No setter; only the constructor and ReadFromRegistry assign it.
	/// </summary>
	public DateTime InstallDate
	{
		get {return m_installDate;}
	}
		
	public bool AutoBackup
	{
		get {return m_bAutoBackup;}
		set {m_bAutoBackup = value;}
	}

	/// <summary>
	/// Stored under "FirstStart" in the per-version subkey, so a different version value starts
	/// again from its default of true.
	/// </summary>
	public bool FristStart
	{
		get {return m_bFristStart;}
		set {m_bFristStart = value;}
	}
	#endregion

	#region Read from registry
		/// <summary>
		/// Reads back what WriteToRegistry stored. A value that is missing or does not parse keeps
		/// its current setting, so on a first start every default stays.
		/// </summary>
		public void ReadFromRegistry()
		{
			// One exception stops every read after it. For example, an AlarmStartTime string that
			// does not convert leaves AlarmEndTime, AutoBackup and all six lists at their earlier
			// values.
			try
			{
				// One accessor serves the whole read; its SubKey is switched further down to reach
				// the version child and each list child in turn.
				ModifyRegistry RegKey = new ModifyRegistry();
				RegKey.SubKey = RegKeyOrganizer;

				bEnableLogging = ReadBool(RegKey, "EnableLogging", bEnableLogging);
				bEnableTooltip = ReadBool(RegKey, "EnableTooltip", bEnableTooltip);
				bAlwaysUsePreview = ReadBool(RegKey, "AlwaysUsePreview", bAlwaysUsePreview);
				bHidePhotoStudio = ReadBool(RegKey, "HidePhotoStudio", bHidePhotoStudio);
				fileFilters = ReadString(RegKey, "FileFilters", fileFilters);
				// Assigns the field directly, so the 2 to 999 check in the MinimumFileSize setter
				// does not apply here.
				minimumFileSize = ReadInt(RegKey, "MinimumFileSize", minimumFileSize);
				cameraFilePath = ReadString(RegKey, "CameraFilePath", cameraFilePath);
				scannerFilePath = ReadString(RegKey, "ScannerFilePath", scannerFilePath);
				bBecomeDefaultApp = ReadBool(RegKey, "BecomeDefaultApp", bBecomeDefaultApp);
				bDateTimeSubfolderCamera = ReadBool(RegKey, "DateTimeSubfolderCamera", bDateTimeSubfolderCamera);
				bDateTimeSubfolderScanner = ReadBool(RegKey, "DateTimeSubfolderScanner", bDateTimeSubfolderScanner);
				bDeletePhotoFromCamera = ReadBool(RegKey, "DeletePhotoFromCamera", bDeletePhotoFromCamera);
				bAddPhotoOnly = ReadBool(RegKey, "AddPhotoFromCameraOnly", bAddPhotoOnly);
				// The enum casts accept any stored integer without checking that a member has that
				// value.
				m_sortedBy = (SortedBy)ReadInt(RegKey, "ImageSortedBy", (int)m_sortedBy);
				m_bAscending = ReadBool(RegKey, "ViewAscending", m_bAscending);

				emailFilePath = ReadString(RegKey, "EmailFilePath", emailFilePath);
				emailQuality = ReadInt(RegKey, "EmailQuality", emailQuality);
				emailPhotoSize = (PhotoSize)ReadInt(RegKey, "EmailPhotoSize", (int)emailPhotoSize);
				scannerQuality = ReadInt(RegKey, "ScannerQuality", scannerQuality);
				bImportAllPhoto = ReadBool(RegKey, "ImportAllPhoto", bImportAllPhoto);
				_searchStartDate = ReadDate(RegKey, "SearchStartDate", _searchStartDate);
				_searchEndDate = ReadDate(RegKey, "SearchEndDate", _searchEndDate);
				_searchCaseSensitive = ReadBool(RegKey, "SearchCaseSensitive", _searchCaseSensitive);

				m_Margin.Left = ReadInt(RegKey, "MarginLeft", (int)m_Margin.Left);
				m_Margin.Right = ReadInt(RegKey, "MarginRight", (int)m_Margin.Right);
				m_Margin.Top = ReadInt(RegKey, "MarginTop", (int)m_Margin.Top);
				m_Margin.Bottom = ReadInt(RegKey, "MarginBottom", (int)m_Margin.Bottom);

				m_PrinterName = ReadString(RegKey, "PrinterName", m_PrinterName);
				m_PrintSize = (PrintSize)ReadInt(RegKey, "PrintSize", (int)m_PrintSize);
				m_Landscape = ReadBool(RegKey, "PrintLandscape", m_Landscape);
				m_bPrintBorderless = ReadBool(RegKey, "PrintBorderless", m_bPrintBorderless);
				m_bCropToMatch = ReadBool(RegKey, "PrintCropToMatch", m_bCropToMatch);
				m_bSinglePhoto = ReadBool(RegKey, "PrintSinglePhoto", m_bSinglePhoto);
				m_bIndividualPrints = ReadBool(RegKey, "PrintIndividualPrints", m_bIndividualPrints);
				m_bPackageCrop = ReadBool(RegKey, "PrintPackageCropToFit", m_bPackageCrop);
				m_fPackageOffset = ReadFloat(RegKey, "PrintPackageOffset", m_fPackageOffset);
				m_bSamePaper = ReadBool(RegKey, "CalendarOnSamePaper", m_bSamePaper);
				// The paper is rebuilt only when a width is stored. A missing name becomes "" and
				// a missing height falls back to 1100: a stored width of 827 with no height gives
				// 827 by 1100.
				if (RegKey.Read("PrintPaperWidth") != null)
				{
					m_paperSize = new System.Drawing.Printing.PaperSize(ReadString(RegKey, "PrintPaperName", ""),
						ReadInt(RegKey, "PrintPaperWidth", 850), ReadInt(RegKey, "PrintPaperHeight", 1100));
				}
				// With nothing stored, both parts keep their current values, which is 0 by 0 from
				// SizeF.Empty on a first start.
				m_customSize = new System.Drawing.SizeF(ReadFloat(RegKey, "CustomSizeWidth", m_customSize.Width),
					ReadFloat(RegKey, "CustomSizeHeight", m_customSize.Height));

				mailClient = (Email)ReadInt(RegKey, "MailClient", (int)mailClient);
				bResetFileDate = ReadBool(RegKey, "ResetFileDate", bResetFileDate);
				bShowQuickGuid = ReadBool(RegKey, "ShowQuickGuid", bShowQuickGuid);
				_tipNumber = ReadInt(RegKey, "TipNumber", _tipNumber);
				unit = (Unit)ReadInt(RegKey, "Unit", (int)unit);
				viewSize = (ViewSize)ReadInt(RegKey, "ViewSize", (int)viewSize);
				m_ShowType = (ShowType)ReadInt(RegKey, "PhotoShowType", (int)m_ShowType);

				m_CharacterName = ReadString(RegKey, "SpeechCharacterName", m_CharacterName);
				m_ShowCharacter = ReadBool(RegKey, "SpeechShowCharacter", m_ShowCharacter);
				m_AudioEnable = ReadBool(RegKey, "SpeechAudioEnable", m_AudioEnable);
				m_MicrophoneEnable = ReadBool(RegKey, "SpeechMicrophoneEnable", m_MicrophoneEnable);
				m_AccuracyLimit = ReadInt(RegKey, "SpeechAccuracyLimit", m_AccuracyLimit);

				bAlarmSound = ReadBool(RegKey, "AlarmSound", bAlarmSound);
				bAlarmPhone = ReadBool(RegKey, "AlarmPhone", bAlarmPhone);
				bAlarmEmail = ReadBool(RegKey, "AlarmEmail", bAlarmEmail);
				bAlarmTimer = ReadBool(RegKey, "AlarmTimer", bAlarmTimer);
				m_alarmStartDate = ReadDate(RegKey, "AlarmStartDate", m_alarmStartDate);
				m_alarmEndDate = ReadDate(RegKey, "AlarmEndDate", m_alarmEndDate);
				// Reverses ConvertToString in WriteToRegistry. Unlike the helpers, a string that
				// does not convert throws here and ends the read.
				TimeSpanConverter ts = new TimeSpanConverter();
				string time = RegKey.Read("AlarmStartTime");
				if (time != null)
					m_alarmStartTime = (TimeSpan)ts.ConvertFromString(time);
				time = RegKey.Read("AlarmEndTime");
				if (time != null)
					m_alarmEndTime = (TimeSpan)ts.ConvertFromString(time);
				m_alarmTimerMode = (AlarmTimerMode)ReadInt(RegKey, "AlarmTimerMode", (int)m_alarmTimerMode);
				m_bAutoBackup = ReadBool(RegKey, "AutoBackup", m_bAutoBackup);

				// Path.Combine joins the organizer path and the version with the directory
				// separator, matching the path WriteToRegistry builds.
				RegKey.SubKey = Path.Combine(RegKeyOrganizer, version);
				m_bFristStart = ReadBool(RegKey, "FirstStart", m_bFristStart);
				// The install date is stored under the name "AlarmDate".
				m_installDate = ReadDate(RegKey, "AlarmDate", m_installDate);

				// The lists are read after the version values; each child subkey is chosen before
				// its ReadList call.
				RegKey.SubKey = RegKeyOrganizer + "\\MonitorFolders";
				// ArrayList.ToArray(typeof(string)) builds a string[], so the as cast gives the
				// array rather than null.
				monitorFolders = ReadList(RegKey).ToArray(typeof(string)) as string[];
				RegKey.SubKey = RegKeyOrganizer + "\\Holidays";
				strHolidays = ReadList(RegKey).ToArray(typeof(string)) as string[];
				RegKey.SubKey = RegKeyOrganizer + "\\SavedFiles";
				m_savedFiles = ReadList(RegKey);
				RegKey.SubKey = RegKeyOrganizer + "\\AlarmSoundFiles";
				m_alarmSounds = ReadList(RegKey);
				RegKey.SubKey = RegKeyOrganizer + "\\AlarmPhones";
				m_alarmPhones = ReadList(RegKey);
				RegKey.SubKey = RegKeyOrganizer + "\\AlarmEmails";
				m_alarmEmails = ReadList(RegKey);
			}
			catch (Exception exc)
			{LoggingError("PhotoAlbumOptions:ReadFromRegistry - " + exc.ToString());				}
		}

		/// <summary>
		/// A null read means no value is stored and the current value is kept; a stored empty
		/// string is returned as it is.
		/// </summary>
		private static string ReadString(ModifyRegistry RegKey, string name, string current)
		{
			string value = RegKey.Read(name);
			return value == null ? current : value;
		}

		/// <summary>
		/// bool.TryParse accepts the "True" and "False" text that bool.ToString writes, ignoring
		/// case; null or any other text keeps the current value.
		/// </summary>
		private static bool ReadBool(ModifyRegistry RegKey, string name, bool current)
		{
			bool value;
			return bool.TryParse(RegKey.Read(name), out value) ? value : current;
		}

		/// <summary>
		/// Text that does not parse, such as "abc" or null, returns the current value unchanged.
		/// </summary>
		private static int ReadInt(ModifyRegistry RegKey, string name, int current)
		{
			int value;
			return int.TryParse(RegKey.Read(name), out value) ? value : current;
		}

		/// <summary>
		/// float.TryParse and the float.ToString used when saving both follow the current culture,
		/// so a value saved and read under the same culture comes back the same.
		/// </summary>
		private static float ReadFloat(ModifyRegistry RegKey, string name, float current)
		{
			float value;
			return float.TryParse(RegKey.Read(name), out value) ? value : current;
		}

		/// <summary>
		/// Dates are written with DateTime.ToString in the current culture and parsed back here
		/// with the same culture.
		/// </summary>
		private static DateTime ReadDate(ModifyRegistry RegKey, string name, DateTime current)
		{
			DateTime value;
			return DateTime.TryParse(RegKey.Read(name), out value) ? value : current;
		}

		/// <summary>
		/// The values of a list subkey in index order; gaps left by null entries are skipped.
		/// </summary>
		private static System.Collections.ArrayList ReadList(ModifyRegistry RegKey)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			// Value names are parsed as integers and sorted numerically, so names {"2", "0", "10"}
			// read in the order 0, 2, 10, where a string sort would place "10" before "2". A name
			// that is not an integer makes int.Parse throw, which ends ReadFromRegistry.
			string[] names = RegKey.ValueNames();
			int[] indices = new int[names.Length];
			for (int i = 0; i < names.Length; i++)
				indices[i] = int.Parse(names[i]);
			Array.Sort(indices);
			// Indices are not kept: stored names "0" and "2" give a two-item list, so the next
			// save writes them as "0" and "1".
			foreach (int index in indices)
				list.Add(RegKey.Read(index.ToString()));
			return list;
		}
	#endregion

	#region Write to registry
		public void WriteToRegistry()
		{
			try
			{
				ModifyRegistry RegKey = new ModifyRegistry();
				RegKey.ShowError = true;
			
				RegKey.SubKey = RegKeyOrganizer;
				RegKey.DeleteSubKeyTree();

				RegKey.Write("EnableLogging", bEnableLogging);
				RegKey.Write("EnableTooltip", bEnableTooltip);
				RegKey.Write("AlwaysUsePreview", bAlwaysUsePreview);
				RegKey.Write("HidePhotoStudio", bHidePhotoStudio);
				// Written through the properties, so each of these takes the instance lock
				// briefly.
				RegKey.Write("FileFilters", FileFilters);
				RegKey.Write("MinimumFileSize", MinimumFileSize.ToString());
				RegKey.Write("CameraFilePath", CameraFilePath);
				RegKey.Write("ScannerFilePath", ScannerFilePath);
				RegKey.Write("BecomeDefaultApp", BecomeDefaultApp.ToString());
				RegKey.Write("DateTimeSubfolderCamera", DateTimeSubfolderCamera.ToString());
				RegKey.Write("DateTimeSubfolderScanner", DateTimeSubfolderScanner.ToString());
				RegKey.Write("DeletePhotoFromCamera", DeletePhotoFromCamera.ToString());
				RegKey.Write("AddPhotoFromCameraOnly", AddPhotoOnly.ToString());
				
				// Enums are stored as their integer values, which ReadInt reads back before the
				// cast.
				int sortedBy = (int) SortedBy;
				RegKey.Write("ImageSortedBy", sortedBy.ToString());
				RegKey.Write("ViewAscending", m_bAscending.ToString());
			
				RegKey.Write("EmailFilePath", EmailFilePath);
				RegKey.Write("EmailQuality", EmailQuality.ToString());
				int emailSize = (int) EmailPhotoSize;
				RegKey.Write("EmailPhotoSize", emailSize.ToString());
				RegKey.Write("ScannerQuality", ScannerQuality.ToString());
			
				RegKey.Write("ImportAllPhoto", ImportAllPhoto.ToString());
				// Date text follows the current culture; ReadDate parses it back.
				RegKey.Write("SearchStartDate", SearchStartDate.ToString());
				RegKey.Write("SearchEndDate", SearchEndDate.ToString());
				RegKey.Write("SearchCaseSensitive", SearchCaseSensitive.ToString());
				
				//Margin
				RegKey.Write("MarginLeft", m_Margin.Left.ToString());
				RegKey.Write("MarginRight", m_Margin.Right.ToString());
				RegKey.Write("MarginTop", m_Margin.Top.ToString());
				RegKey.Write("MarginBottom", m_Margin.Bottom.ToString());

				//Printing
				if (m_PrinterName != null)
					RegKey.Write("PrinterName", m_PrinterName);

				// Convert.ToInt16 turns the enum into its numeric value; a member whose value
				// falls outside the Int16 range would throw OverflowException.
				RegKey.Write("PrintSize", Convert.ToInt16(m_PrintSize).ToString());
				RegKey.Write("PrintLandscape", m_Landscape.ToString());	
				RegKey.Write("PrintBorderless", m_bPrintBorderless.ToString());
				RegKey.Write("PrintCropToMatch", m_bCropToMatch.ToString());
				RegKey.Write("PrintSinglePhoto", m_bSinglePhoto.ToString());
				RegKey.Write("PrintIndividualPrints", m_bIndividualPrints.ToString());
				// The paper name is written only when non-empty; width and height are always
				// written.
				if (PaperSize.PaperName!=null && PaperSize.PaperName !="")
					RegKey.Write("PrintPaperName", PaperSize.PaperName);
				RegKey.Write("PrintPackageCropToFit", m_bPackageCrop.ToString());
				RegKey.Write("PrintPackageOffset", m_fPackageOffset.ToString());
				RegKey.Write("CalendarOnSamePaper", CalendarOnSamePaper.ToString());
					// Width and height are written even when the name is skipped; a stored
					// PrintPaperWidth is what makes ReadFromRegistry rebuild the paper.
					RegKey.Write("PrintPaperWidth", PaperSize.Width.ToString());
				RegKey.Write("PrintPaperHeight", PaperSize.Height.ToString());
				// The custom size is stored as two floats because ReadFromRegistry rebuilds the
				// SizeF from its width and height.
				RegKey.Write("CustomSizeWidth", m_customSize.Width.ToString());
				RegKey.Write("CustomSizeHeight", m_customSize.Height.ToString());
				
				int mailClient = (int) MailClient;
				RegKey.Write("MailClient", mailClient.ToString());
				RegKey.Write("ResetFileDate", ResetFileDate.ToString());
			
				RegKey.Write("ScannerFilePath", ScannerFilePath);
				RegKey.Write("ShowQuickGuid", ShowQuickGuid.ToString());
				RegKey.Write("TipNumber", TipNumber.ToString());
				
				int unit = (int) Unit;
				RegKey.Write("Unit", unit.ToString());

				int viewSize = (int) ViewSize;
				RegKey.Write("ViewSize", viewSize.ToString());
		
				int showType = (int)ShowType;
				RegKey.Write("PhotoShowType", showType.ToString());

				//Speech Settings
				RegKey.Write("SpeechCharacterName", CharacterName);
				RegKey.Write("SpeechShowCharacter", ShowCharacter.ToString());
				RegKey.Write("SpeechAudioEnable", AudioEnable.ToString());
				RegKey.Write("SpeechMicrophoneEnable", MicrophoneEnable.ToString());
				RegKey.Write("SpeechAccuracyLimit", AccuracyLimit.ToString());

				//Alarm
				RegKey.Write("AlarmSound", AlarmSound.ToString());
				RegKey.Write("AlarmPhone", AlarmPhone.ToString());
				RegKey.Write("AlarmEmail", AlarmEmail.ToString());
				RegKey.Write("AlarmTimer", AlarmTimer.ToString());
				RegKey.Write("AlarmStartDate", AlarmStartDate.ToString());
				TimeSpanConverter ts = new TimeSpanConverter();
				// ConvertToString produces the text that ConvertFromString accepts on read.
				RegKey.Write("AlarmStartTime", ts.ConvertToString(AlarmStartTime));
				RegKey.Write("AlarmEndDate", AlarmEndDate.ToString());
				int tm = (int) AlarmTimerMode;
				RegKey.Write("AlarmTimerMode", tm.ToString());
				RegKey.Write("AlarmEndTime", ts.ConvertToString(AlarmEndTime));

				RegKey.Write("AutoBackup", AutoBackup.ToString());
			
				// Same version child path as in ReadFromRegistry, so the first-start flag and
				// install date round-trip.
				RegKey.SubKey = Path.Combine(RegKeyOrganizer, version);
				RegKey.DeleteSubKeyTree();
				RegKey.Write("FirstStart", FristStart.ToString());
				// The install date goes under "AlarmDate", the name ReadFromRegistry reads it
				// from.
				RegKey.Write("AlarmDate", m_installDate.ToString());

				// Each list gets its own child subkey, selected before its values are written.
				RegKey.SubKey = RegKeyOrganizer + "\\MonitorFolders";
				RegKey.DeleteSubKeyTree();
				// List entries are stored as values named by their array index. Null entries are
				// skipped, so indices can have gaps: {"a", null, "c"} writes "0" = "a" and "2" =
				// "c".
				for (int i = 0; i < MonitorFolders.Length; i++)
				{
					if (MonitorFolders[i] != null)
						RegKey.Write(i.ToString(), MonitorFolders[i]);
				}

				RegKey.SubKey = RegKeyOrganizer + "\\Holidays";
				RegKey.DeleteSubKeyTree();
				// Holidays is read through the property on each pass, so the lock is taken every
				// iteration.
				for (int i = 0; i < Holidays.Length; i++)
				{
					if (Holidays[i] != null)
					RegKey.Write(i.ToString(), Holidays[i]);
				}

				RegKey.SubKey = RegKeyOrganizer + "\\SavedFiles";
				RegKey.DeleteSubKeyTree();
				for (int i = 0; i < m_savedFiles.Count; i++)
				{
					// Elements are stored as their ToString text, so any element comes back from
					// the registry as a string.
					string file = m_savedFiles[i].ToString();
					if (file != null)
						RegKey.Write(i.ToString(), file);
				}

				RegKey.SubKey = RegKeyOrganizer + "\\AlarmSoundFiles";
				RegKey.DeleteSubKeyTree();
				for (int i = 0; i < m_alarmSounds.Count; i++)
				{
					string file = m_alarmSounds[i].ToString();
					if (file != null)
						RegKey.Write(i.ToString(), file);
				}

				RegKey.SubKey = RegKeyOrganizer + "\\AlarmPhones";
				RegKey.DeleteSubKeyTree();
				for (int i = 0; i < m_alarmPhones.Count; i++)
				{
					string file = m_alarmPhones[i].ToString();
					if (file != null)
						RegKey.Write(i.ToString(), file);
				}

				RegKey.SubKey = RegKeyOrganizer + "\\AlarmEmails";
				RegKey.DeleteSubKeyTree();
				for (int i = 0; i < m_alarmEmails.Count; i++)
				{
					string file = m_alarmEmails[i].ToString();
					if (file != null)
						RegKey.Write(i.ToString(), file);
				}
			}
			catch (Exception exc)
			{LoggingError("PhotoAlbumOptions:WriteToRegistry - " + exc.ToString());				}
		}
		#endregion

		/// <summary>
		/// Both registry methods send their caught exceptions here, prefixed with the method name.
		/// </summary>
		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
		
		#region Fields
		/// <summary>
		/// These initializers are the first-start defaults that ReadFromRegistry keeps for any
		/// value not stored.
		/// </summary>
		private bool bEnableLogging = false;
		private bool bEnableTooltip = true;
		private bool bAlwaysUsePreview = false;
		private bool bHidePhotoStudio = true;
				
		/// <summary>
		/// Both arrays start empty, as a first start reads them back; WriteToRegistry reads them.
		/// </summary>
		private string[] strHolidays = new string[0];
		private string[] monitorFolders = new string[0];
		/// <summary>
		/// Within the 2 to 999 range the MinimumFileSize setter enforces.
		/// </summary>
		private int minimumFileSize = 10;
		private bool bAddPhotoOnly = false;
		/// <summary>
		/// Assigned in the constructor; stays null only until the constructor body runs.
		/// </summary>
		private string fileFilters;
		private bool bResetFileDate = true;
		private bool bShowQuickGuid = false;
		private int _tipNumber = 0;
		
		/// <summary>
		/// These three paths are built in the constructor from the startup path.
		/// </summary>
		private string cameraFilePath;
		private string scannerFilePath;
		private string emailFilePath;
		private ViewSize viewSize = ViewSize.Small;
		private Unit unit = Unit.Inche;

		private Email mailClient = Email.Hotmail;
		private FileType fileType = FileType.JPEG;
		private int emailQuality = 50;
		private PhotoSize emailPhotoSize = PhotoSize.pixels640x480;

		private int scannerQuality = 100;
		private bool bDeletePhotoFromCamera = false;
		private bool bImportAllPhoto = true;
		private bool bBecomeDefaultApp = true;
		private bool bDateTimeSubfolderCamera = true;
		private bool bDateTimeSubfolderScanner = true;
		
		/// <summary>
		/// The search range runs from DateTime.MinValue up to the moment of construction, so by
		/// default it covers every earlier date.
		/// </summary>
		private DateTime _searchStartDate = DateTime.MinValue;
		private DateTime _searchEndDate = DateTime.Now;
		private bool _searchCaseSensitive = false;

		#region Printing
		private string m_PrinterName = null;
		private PrintSize m_PrintSize = PrintSize.BestFit;
		private bool m_Landscape = false;
		private bool m_bPrintBorderless = false;
		private bool m_bCropToMatch = true;
		private bool m_bSinglePhoto = false;
		private bool m_bIndividualPrints = true;
		/// <summary>
		/// Letter until a paper is chosen or read back: WriteToRegistry reads it, and with no
		/// paper stored yet a null one stopped every save there.
		/// </summary>
		private System.Drawing.Printing.PaperSize m_paperSize = new System.Drawing.Printing.PaperSize("letter", 850, 1100);
		/// <summary>
		/// Zero width and height until a custom size is set or read back.
		/// </summary>
		private System.Drawing.SizeF m_customSize = System.Drawing.SizeF.Empty;
		/// <summary>
		/// Fifty on every side; each side is saved and read as a separate integer.
		/// </summary>
		private ApplicationConfiguration.Margin m_Margin = new ApplicationConfiguration.Margin(50,50,50,50);
		private bool m_bPackageCrop = true;
		private float m_fPackageOffset = 0;
		private bool m_bSamePaper = true;
		#endregion

		#region Speech
		/// <summary>
		/// Saved as "SpeechCharacterName" and replaced by a stored value on read.
		/// </summary>
		private string m_CharacterName = "merlin.acs";
		private bool m_ShowCharacter = false;
		private bool m_AudioEnable = false;
		private bool m_MicrophoneEnable = false;
		private int m_AccuracyLimit = 30;
		#endregion

		#region Display Settings
		private ShowType m_ShowType = ShowType.ShowAll;
		#endregion

		#region Email		
		/// <summary>
		/// The four lists start empty and non-null, so WriteToRegistry can count them before any
		/// read.
		/// </summary>
		private System.Collections.ArrayList m_savedFiles = new System.Collections.ArrayList();
		private bool bAlarmSound = true;
		private System.Collections.ArrayList m_alarmSounds = new System.Collections.ArrayList();
		private bool bAlarmPhone = false;
		private System.Collections.ArrayList m_alarmPhones = new System.Collections.ArrayList();
		private bool bAlarmEmail = false;
		private System.Collections.ArrayList m_alarmEmails = new System.Collections.ArrayList();

		private bool bAlarmTimer = true;
		/// <summary>
		/// Both alarm dates start at DateTime.MinValue and the times at zero until set or read
		/// back.
		/// </summary>
		private System.DateTime m_alarmStartDate = System.DateTime.MinValue;
		private System.TimeSpan m_alarmStartTime = TimeSpan.Zero;
		private System.DateTime m_alarmEndDate = System.DateTime.MinValue;
		private System.TimeSpan m_alarmEndTime = TimeSpan.Zero;
		private AlarmTimerMode m_alarmTimerMode = AlarmTimerMode.Once;
		#endregion

		#region Viewing
		private SortedBy m_sortedBy = SortedBy.Filename;
		private bool m_bAscending = true;
		#endregion

		#region Application
		/// <summary>
		/// The constructor replaces this with the time of construction, because field initializers
		/// run before the constructor body.
		/// </summary>
		private DateTime m_installDate = DateTime.MinValue;
		private bool m_bAutoBackup = true;
		private bool m_bFristStart = true;
		#endregion
		#endregion
	}
}

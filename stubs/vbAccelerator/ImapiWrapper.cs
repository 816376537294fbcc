// Stand-in for vbAccelerator's ImapiWrapper (vbAccelerator.Components.ImapiWrapper), the .NET wrapper
// of Windows XP's IMAPI v1 CD burning COM objects, as 003 DataCDCreatorForm calls it. No CD burner can
// be had here, so DiscMaster offers one stand-in recorder whose "disc" is a folder, CD-R beside the
// program (Application.StartupPath): RecordDisc copies what was added through the JolietDiscMaster
// into that folder and reports progress through the same events IMAPI raises.
// The form's DataCDCreator (not part of this library) is to add files with
// JolietDiscMaster.RootStorage / AddData and burn with DiscMaster.RecordDisc.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace vbAccelerator.Components.ImapiWrapper
{
	[Flags]
	public enum MediaFlags { Blank = 0x1, Rw = 0x2, Writable = 0x4 }

	public class ProgressEventArgs : EventArgs
	{
		private int completed, total;
		public ProgressEventArgs(int completed, int total) { this.completed = completed; this.total = total; }
		public int Completed { get { return completed; } }
		public int Total { get { return total; } }
	}

	public class CompletionStatusEventArgs : EventArgs
	{
		private int status;
		public CompletionStatusEventArgs(int status) { this.status = status; }
		public bool Succeeded { get { return status == 0; } }
		public int Status { get { return status; } }
		public int Extended { get { return 0; } }
	}

	public class EstimatedTimeOperationEventArgs : EventArgs
	{
		private int seconds;
		public EstimatedTimeOperationEventArgs(int seconds) { this.seconds = seconds; }
		public int EstimatedSeconds { get { return seconds; } }
	}

	public class QueryCancelEventArgs : EventArgs
	{
		private bool cancel;
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}

	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
	public delegate void CompletionStatusEventHandler(object sender, CompletionStatusEventArgs e);
	public delegate void EstimatedTimeOperationEventHandler(object sender, EstimatedTimeOperationEventArgs e);
	public delegate void QueryCancelEventHandler(object sender, QueryCancelEventArgs e);

	public class MediaDetails
	{
		private bool present;
		private MediaFlags flags;
		internal MediaDetails(bool present, MediaFlags flags) { this.present = present; this.flags = flags; }
		public bool MediaPresent { get { return present; } }
		public MediaFlags MediaFlags { get { return flags; } }
	}

	/// <summary>The stand-in recorder: a rewritable disc kept in a folder.</summary>
	public class DiscRecorder
	{
		private bool exclusive;

		internal string Folder
		{
			get { return Path.Combine(Application.StartupPath, "CD-R"); }
		}

		public string DriveLetter { get { return "R:"; } }
		public string Vendor { get { return "Stand-in"; } }
		public string Product { get { return "Folder CD-RW recorder"; } }
		public string Revision { get { return "1.0"; } }
		public string PnPID { get { return "STANDIN\\CDRW"; } }

		public void OpenExclusive()
		{
			if (exclusive)
				throw new InvalidOperationException("The recorder is already open.");
			exclusive = true;
		}

		public void CloseExclusive()
		{
			exclusive = false;
		}

		/// <summary>A rewritable disc is always present; it is blank while its folder holds nothing.</summary>
		public MediaDetails GetMediaDetails()
		{
			MediaFlags flags = MediaFlags.Rw | MediaFlags.Writable;
			if (!Directory.Exists(Folder) || Directory.GetFileSystemEntries(Folder).Length == 0)
				flags |= MediaFlags.Blank;
			return new MediaDetails(true, flags);
		}
	}

	public class DiscRecorders : IEnumerable
	{
		private ArrayList recorders = new ArrayList();
		private DiscRecorder active;

		internal DiscRecorders()
		{
			recorders.Add(new DiscRecorder());
		}

		public DiscRecorder ActiveDiscRecorder
		{
			get { return active; }
			set { active = value; }
		}

		public IEnumerator GetEnumerator()
		{
			return recorders.GetEnumerator();
		}
	}

	/// <summary>A folder of the image to burn: files by their name on disc, and sub-folders.</summary>
	public class JolietDiscMasterStorage
	{
		internal Hashtable files = new Hashtable();
		internal Hashtable folders = new Hashtable();

		public void AddFile(string sourceFile, string nameOnDisc)
		{
			if (!File.Exists(sourceFile))
				throw new FileNotFoundException("File to add not found.", sourceFile);
			files[nameOnDisc] = sourceFile;
		}

		public JolietDiscMasterStorage CreateSubFolder(string name)
		{
			JolietDiscMasterStorage folder = (JolietDiscMasterStorage)folders[name];
			if (folder == null)
				folders[name] = folder = new JolietDiscMasterStorage();
			return folder;
		}

		internal int CountFiles()
		{
			int count = files.Count;
			foreach (JolietDiscMasterStorage folder in folders.Values)
				count += folder.CountFiles();
			return count;
		}
	}

	/// <summary>The Joliet (data CD) format: its capacity and the data staged for the next burn.</summary>
	public class JolietDiscMaster : IDisposable
	{
		private JolietDiscMasterStorage root = new JolietDiscMasterStorage();
		internal JolietDiscMasterStorage staged;
		internal bool overwrite;

		public int DataBlockSize { get { return 2048; } }
		public int TotalDataBlocks { get { return 359847; } }

		public JolietDiscMasterStorage RootStorage { get { return root; } }

		/// <summary>Stages the storage for the next RecordDisc; overwrite erases the disc first.</summary>
		public void AddData(JolietDiscMasterStorage storage, bool overwrite)
		{
			staged = storage;
			this.overwrite = overwrite;
		}

		public void Dispose() { }
	}

	public class DiscMaster : IDisposable
	{
		public event ProgressEventHandler AddProgress;
		public event ProgressEventHandler BlockProgress;
		public event ProgressEventHandler TrackProgress;
		public event CompletionStatusEventHandler BurnComplete;
		public event CompletionStatusEventHandler EraseComplete;
		public event EstimatedTimeOperationEventHandler ClosingDisc;
		public event EstimatedTimeOperationEventHandler PreparingBurn;
		public event EventHandler PnPActivity;
		public event QueryCancelEventHandler QueryCancel;

		private DiscRecorders recorders = new DiscRecorders();
		private JolietDiscMaster joliet;

		public DiscRecorders DiscRecorders { get { return recorders; } }

		public JolietDiscMaster JolietDiscMaster()
		{
			if (joliet == null)
				joliet = new JolietDiscMaster();
			return joliet;
		}

		/// <summary>
		/// Writes the staged data to the active recorder's disc folder (nothing is written when
		/// simulating). Raises the progress events, and BurnComplete with a non-zero status when a
		/// QueryCancel handler cancels.
		/// </summary>
		public void RecordDisc(bool simulate, bool ejectAfterBurn)
		{
			DiscRecorder recorder = recorders.ActiveDiscRecorder;
			if (recorder == null)
				throw new InvalidOperationException("No active disc recorder.");
			if (joliet == null || joliet.staged == null)
				throw new InvalidOperationException("No data has been added to burn.");
			int total = joliet.staged.CountFiles();
			if (PreparingBurn != null)
				PreparingBurn(this, new EstimatedTimeOperationEventArgs(1 + total / 10));
			if (!simulate && joliet.overwrite && Directory.Exists(recorder.Folder))
			{
				Directory.Delete(recorder.Folder, true);
				if (EraseComplete != null)
					EraseComplete(this, new CompletionStatusEventArgs(0));
			}
			if (TrackProgress != null)
				TrackProgress(this, new ProgressEventArgs(0, 1));
			int done = 0;
			bool completed = Write(joliet.staged, recorder.Folder, simulate, ref done, total);
			if (completed)
			{
				if (TrackProgress != null)
					TrackProgress(this, new ProgressEventArgs(1, 1));
				if (ClosingDisc != null)
					ClosingDisc(this, new EstimatedTimeOperationEventArgs(1));
				joliet.staged = null;
			}
			if (BurnComplete != null)
				BurnComplete(this, new CompletionStatusEventArgs(completed ? 0 : 1));
		}

		private bool Write(JolietDiscMasterStorage storage, string folder, bool simulate, ref int done, int total)
		{
			if (!simulate)
				Directory.CreateDirectory(folder);
			foreach (DictionaryEntry file in storage.files)
			{
				QueryCancelEventArgs query = new QueryCancelEventArgs();
				if (QueryCancel != null)
					QueryCancel(this, query);
				if (query.Cancel)
					return false;
				if (!simulate)
					File.Copy((string)file.Value, Path.Combine(folder, (string)file.Key), true);
				done++;
				if (AddProgress != null)
					AddProgress(this, new ProgressEventArgs(done, total));
				if (BlockProgress != null)
					BlockProgress(this, new ProgressEventArgs(done, total));
			}
			foreach (DictionaryEntry sub in storage.folders)
				if (!Write((JolietDiscMasterStorage)sub.Value, Path.Combine(folder, (string)sub.Key), simulate, ref done, total))
					return false;
			return true;
		}

		public void Dispose() { }
	}
}

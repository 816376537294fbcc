using System;
using System.IO;
using vbAccelerator.Components.ImapiWrapper;

namespace BrileTor.DataCDWriter
{
	public delegate void CreateCDDelegate(bool simulate, bool ejectWhenComplete, bool overwrite);

	/// <summary>
	/// Collects files and folders into the Joliet image of a data CD and burns it on the active
	/// recorder of the disc master.
	/// </summary>
	public class DataCDCreator
	{
		private DiscMaster discMaster;
		private JolietDiscMaster jolietDiscMaster;

		public DataCDCreator(DiscMaster discMaster, JolietDiscMaster jolietDiscMaster)
		{
			this.discMaster = discMaster;
			this.jolietDiscMaster = jolietDiscMaster;
		}

		/// <summary>
		/// Adds a file to the disc root, or a folder under its own name; recurse adds its
		/// sub-folders too.
		/// </summary>
		public void AddDirectory(string path, bool recurse)
		{
			if (File.Exists(path))
				jolietDiscMaster.RootStorage.AddFile(path, Path.GetFileName(path));
			else
				AddFolder(jolietDiscMaster.RootStorage, new DirectoryInfo(path), recurse);
		}

		private void AddFolder(JolietDiscMasterStorage parent, DirectoryInfo dir, bool recurse)
		{
			JolietDiscMasterStorage folder = parent.CreateSubFolder(dir.Name);
			foreach (FileInfo file in dir.GetFiles())
				folder.AddFile(file.FullName, file.Name);
			if (recurse)
				foreach (DirectoryInfo sub in dir.GetDirectories())
					AddFolder(folder, sub, true);
		}

		/// <summary>Burns what was added; the disc master raises the progress and completion events.</summary>
		public void CreateCD(bool simulate, bool ejectWhenComplete, bool overwrite)
		{
			jolietDiscMaster.AddData(jolietDiscMaster.RootStorage, overwrite);
			discMaster.RecordDisc(simulate, ejectWhenComplete);
		}
	}
}

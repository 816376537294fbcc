using System;
using BrileTor.ApplicationFramework.Documents;
namespace BrileTor.PhotoDialog{
	/// <summary>
	/// EventArgument that is used for an AddPhoto event
	/// </summary>
	public class AddPhotoEventArgs:EventArgs{
		private readonly PhotoEntry[] _entries;
		public PhotoEntry[] Entries{
			get{
				return this._entries;
			}
		}
		/// <summary>
		/// Stores the caller's array as given, so later changes to it show through Entries.
		/// </summary>
		public AddPhotoEventArgs(PhotoEntry[] entry){
			this._entries=entry;
		}
	}
}

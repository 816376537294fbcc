/*
 * Keeps a photo album as a document: a list of image entries, separate collections for the
 * selected entries and their indices, a preview size and a details flag. Property setters change
 * values under a lock between BeginUpdate and EndUpdate and mark the document as needing a save.
 * Changes to the list go through OnImagesChanged, which marks the document dirty, raises the
 * document-changed event and then ImagesChanged. Load has to read back exactly what Save wrote, in
 * the same order.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;

namespace BrileTor.PhotoBrowser
{
	[ CLSCompliantAttribute( true ) ]
	public class ImageChangedArgs : EventArgs 
	{
		/// <summary>
		/// Index, selection flag and entry for one image change, fixed at construction.
		/// </summary>
		private readonly int _index;
		private readonly bool _bSelected;
		private readonly ImageEntry _entry;
		public int Index { get { return _index; } }
		public bool Selected{ get { return _bSelected; } }
		public ImageEntry Entry { get { return _entry; } }

		public ImageChangedArgs( int index, bool selected, ImageEntry entry )
		{
			_index = index;
			_bSelected = selected;
			_entry = entry;
		}
	}



	[	MimeType( "Photo Album", MimeType = "text/x-photoalbum", Extension = ".album" ),
		DocumentStorageType( DocumentStorageType.File )
	]
	public class PhotoAlbumDocument : Document, IDisposable, IDocumentStorage
	{
		private ImageEntryCollection m_collection;
		private ImageEntryCollection m_selectedItems;
		private IndexEntryCollection m_selectedIndices;

		/// <summary>
		/// Default used until PreviewSize is set or Load reads a stored value.
		/// </summary>
		private int m_previewSize = 150;

		public PhotoAlbumDocument()
		{	
			m_collection = new ImageEntryCollection( this );
			m_selectedItems = new ImageEntryCollection( this );
			m_selectedIndices = new IndexEntryCollection( this );
		}

		public void Dispose()
		{
			// Each entry is disposed before the collections are emptied, so no entry is dropped
			// without being disposed.
			foreach( ImageEntry entry in Images )
			{
				entry.Dispose();
			}
			Images.Clear();
			SelectedIndices.Clear();
			SelectedItems.Clear();
		}

		public ImageEntryCollection Images
		{
			get { lock(this) return m_collection; }
		}

		public ImageEntryCollection SelectedItems
		{
			get { lock(this) return m_selectedItems; }
		}

		public IndexEntryCollection SelectedIndices
		{
			get { lock(this) return m_selectedIndices; }
		}

		public void Sort( SortedBy comp, bool bAsending )
		{
			// Every entry gets the same key and direction before Array.Sort runs, because the sort
			// relies on the elements' own comparison; the sorted array then replaces the list's
			// contents.
			ImageEntry[] array = new ImageEntry[ Images.Count ];
			for( int i = 0; i < array.Length; ++i )
			{
				ImageEntry entry = Images[ i ];
				entry.SortedBy = comp;
				entry.SortAscending = bAsending;
				array[ i ] = entry;
			}

			Array.Sort( array );
			Images.Clear();
			Images.AddRange( array );
		}

		private bool bShowDetails = true;
		public bool ShowDetails
		{
			get
			{
				lock( this )
				{
					return bShowDetails;
				}
			}

			set
			{
				lock( this )
				{
					// Assigning the current value does nothing, so it neither starts an update nor
					// marks the document for saving.
					if( bShowDetails != value )
					{
						BeginUpdate();
						try
						{
							bShowDetails = value;
							this.InternalState |= DocumentState.RequiresSave;
						}
						finally
						{
							EndUpdate( false );
						}
					}
				}
			}
		}

		[ XmlAttribute ]
		public int PreviewSize
		{
			get { lock( this ) return m_previewSize; }
			set
			{
				lock( this )
				{
					if( m_previewSize != value )
					{
						BeginUpdate();
						try
						{
							m_previewSize = value;
							if( this.Images != null )
							{
								foreach( ImageEntry item in Images )
								{
									// Every entry's preview is flagged as out of date because the
									// previews were made at the old size.
									item.PreviewDirty = true;
								}
								this.InternalState |= DocumentState.RequiresSave;
							}
						}
						finally
						{
							EndUpdate( false );
						}
					}	
				}
			}
		}

		public event EventHandler ImagesChanged;

		protected void OnImagesChanged( EventArgs e )
		{
			// Exceptions from the state change or from any handler are swallowed, so a failing
			// subscriber never reaches the caller.
			try
			{
				this.InternalState |= DocumentState.RequiresSave;
				this.RaiseDocumentChanged( new DocumentChangedEventArgs( null ) );
				if( ImagesChanged != null )
					ImagesChanged( this, e );
			}
			catch( Exception )
			{
			}
		}

		internal void ImagesUpdated()
		{
			try
			{
				OnImagesChanged( EventArgs.Empty );
			}
			catch( Exception )
			{
			}
		}

		public int GetImageIndex( ImageEntry entry )
		{
			try
			{
				// Gives -1 when the entry is not in the list, and also when the lookup throws.
				return m_collection.IndexOf( entry );
			}
			catch( Exception )
			{
				return (-1);
			}
		}

		/// <summary>
		/// Writes the preview size and each photo's PhotoEntry (file details, rating, thumbnail).
		/// The photo files themselves stay where they are.
		/// </summary>
		public void Save( Stream destination )
		{
			ArrayList tags = new ArrayList();
			foreach( ImageEntry entry in Images )
			{
				tags.Add( entry.Tag );
			}
			BinaryFormatter formatter = new BinaryFormatter();
			// The preview size goes first and the tag list second; Load reads them back in this
			// order.
			formatter.Serialize( destination, m_previewSize );
			formatter.Serialize( destination, tags );
		}

		/// <summary>
		/// Replaces the photos with those Save wrote; the selection is cleared.
		/// </summary>
		public void Load( Stream source )
		{
			BinaryFormatter formatter = new BinaryFormatter();
			// The field is set directly, bypassing the PreviewSize setter, so loading neither
			// marks the document for saving nor flags previews.
			m_previewSize = (int)formatter.Deserialize( source );
			ArrayList tags = (ArrayList)formatter.Deserialize( source );
			m_selectedIndices.Clear();
			m_selectedItems.Clear();
			Images.Clear();
			// Each stored tag is cast to PhotoEntry, so a tag of any other type makes Load throw.
			foreach( PhotoEntry tag in tags )
			{
				Images.Add( new ImageEntry( tag ) );
			}
		}

		public void RemoveSelected()
		{
			// A removal that throws is skipped so the rest still go; the selection is then cleared
			// and one change event is raised.
			foreach( ImageEntry entry in m_selectedItems )
			{
				try
				{
					Images.Remove( entry );
				}
				catch( Exception )
				{
				} 
			}
			m_selectedIndices.Clear();
			m_selectedItems.Clear();
			OnImagesChanged( EventArgs.Empty );
		}
	}
}

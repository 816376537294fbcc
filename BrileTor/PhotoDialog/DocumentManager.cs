using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoBrowser;
using BrileTor.SystemFramework;

using JSG.PhotoPropertiesLibrary;


namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// Builds image entries from photo files and reconnects missing files on a worker thread.
	/// </summary>
	public class DocumentManager : IDisposable
	{
		#region Fields

		private ProgressForm _owner;
		private PhotoProperties _photoProps;
		private IAsyncResult _photoPropsInit;
		private ResultOptions _resultOptions;

		#endregion

		#region Constructors
		//============================================================
		// Constructors
		//============================================================
		public DocumentManager(ProgressForm owner)
		{
			_owner = owner;
			
			// Initialize PhotoProperties library
			InitializePhotoProperties();

			_resultOptions = new ResultOptions();
			// AppSettings yields null for a key that is not configured.
			_resultOptions.XMLNamespace = ConfigurationSettings.AppSettings["OutputXmlNamespace"];
			_resultOptions.XSLTransform = ConfigurationSettings.AppSettings["OutputXSLTransform"];
		}
		#endregion

		public void Dispose() {
			// Only the owner reference is dropped here. Work already queued keeps its own
			// reference to the form.
			_owner = null;
		}

		#region Methods
		//============================================================
		// Methods
		//============================================================
		public void AutoConnectMissingFiles()
		{
			// This returns at once. The worker hands back its results by writing them into the
			// owner form's properties when it finishes.
			try
			{
				// Thread
				ThreadPool.QueueUserWorkItem(new WaitCallback(AutoConnectWorker), _owner);
			}
			catch(Exception e)
			{
				LoggingError("DocumentManager:AutoConnectMissingFiles - " + e.ToString());
			}
		}

		private void AutoConnectWorker(Object status)
		{
			// The queued state is the owner form. It is used both as the progress callback and as
			// the carrier of inputs and results.
			IProgressCallback callback = (status as IProgressCallback);
			ProgressForm info = (ProgressForm)status;

			int imageCount = 0;
			float imageSize = 0;

			// Create a new document for images
			PhotoAlbumDocument photoDoc = new PhotoAlbumDocument();

            // Create a new arraylist for missing images
            ArrayList missingArray = new ArrayList();

			try
			{
				// Get array list of all images which failed the photo file test last time
				
				ArrayList missingFileArray = info.ObjectList;

				// Get document that contains the original query results
				PhotoAlbumDocument doc = (PhotoAlbumDocument)info.Document;

				// The range is missing entries times document images. For example, 3 missing and
				// 10 images give 0..30.
				callback.Begin(0, missingFileArray.Count * doc.Images.Count);
				imageCount = doc.Images.Count;

				// Go through all missing files
				for(int missingIndex = 0; missingIndex < missingFileArray.Count; missingIndex++) 
				{
					// Get PhotoEntry (that failed the photo file test last time)
					PhotoEntry photoEntry = (PhotoEntry)missingFileArray[missingIndex];

					try
					{
                        // Go through each image in the document (original
                        // query results) to compare the entries to see
                        // if there is a match. Since the properties of the
                        // missing files has already been parsed, the original
                        // query document (entries) will also contain all the meta info
                        // necessary to see if there is a match 
						for(int index = 0; index < doc.Images.Count; index++)
						{
							callback.SetText(string.Format("Matching photo file: {0} of {1}", (missingIndex+1) * (index+1), missingFileArray.Count));
							callback.StepTo((missingIndex+1) * (index+1));
							if(callback.IsAborting)
								return;

							// A match needs width, height, file size and name all to be equal.
							// Null slots in the document are skipped.
							if(doc.Images[index] != null)
							{
                                // Since the database doesn't have height or width, we are comparing it using meta data
								if(doc.Images[index].Width == photoEntry.PhotoSize.Width)
								{
									if(doc.Images[index].Height == photoEntry.PhotoSize.Height)
									{
                                        if (doc.Images[index].FileSize == photoEntry.FileSize)
                                        {
											if ( doc.Images[index].Name == photoEntry.Name )
											{
												// Found a match!
												photoDoc.Images.Add(doc.Images[index].Clone() as ImageEntry);

                                                // The meta data for missing files were already parsed, so add these entries to the arraylist
                                                missingArray.Add(photoEntry);

												// Only the first matching image is taken for each
												// missing entry. So photoDoc.Images and missingArray
												// grow together, and the same index in each holds a
												// matched pair.
												break;
											}
                                        }
									}
								}
							}
						}
					}
					catch(Exception)
					{
						// do nothing here
					}

					// Once a missing entry has been fully compared, the bar jumps to its block
					// end. With 10 images, finishing the second entry steps to 20 of 30.
					callback.SetText(string.Format("Matching photo file: {0} of {1}", (missingIndex+1) * imageCount, missingFileArray.Count));
					callback.StepTo((missingIndex+1) * imageCount);
					if(callback.IsAborting)
						return;
				}
			}
			catch(ThreadAbortException)
			{
			}
			catch(ThreadInterruptedException)
			{
			}
			finally
			{
				// This finally block also runs after an abort or an early return, so the owner
				// always gets results, possibly partial ones. Count is the size of the searched
				// document, not the number of matches, and FileSize stays 0.
				info.Count = imageCount;
				info.FileSize = imageSize;

                // Return all the missing entries which have since been matched with a file entry
                info.ObjectList = missingArray;

				// Return all the found entries
                info.Document = photoDoc;

				if(callback != null)
					callback.End();
			}
		}

		public void GenerateThumnails()
		{
			try
			{
				// Thread
				ThreadPool.QueueUserWorkItem(new WaitCallback(GenerateThumnailWorker), _owner);
			}
			catch(Exception e)
			{
				LoggingError("DocumentManager:GenerateThumnails - " + e.ToString());
			}
		}

		private void GenerateThumnailWorker(Object status)
		{
			IProgressCallback callback = (status as IProgressCallback);
			ProgressForm info = (ProgressForm)status;

			int imageCount = 0;
			float imageSize = 0;

			try
			{
				ArrayList fileNames      = info.ObjectList;
				PhotoAlbumDocument photoDoc = (PhotoAlbumDocument)info.Document;

				callback.Begin(0, fileNames.Count);

				// Read all selected file names and write to image
				for(int i = 0; i < fileNames.Count; i++)
				{
					try
					{					
						callback.SetText(string.Format("Generating thumbnail: {0} of {1}", i + 1, fileNames.Count));
						// The bar steps to i before the file is processed, so it trails the text
						// by one.
						callback.StepTo(i);
						if(callback.IsAborting)
							return;

						// File name is the item retrieved from object list
						string fileName = fileNames[i].ToString();

						// For each photo file, get image from folder and generate thumnail
						ImageEntry photoEntry = GetPhotoTakenDate(fileName);
						if(photoEntry != null)
						{
							photoDoc.Images.Add(photoEntry);
							imageCount++;
							imageSize += photoEntry.Tag.FileSize;
						}
					}
					catch(Exception)
					{
						// do nothing here
					}

					if(callback.IsAborting)
						return;
				}
			}
			catch(ThreadAbortException)
			{
			}
			catch(ThreadInterruptedException)
			{
			}
			finally
			{
				info.Count = imageCount;
				info.FileSize = imageSize;
				if(callback != null)
					callback.End();
			}
		}

		/// <summary>
		/// Besides building the entry, this rewrites the file's creation time on disk. It returns
		/// null on any failure, and the caller then skips the file without counting it.
		/// </summary>
		private ImageEntry GetPhotoTakenDate(string fileName)
		{
			try
			{
				// Create new entry
				ImageEntry imageEntry = new ImageEntry(fileName);

				// Camera properties are parsed only for photos. Other media still get their
				// creation time set.
				if(imageEntry.Tag.MediaType == MediaType.Photo)
				{
					GenerateProperty(imageEntry);
				}

				DateTime takenDate = DateTime.Now;

				// Use the camera's taken date when available, otherwise the creation date
				if(imageEntry.FromCamera)
				{
					takenDate = imageEntry.PictureTakenDate;
				}
				else
				{
					takenDate = imageEntry.DateCreated;
				}

				FileInfo fi = new FileInfo(fileName);
				// The file is written only when the time actually differs.
				if(fi.CreationTime != takenDate)
					fi.CreationTime = takenDate;

				return imageEntry;
			}
			catch(Exception e)
			{
				LoggingError("DocumentManager:GetPhotoTakenDate - " + e.ToString());
				return null;
			}
		}

		#endregion

		#region PhotoProperties 
		//============================================================
		// PhotoProperties commands
		//============================================================
		private delegate bool InitializePhotoPropertiesDelegate(string xmlFileName);

		private void InitializePhotoProperties()
		{
			// Get initialization xml file name
			string initXmlFileName = ConfigurationSettings.AppSettings["InitializationXmlFile"];
			initXmlFileName = Application.StartupPath + "\\Data\\" + initXmlFileName;

			// Initialize
			_photoProps = new PhotoProperties();
			InitializePhotoPropertiesDelegate initializer = new InitializePhotoPropertiesDelegate(_photoProps.Initialize);
			AsyncCallback initializerCompleted = new AsyncCallback(InitializePhotoPropertiesCompleted);

			// The delegate itself is passed as the state so the completion callback can call
			// EndInvoke on it. The constructor returns before Initialize finishes.
			_photoPropsInit = initializer.BeginInvoke(initXmlFileName, initializerCompleted, initializer);
		}

		public void InitializePhotoPropertiesCompleted(IAsyncResult call)
		{
			InitializePhotoPropertiesDelegate initializerDelegate = (InitializePhotoPropertiesDelegate) call.AsyncState;
			// EndInvoke rethrows here, on a pool thread, any exception thrown by Initialize.
			bool result = initializerDelegate.EndInvoke(call);

			if (result == true)
			{
				return;
			}

			string msg = _photoProps.GetInitializeErrorMessage();
			if (msg==string.Empty) msg = "An unknown error occurred.";

			MessageBox.Show(msg, "BrileTor", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;		
		}

		private void ContinueLoadingEvent()
		{
		}

		private void SetProperty(ImageEntry entry)
		{
			// read name-value results into memory stream 
			//--------------------------------------------
			_resultOptions.IncludeXSLT = false;
			MemoryStream ms = new MemoryStream();
			_photoProps.WriteXml(ms, _resultOptions);
		
			// A closed MemoryStream still exposes its buffer, so a readable stream is rebuilt over
			// it if WriteXml closed it.
			if (!ms.CanRead)
			{
				byte[] arr = ms.ToArray();
				ms = new MemoryStream(arr);
			}

			// load name-value results xml
			//----------------------------
			XmlDocument resultDoc = new XmlDocument();
			resultDoc.PreserveWhitespace = true;

			XmlTextReader resultReader = new XmlTextReader(ms);
			// With no resolver, no external DTDs or entities are fetched while loading.
			resultReader.XmlResolver = null;
			resultDoc.Load(resultReader);

			// retrieve resultsDatum nodes
			//----------------------------
			XmlNodeList resultsDatumNodes = resultDoc.GetElementsByTagName("tagDatum");
			
			for (int i=0; i < resultsDatumNodes.Count; i++ )
			{
				PhotoProperty property = new PhotoProperty();
				
				XmlNode resultsDatumNode = resultsDatumNodes[i];
				XmlAttributeCollection attributeCollection = resultsDatumNode.Attributes;
				string id = attributeCollection["id"].Value;

				// A datum with an empty id adds no property.
				if ( ( id == null) || (id.Length==0) )
					continue;	

				string category = attributeCollection["category"].Value;

				string nameDatum = null;
				string valueDatum = null;
				string descriptionDatum = null;
				string prettyPrintValueDatum = null;
					
				for (int j=0; j < resultsDatumNode.ChildNodes.Count; j++)
				{
					// Only direct children are read. If a child name repeats, the last one wins,
					// and InnerXml keeps any markup or escapes as they are.
					switch(resultsDatumNode.ChildNodes[j].Name)
					{
						case "name":
							nameDatum = resultsDatumNode.ChildNodes[j].InnerXml;
							break;
						case "description":
							descriptionDatum = resultsDatumNode.ChildNodes[j].InnerXml;
							break;
						case "value":
							valueDatum = resultsDatumNode.ChildNodes[j].InnerXml;
							break;
						case "prettyPrintValue":
							prettyPrintValueDatum = resultsDatumNode.ChildNodes[j].InnerXml;
							break;
					}
				}
				// A missing or empty category is shown as "-".
				if(category != null && category != string.Empty)
					property.Category = category;
				else
					property.Category = "-";

				property.Description = descriptionDatum;

				if(nameDatum != null)
					property.Name = nameDatum;

				// The formatted value is preferred, then the raw value, and "-" when neither is
				// present.
				if(prettyPrintValueDatum != null)
					property.Value = prettyPrintValueDatum;
				else if(valueDatum != null)
					property.Value = valueDatum;
				else
					property.Value = "-";

				entry.Tag.AddProperty(property);
			}
		}

		/// <summary>
		/// This function calls Analyze which analyzes the specified image, placing results in an internal PhotoProperties object.
		/// </summary>
		private bool AnalyzeImageFile(string fileName)
		{
			bool Success = false;

			try 
			{
				// Only InvalidOperationException is shown here. Anything else propagates to
				// GenerateProperty, which shows it as well.
				_photoPropsInit.AsyncWaitHandle.WaitOne();
				_photoProps.Analyze(fileName);
				Success = true;
			}
			catch(InvalidOperationException e)
			{
				// When called from the thumbnail worker, this dialog blocks that worker until it
				// is dismissed.
				MessageBox.Show(e.Message, "Analyze Image Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return Success;
		}

		/// <summary>
		/// Analyzes the entry's file and, on success, adds the resulting properties to the entry's tag.
		/// </summary>
		private void GenerateProperty(ImageEntry entry)
		{
			try
			{				
				bool success = AnalyzeImageFile(entry.FileName);

				if (success)
				{
					SetProperty(entry);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Analyze Image Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}			
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		#endregion	

		private void LoggingError(string msg)
		{
			Utils.LogginError(msg);
		}
	}
}

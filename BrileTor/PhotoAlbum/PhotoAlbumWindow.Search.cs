namespace BrileTor.PhotoAlbum
{
	using System;
	using System.Collections;
	using System.Threading;
	using System.Windows.Forms;
	using BrileTor.ApplicationFramework;
	using BrileTor.ApplicationFramework.Documents;
	using BrileTor.ExtendedInterface;
	using BrileTor.PhotoBrowser;
	using BrileTor.PhotoCalendar;
	using BrileTor.PhotoDialog;
	using BrileTor.PhotoMedia;
	using BrileTor.PhotoPackage;
	using BrileTor.PhotoVideo;
	using BrileTor.SystemFramework;
	using BrileTor.SystemFramework.Logging;


	/// <summary>
	/// The top level window for the photo album.
	/// </summary>
	public partial class PhotoAlbumWindow : ProgressForm, IMessageFilter
	{
		/// <summary>
		/// Event handler for search cancel button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Search_Cancelled(object sender, System.EventArgs e)
		{
			try
			{
				// Cancel and failure leave the window in the same state. Only the status text
				// differs.
				ResetCtls();
				statusBarPanelRight.Text = "Search Canceled.";
				buttonCancel.Visible = false;
				GenerateTreeViewAutoNodes();
				bSearching = false;
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:Search_Cancelled - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:Search_Cancelled - Error");
			}
		}


		/// <summary>
		/// Event handler for search failure.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Search_Failed(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			try
			{
				ResetCtls();
				statusBarPanelRight.Text = "Search Failed.";
				buttonCancel.Visible = false;
				GenerateTreeViewAutoNodes();
				bSearching = false;
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:Search_Failed - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:Search_Failed - Error");
			}
		}


		/// <summary>
		/// Reset all the controls on the form.
		/// </summary>
		private void ResetCtls()
		{
			try
			{
				m_DirBrowser = null;
				this.Cursor = Cursors.Default;
				bSearchComputer = false;
				EnableSearching(false);
			}//try
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ResetCtls - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ResetCtls - Error");
			}
		}


		/// <summary>
		/// Event handler for search results.
		/// </summary>
		/// <param name="name"></param>
		private void Search_Result(string name)
		{
			// fileFound and fileNames grow together, one per reported match, including repeated
			// names.
			fileFound++;
			fileNames.Add(name);
		}


		/// <summary>
		/// Event handler for search all the directories.
		/// </summary>
		/// <param name="name"></param>
		private void Search_Dir(string name)
		{
			statusBarPanelRight.Text = name;
		}


		/// <summary>
		/// Populate the search folders box.
		/// </summary>
		private void PopulateSearchFolders()
		{
			try
			{
				checkedListBoxFolders.Items.Clear();
				ImageCheckedListBoxItem newItem = null;

				TreeNode parentNode = GetMyPhotoListNode();
				for (int i = 0; i < parentNode.Nodes.Count; i++)
				{
					newItem = new ImageCheckedListBoxItem(parentNode.Nodes[i].Text, parentNode.Nodes[i].ImageIndex);
					checkedListBoxFolders.Items.Add(newItem);
				}

				parentNode = GetAutoPhotoListNode();
				for (int i = 0; i < parentNode.Nodes.Count; i++)
				{
					newItem = new ImageCheckedListBoxItem(parentNode.Nodes[i].Text, parentNode.Nodes[i].ImageIndex);
					checkedListBoxFolders.Items.Add(newItem);
				}

				// Every folder starts checked, so a search covers all albums until the user
				// unchecks some.
				for (int i = 0; i <  checkedListBoxFolders.Items.Count; i++)
				{
					checkedListBoxFolders.SetItemChecked(i, true);
				}

			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:PopulateSearchFolders - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:PopulateSearchFolders - Error");
			}
		}


		/// <summary>
		/// Initialize the controls.
		/// </summary>
		private void InitializeSearchControls()
		{
			try
			{
				//initialize controls
				radioButtonFileName.Checked = true;
				textBoxSearchText.Text = null;
				textBoxFromYear.Text = options.SearchStartDate.Year.ToString();
				textBoxToYear.Text = options.SearchEndDate.Year.ToString();
				checkBoxCaseSensitive.Checked = options.SearchCaseSensitive;
				xpButtonSearch.Enabled = false;
		
				//populate months
				string[] strMonths = {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};
				comboBoxFromMonth.Items.Clear();
				comboBoxToMonth.Items.Clear();
				comboBoxFromMonth.Items.AddRange(strMonths);
				comboBoxToMonth.Items.AddRange(strMonths);
				// Months 1 to 12 map to indexes 0 to 11 in strMonths.
				comboBoxFromMonth.SelectedIndex = options.SearchStartDate.Month - 1;
				comboBoxToMonth.SelectedIndex = options.SearchEndDate.Month - 1;

				//set the days of a month
				comboBoxFromDay.Items.Clear();
				comboBoxToDay.Items.Clear();
				SetDayComboBoxes(options.SearchStartDate.Month, options.SearchEndDate.Month);
		
				//set day
				comboBoxFromDay.SelectedIndex = options.SearchStartDate.Day - 1;
				comboBoxToDay.SelectedIndex = options.SearchEndDate.Day - 1;

				//clear search folders
				checkedListBoxFolders.Items.Clear();

			}//try
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:InitializeSearchControls - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:InitializeSearchControls - Error");
			}
		}


		/// <summary>
		/// Set the day comboboxes.
		/// </summary>
		/// <param name="startMonth"></param>
		/// <param name="endMonth"></param>
		private void SetDayComboBoxes(int startMonth, int endMonth)
		{
			try
			{
				int days = 0;

				//adjust fromDay
				if ((startMonth != options.SearchStartDate.Month) || (comboBoxFromDay.Items.Count < 28))
				{
					//clear fromDay
					comboBoxFromDay.Items.Clear();

					switch (startMonth)
			{
				case 1:
				case 3:
				case 5:
				case 7:
				case 8:
				case 10:
				case 12:
					days = 31;
					break;
				case 4:
				case 6:
				case 9:
				case 11:
					days = 30;
					break;
				case 2:
					// February always gets 28 days, so a leap day cannot be chosen.
					days = 28;
					break;
			}

			for (int i = 1; i <= days; i++)
				comboBoxFromDay.Items.Add(i.ToString());
				}
				
				//adjust toDay
				if ((endMonth != options.SearchEndDate.Month) || (comboBoxToDay.Items.Count < 28))
				{
					//clear toDay
					comboBoxToDay.Items.Clear();

					switch (endMonth)
					{
						case 1:
						case 3:
						case 5:
						case 7:
						case 8:
						case 10:
						case 12:
							days = 31;
							break;
						case 4:
						case 6:
						case 9:
						case 11:
							days = 30;
							break;
						case 2:
							days = 28;
							break;
					}

					for (int i = 1; i <= days; i++)
						comboBoxToDay.Items.Add(i.ToString());
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SetDayComboBoxes - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SetDayComboBoxes - Error");
			}
		}


		/// <summary>
		/// Search string in the text string.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="searchText"></param>
		private void SearchTreeView(TreeNode node, string searchText, DateTime start, DateTime end, bool bCaseSensitive)
		{
			// One try covers the whole loop. A bad child, such as a Tag that is not a PhotoEntry,
			// stops the remaining siblings at this level, while the caller's loop continues. A
			// null node, from a folder name that was not found, is logged here and adds nothing.
			try
			{
				for (int i = 0; i < node.Nodes.Count; i++)
				{
					TreeNode childNode = node.Nodes[i];
					// Only nodes with this image index are treated as photos carrying a PhotoEntry
					// in Tag. Every other node is descended into as a folder.
					if (childNode.ImageIndex != SEE_MASK_INVOKELIST)
					{
						SearchTreeView(childNode, searchText, start, end, bCaseSensitive);
					}
					else
					{
						PhotoEntry photo = (PhotoEntry)childNode.Tag;
						string strName;

						if (bCaseSensitive)
							strName = photo.Name;
						else
							strName = photo.Name.ToUpper();

						// StartsWith or IndexOf > 0 together mean a match anywhere in the name. An
						// empty search text, as left by a query of just "*", matches every photo
						// in the date range.
						if (strName.StartsWith(searchText) || (strName.IndexOf(searchText) > 0))
						{
							// Both ends of the range are inclusive; the end is a day (the date
							// boxes set it to midnight), so the file's day is compared with it.
							if ((photo.FileDate >= start) && (photo.FileDate.Date <= end))
							{
								TreeNode searchNode = GetSearchNode();
								AddTreeNodeGivenTag(searchNode, photo);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SearchTreeView - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SearchTreeView - Error");
			}
		}


		/// <summary>
		/// Search the photos taken on the given date.
		/// </summary>
		/// <param name="dt"></param>
		private void SearchPhotosOnDate(DateTime dt)
		{
			TreeNode searchNode = GetSearchNode();

			BuildMonthlyPhotoList(dt);

			for (int i = 0; i < monthlyPhotos.Count; i++)
			{
				// Each photo has its own try, so one unreadable entry is skipped without ending
				// the rest of the day's list.
				try
				{
					PhotoEntry photo = (PhotoEntry)monthlyPhotos[i];

					// Only month and day are compared here. The year comes from how
					// BuildMonthlyPhotoList(dt) fills monthlyPhotos.
					if (dt.Month == photo.FileDate.Month)
					{
						if (photo.FileDate.Day == dt.Day)
						{
							AddTreeNodeGivenTag(searchNode, photo);
						}
					}
				}
				catch(Exception)
				{
					//skip for now.
				}
				
			}

		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="searchText"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="bCaseSensitive"></param>
		public void SearchDailyNotes(string searchText, DateTime start, DateTime end, bool bCaseSensitive)
		{
			// Hashtable order is unspecified, so matching dates are added to the results in no
			// particular order. Keys are unique, so each date is searched once.
			Hashtable dailyNotesHash = PhotoCalendar.DailyNotesHashtable;
			char [] charSeparators = new char [] {','};
			DateTime dt;
			IDictionaryEnumerator DailyNotesEnumerator = dailyNotesHash.GetEnumerator();

			while (DailyNotesEnumerator.MoveNext())
			{
				string [] result;
				string key = DailyNotesEnumerator.Key.ToString();
				
				result = key.Split(charSeparators);
				if (result.Length == 3)
				{
					// Keys are read as "year,month,day". A non-numeric part or an impossible date
					// throws here. Nothing in this method catches it, so the exception ends the
					// whole search in buttonSearch_Click's handler.
					dt = new DateTime(Convert.ToInt16(result[0]), Convert.ToInt16(result[1]), Convert.ToInt16(result[2]));
					if ((dt <= end) && (dt >= start))
					{
						string strDailyNote = DailyNotesEnumerator.Value.ToString();
						if (!bCaseSensitive)
							strDailyNote = strDailyNote.ToUpper();

						if (strDailyNote.StartsWith(searchText) || (strDailyNote.IndexOf(searchText) > 0))
						{
							SearchPhotosOnDate(dt);
						}
					}
				}
			}
		}


		/// <summary>
		/// Event handler for search test box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxSearchText_TextChanged(object sender, System.EventArgs e)
		{
			// The button is enabled for any non-empty text, including "*" alone, which reduces to
			// an empty search.
			if (textBoxSearchText.Text.Length > 0)
				xpButtonSearch.Enabled = true;
			else
				xpButtonSearch.Enabled = false;
		}


		/// <summary>
		/// Event handler for search button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode tnMyPhoto = null;
				ImageCheckedListBoxItem item = null;

				TreeNode searchNode = GetSearchNode();
				// Matches are appended under the search node, so the previous results are cleared
				// first.
				searchNode.Nodes.Clear();

				DateTime startDate = options.SearchStartDate;
				DateTime endDate = options.SearchEndDate;

				string searchPath = textBoxSearchText.Text;
				string searchText;
				if (searchPath.StartsWith("*"))
				{
					searchText = searchPath.Substring(1, searchPath.Length-1);
				}
				else
				{
					searchText = searchPath;
				}

				// Everything from the last '*' to the end is cut, repeatedly, so only the text
				// before the first inner '*' is kept. For example, "*cat*dog*" becomes "cat*dog*",
				// then "cat*dog", then "cat". The loop stops at index 0, so a second leading '*'
				// ("**cat" gives "*cat") stays in as a literal character.
				int i = searchText.LastIndexOf("*");
				while (i > 0)
				{
					searchText = searchText.Remove(i, searchText.Length - i);
				
					//search again.
					i = searchText.LastIndexOf("*");
				}


				// The search text is uppercased here so that it compares against the uppercased
				// names and notes of a case-insensitive search.
				if (!checkBoxCaseSensitive.Checked)
					searchText = searchText.ToUpper();

				if (radioButtonFileName.Checked)
				{
					for (int j = 0; j < checkedListBoxFolders.CheckedItems.Count; j++)
					{
						item = (ImageCheckedListBoxItem)checkedListBoxFolders.CheckedItems[j];
						tnMyPhoto = FindTreeNodeByName(item.Text);
						SearchTreeView(tnMyPhoto, searchText, startDate, endDate, options.SearchCaseSensitive);
					}
				}
				else
				{
					SearchDailyNotes(searchText, startDate, endDate, options.SearchCaseSensitive);
				}

				// Results are shown and the search is saved only when something matched. Otherwise
				// the search node stays empty.
				if (searchNode.Nodes.Count > 0)
				{
					PopulateListViewPreView(searchNode);
					SaveSearchState();
				}
				else
				{
					MessageBox.Show("No match has been found. Please modify the search criteria, and try again.", "Search Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:buttonSearch_Click - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:buttonSearch_Click - Error");
			}
		}


		/// <summary>
		/// Event handler for textBoxFromYear.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxFromYear_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				DateTime dt = options.SearchStartDate;
				SetSearchYear(ref dt, textBoxFromYear.Text);
				options.SearchStartDate = dt;
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:textBoxFromYear_TextChanged - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:textBoxFromYear_TextChanged - Error");
			}
		}


		/// <summary>
		/// EVent handler for textBoxToYear.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxToYear_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				DateTime dt = options.SearchEndDate;
				SetSearchYear(ref dt, textBoxToYear.Text);
				options.SearchEndDate = dt;
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:textBoxToYear_TextChanged - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:textBoxToYear_TextChanged - Error");
			}
		}


		/// <summary>
		/// Event handler for comboBoxFromMonth.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxFromMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The day lists must be adjusted before the stored date changes, because
				// SetDayComboBoxes compares against the month still held in options.
				SetDayComboBoxes(comboBoxFromMonth.SelectedIndex + 1, comboBoxToMonth.SelectedIndex + 1);
				// The old day is kept, cut to the new month's last day (31 becomes 30 in April).
				options.SearchStartDate = new DateTime(options.SearchStartDate.Year, comboBoxFromMonth.SelectedIndex + 1, Math.Min(options.SearchStartDate.Day, DateTime.DaysInMonth(options.SearchStartDate.Year, comboBoxFromMonth.SelectedIndex + 1)));
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:comboBoxFromMonth_SelectedIndexChanged - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:comboBoxFromMonth_SelectedIndexChanged - Error");
			}
		}


		/// <summary>
		/// Event handler for comboBoxToMonth.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxToMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				SetDayComboBoxes(comboBoxFromMonth.SelectedIndex + 1, comboBoxToMonth.SelectedIndex + 1);
				options.SearchEndDate = new DateTime(options.SearchEndDate.Year, comboBoxToMonth.SelectedIndex + 1, Math.Min(options.SearchEndDate.Day, DateTime.DaysInMonth(options.SearchEndDate.Year, comboBoxToMonth.SelectedIndex + 1)));
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:comboBoxToMonth_SelectedIndexChanged - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:comboBoxToMonth_SelectedIndexChanged - Error");
			}
		}


		/// <summary>
		/// Event handlr for comboBoxFromDay.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxFromDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// An empty selection gives day 0, which DateTime rejects. The catch keeps the
				// previous date.
				options.SearchStartDate = new DateTime(options.SearchStartDate.Year, options.SearchStartDate.Month, comboBoxFromDay.SelectedIndex + 1);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:comboBoxFromDay_SelectedIndexChanged - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:comboBoxFromDay_SelectedIndexChanged - Error");
			}
		}


		/// <summary>
		/// Event handler for comboBoxToDay.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxToDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				options.SearchEndDate = new DateTime(options.SearchEndDate.Year, options.SearchEndDate.Month, comboBoxToDay.SelectedIndex + 1);
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:comboBoxToDay_SelectedIndexChanged - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:comboBoxToDay_SelectedIndexChanged - Error");
			}
		}


		/// <summary>
		/// Creates the SAPI 5.1 objects once: the voice, the shared recognition context with its
		/// handlers, and the grammar that SAPIGrammarFromFile/ArrayList fill.
		/// </summary>
		private void initSAPI()
		{
			if (objRecoContext != null)
				return;
			Voice = new SpeechLib.SpVoice();
			SpFlags = SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync;
			objRecoContext = new SpeechLib.SpSharedRecoContext();
			objRecoContext.Recognition += new SpeechLib._ISpeechRecoContextEvents_RecognitionEventHandler(RecoContext_Recognition);
			objRecoContext.AudioLevel += new SpeechLib._ISpeechRecoContextEvents_AudioLevelEventHandler(RecoContext_VUMeter);
			grammar = objRecoContext.CreateGrammar(0);
		}

		/// <summary>
		/// Puts the year typed in yearText into date, keeping month and day (29 Feb becomes 28 Feb
		/// in other years). Text that is not a year yet, as while typing, leaves date as it is.
		/// </summary>
		private void SetSearchYear(ref DateTime date, string yearText)
		{
			int year;
			if (!int.TryParse(yearText, out year) || year < 1 || year > 9999)
				return;
			int day = Math.Min(date.Day, DateTime.DaysInMonth(year, date.Month));
			date = new DateTime(year, date.Month, day, date.Hour, date.Minute, date.Second);
		}

		/// <summary>
		/// Speak the given string.
		/// </summary>
		/// <param name="text"></param>
		private void Speak (string text)
		{
			Voice.Speak(text, SpFlags);
		}


		/// <summary>
		/// Setup up SAPI command and control, by loading grammatical patterns from a file.
		/// </summary>
		private void SAPIGrammarFromFile(string FileName)
		{
			try 
			{
				// FileName is appended directly to appPath with no separator inserted.
				grammar.CmdLoadFromFile(appPath + FileName, SpeechLib.SpeechLoadOption.SLODynamic);

				//Set text commands to be active
				grammar.CmdSetRuleIdState(0, SpeechLib.SpeechRuleState.SGDSActive);
			} 
			catch 
			{
				// A failed load or activation is only logged, and the call returns normally.
				fileLogger.Log(Level.Exception, "Error loading file " +  FileName + "\n");
			}
		}


		/// <summary>
		/// Setup up SAPI command and control, by loading grammatical patterns from an arraylist.
		/// </summary>
		private void SAPIGrammarFromArrayList(ArrayList phraseList)
		{
			object PropValue = "";

			for (int i = 0; i < phraseList.Count; i++)
			{
				command theCommand = (command)phraseList[i];

				// Rule ids start at 100 and follow list order. For example, the third command gets
				// id 102.
				rule = grammar.Rules.Add(theCommand.ruleName, SpeechLib.SpeechRuleAttributes.SRATopLevel, i + 100);
				state = rule.InitialState;

				PropValue = "";
				// PropValue is passed by ref, so it is reset to "" before each call.
				state.AddWordTransition(null, theCommand.phrase, " ", SpeechLib.SpeechGrammarWordType.SGLexical, "", 0, ref PropValue, 1.0F);
				// Each rule is committed before it is activated by name.
				grammar.Rules.Commit();
				grammar.CmdSetRuleState(theCommand.ruleName, SpeechLib.SpeechRuleState.SGDSActive);
			}
			
		}



	}//PhotoAlbumWindow


}//BrileTor.PhotoAlbum

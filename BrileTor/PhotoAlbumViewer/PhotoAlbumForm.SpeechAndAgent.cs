/*
 * Loads a Microsoft Agent character and routes its right-click menu to speech settings and
 * training wizards. It also swaps SAPI grammars, and the handlers pair XMLActivate.xml with the
 * caption "Deactivate" and XMLCommandMode.xml with "Activate". hookSubmenu and hookMenu turn a
 * window's menu items into spoken commands. agent_Loade has to run before the other handlers,
 * because it sets appPath and calls initSAPI before loading the first grammar. The file also
 * declares the image-saved events, their delegates and the image index enums.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SpeechLib;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoAlbumViewer
{
	public partial class PhotoAlbumForm : System.Windows.Forms.Form , IMessageFilter, IProgressCallback
	{
		#region Private Members

		/// <summary>
		/// Holds one spoken command: the access-key letter as the rule name and the cleaned item
		/// text as the phrase. Because this is a struct, each ArrayList.Add in hookMenu boxes a
		/// copy, so one variable can be reused for every item.
		/// </summary>
		private struct command{
			public string ruleName;
			public string phrase;
		}


		/// <summary>
		/// Report the loudness level of the recorded audio stream.
		/// </summary>
		/// <param name="StreamNumber">Stream number of recording stream just processed.</param>
		/// <param name="StreamPosition"> Stream position of the recording stream just processed.</param> 
		/// <param name="e"> The loudness level of the audio stream.</param>
		public void RecoContext_VUMeter(int StreamNumber, object StreamPosition, int e)
		{
			MicVolume.Value = e;
		}
		#endregion

		#region SAPI

		/// <summary>
		/// Processes mouse clicks on the character animation using the Microsoft Agent control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void axAgent1_ClickEvent(object sender, AxAgentObjects._AgentEvents_ClickEvent e)
		{
			// Only button value 2 opens the menu; every other click is ignored.
			if (e.button == 2)
			{
				// Subtracting the form's Left and Top makes the click position relative to the
				// form. A click at (950, 600) on a form at (100, 50) shows the menu at (850, 550).
				Point pos = new Point(e.x - this.Left, e.y - this.Top);
				bAgentClicked = true;	// flag that agent was clicked
				contextMenuMain.Show(this, pos);
			}
		}
		/// <summary>
		/// One handler serves every context-menu item. It compares the sender's reference with each
		/// menu item field and ignores items that match none. Any exception is shown in full in a
		/// message box instead of leaving the event.
		/// </summary>
		private void ContextMenuItemHandler(object sender, EventArgs e)
		{
			try
			{
				MenuItem item = (MenuItem)sender;

				if (item == menuItemListen)
					menuItemListen_Click(sender, e);
				else if (item == menuItemAddFavorites)
					menuItemAddFavorites_Click(sender, e);
				else if (item == menuItemChangeCharacter)
					menuItemChangeCharacter_Click(sender, e);
				else if (item == menuItemChangeAccuracy)
					menuItemChangeAccuracy_Click(sender, e);
				else if (item == menuItemChangeUserProfile)
					menuItemChangeUserProfile_Click(sender, e);
				else if (item == menuItemMicTrainingWizard)
					menuItemMicTrainingWizard_Click(sender, e);
				else if (item == menuItemUserTrainingWizard)
					menuItemUserTrainingWizard_Click(sender, e);
				else if (item == menuItemProfileWizard)
					menuItemProfileWizard_Click(sender, e);
				else if (item == menuItemSpeechExit)
					menuItemSpeechExit_Click(sender, e);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
		/// <summary>
		/// The caption of the first context-menu item doubles as the listening state, so the Listen
		/// item must stay at index 0. Other handlers call this before opening a window. Because it
		/// toggles, that call stops listening if it was on but starts it if it was off.
		/// </summary>
		private void menuItemListen_Click(object sender, System.EventArgs e)
		{
			if(contextMenuMain.MenuItems[0].Text == "Stop Listen")
			{
				contextMenuMain.MenuItems[0].Text = "Start Listen"; 
				grammar.State = SpeechLib.SpeechGrammarState.SGSDisabled;
			}
			else
			{
				contextMenuMain.MenuItems[0].Text = "Stop Listen"; 
				grammar.State = SpeechLib.SpeechGrammarState.SGSEnabled;
			}
		}
		/// <summary>
		/// The favorites window gets the XML path through Tag. appPath is set in agent_Loade and
		/// ends with a backslash.
		/// </summary>
		private void menuItemAddFavorites_Click(object sender, System.EventArgs e)
		{
			menuItemListen_Click(sender,e);
			frmAddFavorites frmAddFavorites1 = new frmAddFavorites();
			frmAddFavorites1.Tag = appPath + "XMLFavorites.xml";
			frmAddFavorites1.Show();
		}
		private void menuItemChangeCharacter_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// The current character is unloaded outside the try because the new one loads
				// under the same name, agentAssistant. If the load then fails, no character is
				// left and agent1 is set to null.
				axAgent1.Characters.Unload("agentAssistant");
				try
				{
					axAgent1.Characters.Load("agentAssistant", openFileDialog1.FileName);
					agent1 = axAgent1.Characters.Character("agentAssistant");
					agent1.Left = 900;
					agent1.Top = 520;
					agent1.Show(false);
					agent1.Play("Greet");
					agent1.Play("Explain");
					agent1.Speak("I'm under your command.", "");
					agent1.Play("Acknowledge");
					agent1.Speak("just activate me when ever you want...","");
					agent1.Play("Wave");
					if(showCharacter == false)
						agent1.Hide(false);
					// A newly loaded character restarts speech in the activation grammar, with the
					// accuracy display reset.
					SAPIGrammarFromFile("XMLActivate.xml");
					textBoxSpeechText.Text = "Deactivate";
					textBoxSpeechAccuracy.Text = "Accuracy 0%";

                    FileInfo fi = new FileInfo(openFileDialog1.FileName);
                    // The full path is saved; at the next start agent_Loade uses it as is, while a
                    // bare file name is still looked for under %windir%\msagent\chars.
                    m_SettingsManager.AppSettings.CharacterName = fi.FullName;

					agent1Started = true;
				}
				catch
				{
					agent1 = null;
					agent1Started = false;
					MessageBox.Show("Error loading character", "Error - character");
				}
			}
		}
		private void menuItemChangeAccuracy_Click(object sender, System.EventArgs e)
		{
			// The current accuracyLimit goes to the dialog in Tag, and frmAccuracyChange1_Closed
			// reads the result back from the same Tag.
			frmAccuracyChange1 = new frmAccuracyChange();
			frmAccuracyChange1.Tag = accuracyLimit;
			frmAccuracyChange1.Closed += new EventHandler(this.frmAccuracyChange1_Closed);
			frmAccuracyChange1.Show();
		}
		private void menuItemChangeUserProfile_Click(object sender, System.EventArgs e)
		{
			// initSAPI runs before objRecoContext is passed in Tag, so the dialog works on the
			// context as it stands after that call.
			initSAPI();

			frmProfileChange1 = new frmProfileChange();
			frmProfileChange1.Closed += new EventHandler(frmProfileChange1_Closed);
			frmProfileChange1.Tag = objRecoContext;
			frmProfileChange1.Show();
		}
		private void menuItemMicTrainingWizard_Click(object sender, System.EventArgs e)
		{
			// Dummy is the extra-data argument that both SAPI calls take by reference. The wizard
			// opens only if the recognizer reports support for that UI type, with this form's
			// window handle as its owner; the two handlers that follow use the same pattern.
			object Dummy = "";
			if (objRecoContext.Recognizer.IsUISupported("MicTraining", ref Dummy))
			{
				menuItemListen_Click(sender, e);
				objRecoContext.Recognizer.DisplayUI(Handle.ToInt32(), "SR", "MicTraining", ref Dummy);
			}
			else
				MessageBox.Show("Mic training wizard not supported !", "ERROR - activating wizard");
		}
		private void menuItemUserTrainingWizard_Click(object sender, System.EventArgs e)
		{
			object Dummy = "";
			if (objRecoContext.Recognizer.IsUISupported("UserTraining", ref Dummy))
			{
				menuItemListen_Click(sender, e);
				objRecoContext.Recognizer.DisplayUI(Handle.ToInt32(), "SR", "UserTraining", ref Dummy);
			}
			else
				MessageBox.Show("User training wizard not supported !", "ERROR - activating wizard");
		}
		private void menuItemProfileWizard_Click(object sender, System.EventArgs e)
		{
			object Dummy = "";
			if (objRecoContext.Recognizer.IsUISupported("RecoProfileProperties", ref Dummy))
			{
				menuItemListen_Click(sender, e);
				objRecoContext.Recognizer.DisplayUI(Handle.ToInt32(), "SR", "RecoProfileProperties", ref Dummy);
			}
			else
				MessageBox.Show("Profile Properties wizard not supported !", "ERROR - activating wizard");
		}
		private void menuItemSpeechExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// hookMenu( ) method read a menu handle and build the speech grammars for all
		/// menu items found.
		/// </summary>
		/// <param name="hMnu">Menu handle</param>
		private void hookMenu(IntPtr hMnu) 
		{ 
			// The command grammar loads before the menu is read. A menu with no items returns
			// early, leaving command mode loaded and textBoxSpeechText unchanged.
			SAPIGrammarFromFile("XMLCommandMode.xml");
			int mcount; 
			int numAdded = 0;
			int i;
			command cLst;
			if ((mcount = GetMenuItemCount(hMnu)) == 0) 
				return; 
			StringBuilder mnuName = new StringBuilder(50);
			ArrayList cmdLst = new ArrayList();

			// Each item's text is read into a 50-character buffer. Items with empty text are
			// skipped and not counted.
			for (i = 0; i < mcount; i++) 
			{
				GetMenuString(hMnu, i, mnuName, 50, -1);
				if(mnuName.ToString() != "")
				{
					cLst.ruleName = mnuName.ToString();
					// The rule name is the single character after the first '&'. If there is no
					// '&', IndexOf gives -1, the index becomes 0 and the first character is used;
					// for "&Open...\tCtrl+O" the rule name is "O".
					cLst.ruleName = cLst.ruleName[(cLst.ruleName.IndexOf('&')+1)].ToString();

					// The phrase drops the first '&', then cuts everything from the first tab and
					// then from the first '.'. "&Open...\tCtrl+O" becomes "Open...\tCtrl+O", then
					// "Open...", then "Open".
					cLst.phrase = mnuName.ToString();
					if(cLst.phrase.IndexOf('&') != -1)
						cLst.phrase = cLst.phrase.Remove(cLst.phrase.IndexOf('&'), 1);
					if(cLst.phrase.IndexOf('\t') != -1)
						cLst.phrase = cLst.phrase.Remove(cLst.phrase.IndexOf('\t'), cLst.phrase.Length-cLst.phrase.IndexOf('\t'));
					if(cLst.phrase.IndexOf('.') != -1)
						cLst.phrase = cLst.phrase.Remove(cLst.phrase.IndexOf('.'), cLst.phrase.Length-cLst.phrase.IndexOf('.'));

					cmdLst.Add(cLst);
					numAdded++;
				}
			} 
			// All collected commands become one grammar, and the count is shown, for example
			// "Menu... 5" for five named items.
			SAPIGrammarFromArrayList(cmdLst);
			textBoxSpeechText.Text = "Menu... " + numAdded;
		} 


		/// <summary>
		/// hookSubmenu( ) method read the found menu and get the the handle of its sub menu(s)
		/// with the same letter as in menuLetter. 
		/// </summary>
		/// <param name="menuLetter">the menu letter that we need to hook its sub menu (if found)</param>
		private void hookSubmenu(string menuLetter) 
		{ 
			// The menu bar read here belongs to the foreground window, which need not be this
			// form.
			IntPtr form = GetForegroundWindow();
			IntPtr hMenu = GetMenu(form); 
			int mcount; 
			if ((mcount = GetMenuItemCount(hMenu)) == 0) 
				return; 
			StringBuilder span = new StringBuilder(50);
			IntPtr hsub;
			string str;
			int i = 0; 
			for (i = 0; i < mcount; i++) 
			{
				GetMenuString(hMenu, i, span, 50, -1);
				str = span.ToString();
				// Each top-level caption is reduced to its access-key letter the same way as in
				// hookMenu and compared case-sensitively with menuLetter. Only the first match has
				// its submenu hooked.
				str = str[(str.IndexOf('&')+1)].ToString();
				if(menuLetter == str)
				{ 
					hsub = GetSubMenu(hMenu, i); 
					hookMenu(hsub); 
					break;
				}
			} 
		}
		#endregion

		private void timer2_Tick(object sender, System.EventArgs e)
		{
			// Each tick sends a press (flags 0) and then a release (flag 2, KEYEVENTF_KEYUP) of
			// keyHolding. While the timer runs, the key therefore repeats once per interval.
			keybd_event(keyHolding, 0,0 , 0); 
			keybd_event(keyHolding, 0,2 , 0);
		}

		/// <summary>
		/// Closing the About window returns to the activation grammar and drops the reference to
		/// that window.
		/// </summary>
		private void frmAbout1_Closed(object sender, EventArgs e)
		{
			SAPIGrammarFromFile("XMLActivate.xml");
			frmAbout1 = null;
			textBoxSpeechText.Text = "Deactivate";
		}

		private void frmCommands1_Closed(object sender, EventArgs e)
		{
			SAPIGrammarFromFile("XMLCommandMode.xml");
			frmCommands1 = null;
			textBoxSpeechText.Text = "Activate";
		}

		private void frmAccuracyChange1_Closed(object sender, EventArgs e)
		{
			// A Tag of -1 leaves accuracyLimit unchanged; any other integer replaces it.
			if((int)frmAccuracyChange1.Tag != -1)
				accuracyLimit = (int)frmAccuracyChange1.Tag;
		}

		private void frmProfileChange1_Closed(object sender, EventArgs e)
		{
			// After a profile change, speech restarts in the activation grammar with the accuracy
			// display reset to 0%.
			SAPIGrammarFromFile("XMLActivate.xml");
			textBoxSpeechText.Text = "Deactivate";
			textBoxSpeechAccuracy.Text = "Accuracy 0%";
		}

		#region Agent

		/// <summary>
		/// handles the agent loading into the agent control. 
		/// in case error occurs, agent loaded flage is reset an
		/// message is presented to user.
		/// </summary>
		private void agent_Loade()
		{
			// appPath is set first because other handlers, such as menuItemAddFavorites_Click,
			// build file paths on it.
			appPath = Application.StartupPath + "\\";
			initSAPI();
			SAPIGrammarFromFile("XMLActivate.xml");
			textBoxSpeechText.Text = "Deactivate";
			try
			{
				// Path.Combine returns the second part as is when that part is a rooted path,
				// which is how a saved full path wins over the chars directory. A null setting
				// becomes "", which leaves only the directory.
				string strPath = Path.Combine(System.Environment.GetEnvironmentVariable("windir") + "\\msagent\\chars\\", 
                    m_SettingsManager.AppSettings.CharacterName ?? "");
				axAgent1.Characters.Load("agentAssistant", strPath);
				agent1 = axAgent1.Characters.Character("agentAssistant");
				agent1.Left = 900;
				agent1.Top = 580;
				agent1.Show(false);
				agent1.Play("Greet");
				agent1.Play("Explain");
				agent1.Speak("Welcome to briletor. I'm under your command.","");
				agent1.Play("Acknowledge");
				agent1.Speak("just activate me when ever you want...","");
				agent1.Play("Wave");
				if(showCharacter == false)
					agent1.Hide(false);
				// With the character's automatic popup menu off, right clicks go to
				// axAgent1_ClickEvent and its own context menu.
				agent1.AutoPopupMenu = false;
				agent1Started = true;
			}
			catch
			{
				// On failure only the started flag is reset; agent1 keeps whatever value it had.
				agent1Started = false;
				MessageBox.Show("Error loading character", "Error - character");
			}
		}

		/// <summary>
		/// Event handler that occurs when the Add Favorites dialog is closed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmFavorites1_Closed(object sender, EventArgs e)
		{
			SAPIGrammarFromFile("XMLCommandMode.xml");
			frmFavorites1 = null;
			textBoxSpeechText.Text = "Activate";
		}

		/// <summary>
		/// Hides or shows the agent
		/// </summary>
		/// <param name="sender">MenuItem</param>
		/// <param name="e"></param>
		private void menuItemHideCharacter_Click(object sender, System.EventArgs e)
		{
			// The caption doubles as the state: "Show Character" means the character is hidden, so
			// a click shows it and flips the caption.
			if(menuItemHideCharacter.Text == "Show Character")
			{
				menuItemHideCharacter.Text = "Hide Character";
				// showCharacter is set even when no agent is loaded, and later character loads
				// check it before hiding.
				showCharacter = true;
				if(agent1 != null)
					agent1.Show(false);
				else
					MessageBox.Show("There is no agent loaded...\nYou will need to load agent first.", "Error - character");
			}
			else
			{
				menuItemHideCharacter.Text = "Show Character";
				showCharacter = false;
				if(agent1 != null)
				{
					agent1.StopAll("");
					agent1.Hide(false);
				}
			}
            // The choice is saved to settings whether or not an agent exists.
            m_SettingsManager.AppSettings.ShowCharacter = showCharacter;
		}

		#endregion

        #region Events

        // keep methods synchronized
        public event ImageSavedHandler ImageSaved
        {
            // Synchronized makes add and remove lock on the form instance, so two concurrent
            // subscriptions cannot lose a delegate during the += or -= read-modify-write.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.imageSavedCallbacks += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.imageSavedCallbacks -= value;
            }
        }
        protected virtual void OnImageSaved(ImageSavedArgs e)
        {
            // The event is raised only when at least one handler is subscribed. Handlers run on
            // the calling thread with this form as the sender.
            if (this.imageSavedCallbacks != null) this.imageSavedCallbacks(this, e);
        }

        // keep methods synchronized
        public event ImageSavedAsHandler ImageSavedAs
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.imageSavedAsCallbacks += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.imageSavedAsCallbacks -= value;
            }
        }
        protected virtual void OnImageSavedAs(ImageSavedArgs e)
        {
            if (this.imageSavedAsCallbacks != null) this.imageSavedAsCallbacks(this, e);
        }
        #endregion

        /// <summary>
        /// Because this field is static, one zoom factor, starting at 1, is shared by every
        /// PhotoAlbumForm instance.
        /// </summary>
        private static float m_ZoomFactor = 1;

        #region Constants
        #region Nested Types
        private sealed class HelpEventArgs2 : HelpEventArgs
        {
            public HelpEventArgs2(Point mousePos) : base(mousePos)
            {
            }
        }

        /// <summary>
        /// Some names share a value: TrainingWizard and Microphone are both 18, Save equals
        /// FileSave (29), and DocumentSaveAs equals FileSaveAs (3). No name has the value 9, and
        /// Scanner, which has no explicit value, takes 97.
        /// </summary>
        private enum ImageIndex : uint
        {
            FileNew = 0,
            FileOpen = 1,
            FileClose = 2,
            FileSaveAs = 3,
            FilePrint = 4,
            EditCopy = 5,
            EditPaste = 6,
            EditCut = 7,
            EditDelete = 8,
            FileFavorite = 10,
            EditUndo = 11,
            EditRedo = 12,
            FileExit = 13,
            HelpAbout = 14,
            ArrangeIcons = 15,
            ToolSelect = 16,
            Listen = 17,
            TrainingWizard = 18,
            Microphone = 18,
            FileRecent = 19,
            PrintPreview = 20,
            FileEmail = 21,
            FileProperties = 22,
            FileBrowse = 23,
            FileEmailOptions = 24,
            PageBack = 25,
            PageBackDim = 26,
            PageForward = 27,
            PageForwardDim = 28,
            FileSave = 29,
            FileRevert = 30,
            Zoom = 31,
            ZoomIn = 32,
            ZoomOut = 33,
            FitPage = 34,
            FitWidth = 35,
            ToolPointer = 36,
            ToolLine = 37,
            ToolPolyline = 38,
            ToolSketch = 39,
            ToolRectangle = 40,
            ToolPolygon = 41,
            ToolCircle = 42,
            ToolEllipse = 43,
            ToolText = 44,
            PrintSetup = 45,
            ViewRefresh = 46,
            Wizard = 47,
            ToolPen = 48,
            ToolFill = 49,
            ImageEdit = 50,
            WindowNew = 51,
            WindowCascade = 52,
            WindowHorizontal = 53,
            WindowVertical = 54,
            ImageAdjust = 55,
            Ruler = 56,
            Rotate = 57,
            Config = 58,
            Border = 59,
            FullScreen = 60,
            Information = 61,
            Report = 62,
            PageFirst = 63,
            PagePrevious = 64,
            PageNext = 65,
            PageLast = 66,
            PageNew = 67,
            PageInsert = 68,
            LayerNew = 69,
            LayerInsert = 70,
            Audio = 71,
            Video = 72,
            Organizer = 73,
            User = 74,
            Spelling = 75,
            ImageCrop = 76,
            PlayStart = 77,
            PlayStop = 78,
            PlayRecord = 79,
            LayerLock = 80,
            LayerUnlock = 81,
            LayerVisibleYes = 82,
            LayerVisibleNo = 83,
            LayerFill = 84,
            LayerFrame = 85,
            LayerMask = 86,
            LayerRaster = 87,
            LayerVector = 88,
            LayerLinkedYes = 89,
            LayerLinkedNo = 90,
            LayerMarkup = 91,
            LayerImport = 92,
            MoveTo = 93,
            ArrowUp = 94,
            ArrowDown = 95,
            Camera = 96,
            Scanner,
            Save = FileSave,
            DocumentSaveAs = FileSaveAs,
        }
        /// <summary>
        /// This index set is separate and numbered from 0. Its layer names do not match the values
        /// of the same names in ImageIndex; for example, LayerVisibleYes is 2 here and 82 there.
        /// </summary>
        private enum ImageIndexProp
        {
            LayerLockNo = 0,
            LayerLockYes = 1,
            LayerVisibleYes = 2,
            LayerVisibleNo = 3,
            LayerLinkedYes = 4,
            LayerLinkedNo = 5,
            LayerFill = 6,
            LayerFrame = 7,
            LayerMarkup = 8,
            LayerRaster = 9,
            LayerVector = 10,
            LayerMask = 11,
        }
        #endregion
        #endregion
        #region Callbacks
        public delegate void ImageSavedHandler(object sender, ImageSavedArgs e);
        // delegate for enabling UI controls on the main form
        public delegate void RangeInvoker(int minimum, int maximum);
        public delegate void SetTextInvoker(string text);
        public delegate void ImageSavedAsHandler(object sender, ImageSavedArgs e);
        public delegate void StepToInvoker(int val);
        public delegate void IncrementInvoker(int val);
        public delegate void ShowFormInvoker(object doc);
        public delegate void ShowPreviewInvoker(object doc);
        #endregion

    }
}

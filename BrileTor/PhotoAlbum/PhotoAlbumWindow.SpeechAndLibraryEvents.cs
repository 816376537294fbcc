/*
 * Event handlers for the photo album window in two groups. The speech group drives an animated
 * Agent character and SAPI recognition. Its handlers switch the active grammar between
 * XMLActivate.xml, shown as "Deactivate" in textBoxSpeechText, and XMLCommandMode.xml, shown as
 * "Activate", and hookMenu can build a grammar on the fly from the items of a live Win32 menu. The
 * library group loads and saves the photo tree and shows tooltips and context menus chosen by each
 * node's image index. It keeps list view check boxes and preview selection in step through the
 * bFromListView and bFromPreview flags. Both groups share the form's state fields, such as
 * bTreeViewModified, contextMenuState, focusedControl and selectedTreeNode.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Media;
using SpeechLib;
using OpenLicense;
using AxAgentObjects;
using System.Diagnostics;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows;
using System.Windows.Forms;


using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using BrileTor.PhotoMedia;
using BrileTor.PhotoBrowser;
using BrileTor.PhotoDialog;
using BrileTor.PhotoPackage;
using BrileTor.PhotoCalendar;
using BrileTor.PhotoVideo;

namespace BrileTor.PhotoAlbum
{
	public partial class PhotoAlbumWindow : BrileTor.ApplicationFramework.ProgressForm, System.Windows.Forms.IMessageFilter
	{

		/// <summary>
		/// Recognition context callback that shows the reported audio level on the MicVolume
		/// control; e is passed through unchanged.
		/// </summary>
		public void RecoContext_VUMeter(int StreamNumber, object StreamPosition, int e) 
		{
			MicVolume.Value = e;
		}

		//this is the routine which manange speeck input at all time
		// when 2nd mouse button clicked to show the context menu
		// attached to the agent when active
		private void axAgent1_ClickEvent(object sender, AxAgentObjects._AgentEvents_ClickEvent e)
		{
			if(e.button == 2) //wait for mouse click to show the context menu
			{
				// The event's float coordinates are truncated to ints and passed as a point
				// relative to this form.
				Point p1 = new Point( (int)e.x,  (int)e.y);
				this.contextMenuMain.Show(this, p1);  //show context menu when 2nd mouse button click
			}
		}
		//this is a sample of context menu handeller - isolated individually
		private void ContextMenuItemHandler(object sender, System.EventArgs e)
		{
			try
			{
				// A sender that is not a MenuItem throws InvalidCastException, which the catch
				// below shows in a message box.
				MenuItem n = (MenuItem)sender; //apply the right context menu item

				// Items are matched by reference, not by text. A sender that matches none of these
				// items does nothing.
				if (n == this.menuItemListen) 
				{
				  menuItemListen_Click(sender,e);
				}
				else if (n == this.menuItemAddFavorites) 
				{
					menuItemAddFavorites_Click(sender,e);
				}
				else if (n == this.menuItemChangeCharacter) 
				{
					menuItemChangeCharacter_Click(sender,e);
				}
				else if (n == this.menuItemChangeAccuracy) 
				{
					menuItemChangeAccuracy_Click(sender,e);
				}
				else if (n == this.menuItemChangeUserProfile) 
				{
					menuItemChangeUserProfile_Click(sender,e);
				}
				else if (n == this.menuItemMicTrainingWizard) 
				{
					menuItemMicTrainingWizard_Click(sender,e);
				}
				else if (n == this.menuItemUserTrainingWizard) 
				{
					menuItemUserTrainingWizard_Click(sender,e);
				}
				else if (n == this.menuItemProfileWizard) 
				{
					menuItemProfileWizard_Click(sender,e);
				}
				else if (n == this.menuItemSpeechExit) 
				{
					menuItemSpeechExit_Click(sender,e);
				}

			}
		    catch (Exception ex) 
		    {
				MessageBox.Show(ex.ToString());
		    }
		}
		
		
		//this is one of the sample of context menu handlers
		private void menuItemListen_Click(object sender, System.EventArgs e)
		{
			// The first menu item's caption doubles as the listening state. "Stop Listen" means
			// the grammar is enabled, so clicking disables it and flips the caption; any other
			// caption enables it.
			if (contextMenuMain.MenuItems[0].Text == "Stop Listen") 
			{
				contextMenuMain.MenuItems[0].Text = "Start Listen";
				grammar.State = SpeechGrammarState.SGSDisabled;
				
			}
			else 
			{
				contextMenuMain.MenuItems[0].Text = "Stop Listen";
				grammar.State = SpeechGrammarState.SGSEnabled;
			}

		}

		//this is one of the sample of context menu handlers
		private void menuItemAddFavorites_Click(object sender, System.EventArgs e)
		{
			// This runs the same toggle as the Listen item, so listening flips in whichever
			// direction it was.
			menuItemListen_Click( sender,  e);  //toggle listening for speech input

			frmAddFavorites AddFavoritesForm = new frmAddFavorites();
			// appPath is set in agent_Loade with a trailing backslash, so this gives a path beside
			// the executable.
			AddFavoritesForm.Tag = appPath + "XMLFavorites.xml"; //pass this xml file name - from global

			AddFavoritesForm.Show();
		}

		//this routune load the new chracter for the animated agent
		private void menuItemChangeCharacter_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog leaves the current character loaded and untouched.
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// The old character is unloaded before the new one loads. If Load throws, nothing
				// is loaded under "agentAssistant" and agent1 is cleared.
				axAgent1.Characters.Unload("agentAssistant");
				try
				{
					axAgent1.Characters.Load("agentAssistant", openFileDialog1.FileName);	//load the new character
				
					agent1 = axAgent1.Characters.Character("agentAssistant");
					//under picturebox 
					agent1.Left  =  (short)(pictureBoxSpeech.Location.X+20);
					agent1.Top = (short)(pictureBoxSpeech.Location.Y);
					agent1.Show(false);
					agent1.Play("Greet");
					agent1.Play("Explain");
					agent1.Speak("I'm under your command.","");
					agent1.Play("Acknowledge");
					agent1.Speak("just activate me when ever you want...","");
					agent1.Play("Wave");

					if (showCharacter == false)
					{
						agent1.Hide(false);   //start up agent preference from options menu
					}

					// After a new character loads, speech always returns to the activate grammar,
					// and the caption below is set to match.
					SAPIGrammarFromFile("XMLActivate.xml"); //load the xml always point to 'command mode' or 'Activate/Deactivate' grammary

					textBoxSpeechText.Text = "Deactivate";
					textBoxSpeechAccuracy.Text = "Accuracy 0%"; 

					FileInfo fi = new FileInfo(openFileDialog1.FileName);
					// The full path is kept; at the next start agent_Loade uses it as is, while a
					// bare file name is still looked for under %windir%\msagent\chars.
					options.CharacterName = fi.FullName;

					// agent1Started is true only when every step from Load through the option save
					// above succeeded.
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
		//this is one of the sample of context menu handlers
		private void menuItemChangeAccuracy_Click(object sender, System.EventArgs e)
		{
			// A new accuracy form is created on each click. The current limit goes in through Tag,
			// and frmAccuracyChange1_Closed reads the result back from the same Tag.
			frmAccuracyChange1 = new frmAccuracyChange();
			frmAccuracyChange1.Tag = accuracyLimit; //to pass variable from global app variable - speech accuracy limit value
			frmAccuracyChange1.Closed += new System.EventHandler(this.frmAccuracyChange1_Closed); //handler for closing a form event
			frmAccuracyChange1.Show();
		}
		//this is one of the sample of context menu handlers
		private void menuItemChangeUserProfile_Click(object sender, System.EventArgs e)
		{
			// SAPI is initialised again here so that objRecoContext is ready before it is handed
			// to the profile form through Tag.
			initSAPI(); //inilize Speech SAPI ver 5.1
			frmProfileChange1 = new frmProfileChange();
			frmProfileChange1.Closed += new System.EventHandler(this.frmProfileChange1_Closed);
			frmProfileChange1.Tag = objRecoContext; //pass this object of recognition context SAPI ver 5.1
			frmProfileChange1.Show();
		}
		//this is one of the sample of context menu handlers - microphone wizard
		private void menuItemMicTrainingWizard_Click(object sender, System.EventArgs e)
		{
			 // The variant is passed by reference to both IsUISupported and DisplayUI. The wizard
			 // is shown only when the recognizer reports support for the "MicTraining" UI type.
			 object objVariant = "";
             if (objRecoContext.Recognizer.IsUISupported("MicTraining", ref objVariant))
             {
				menuItemListen_Click(sender, e); //stop listen
                 // The window handle is narrowed to a 32-bit int for the recognizer's parent
                 // window argument.
                 objRecoContext.Recognizer.DisplayUI(this.Handle.ToInt32(), "SR", "MicTraining", ref objVariant);
             }
            else
            {
                MessageBox.Show("Mic training wizard not supported !", "ERROR - activating wizard");
            }


		}
		//this is one of the sample of context menu handlers - user training wizard
		private void menuItemUserTrainingWizard_Click(object sender, System.EventArgs e)
		{
			object objVariant = "";
            // The same check-then-display pattern is used as for mic training, here with the
            // "UserTraining" UI type.
            if (objRecoContext.Recognizer.IsUISupported("UserTraining", ref objVariant))
            {
				menuItemListen_Click(sender, e); //stop listen
                objRecoContext.Recognizer.DisplayUI(this.Handle.ToInt32(), "SR", "UserTraining", ref objVariant);
            }
            else
            {
                MessageBox.Show("User training wizard not supported !", "ERROR - activating wizard");
            }
		}

		//this is one of the sample of context menu handlers - profile wizard
		private void menuItemProfileWizard_Click(object sender, System.EventArgs e)
		{

			object objVariant = "";
            // The same pattern is used with the "RecoProfileProperties" UI type.
            if (objRecoContext.Recognizer.IsUISupported("RecoProfileProperties", ref objVariant))
            {
				menuItemListen_Click(sender, e); //stop listen
                objRecoContext.Recognizer.DisplayUI(this.Handle.ToInt32(), "SR", "RecoProfileProperties", ref objVariant);
            }
            else
            {
                MessageBox.Show("Profile Properties wizard not supported !", "ERROR - activating wizard");
            }
		}

		//this is one of the sample of context menu handlers
		private void menuItemSpeechExit_Click(object sender, System.EventArgs e)
		{
			// The Exit item only hides the form through HideForm.
			HideForm();
		}

		

		//create all the menus and submenus as grammar in real-time
		private void hookMenu(IntPtr hMnu)
		{

			// The command-mode grammar is loaded first, and the menu-built grammar is then added
			// through SAPIGrammarFromArrayList.
			SAPIGrammarFromFile("XMLCommandMode.xml");

			// A count of 0 skips everything after the grammar load, so the caption keeps its old
			// text.
			int menuCount = GetMenuItemCount(hMnu);
			int hittingNo =0;

			if (menuCount != 0) //if not 0
			{																     					            
				// Each menu string is read into a 50-character buffer, so longer captions arrive
				// truncated.
				StringBuilder str = new StringBuilder(50);
				ArrayList commands = new ArrayList();
				int execResult;

				command c = new command();

				for (execResult = 0; execResult < menuCount; ++execResult) //==length
				{
					// Separators and other items with no text come back as an empty string and are
					// skipped below.
					GetMenuString(hMnu,execResult,str,50,-1);

					if (str.ToString() != "")
					{
						c.ruleName = str.ToString();
						// The rule name is the single character after the first '&'. With no '&',
						// IndexOf returns -1 and the first character is used instead. For example,
						// "&Open...\tCtrl+O" gives rule "O".
						c.ruleName = c.ruleName[c.ruleName.IndexOf('&') + 1].ToString() ;
						c.phrase = str.ToString();
						
						
							
						if (c.phrase.IndexOf('&') != -1) 
						{
							// The phrase is cleaned in three steps. The first '&' is removed, then
							// everything from the first tab is cut, then everything from the first
							// '.' is cut. "&Open...\tCtrl+O" becomes "Open...\tCtrl+O", then
							// "Open...", then "Open".
							c.phrase = c.phrase.Remove(c.phrase.IndexOf('&'),1);
						}

						if (c.phrase.IndexOf('\t') != -1)
						{
							c.phrase = c.phrase.Remove(c.phrase.IndexOf('\t'),c.phrase.Length - c.phrase.IndexOf('\t'));
						}

						if (c.phrase.IndexOf('.') != -1)								
						{
							c.phrase = c.phrase.Remove(c.phrase.IndexOf('.'),c.phrase.Length - c.phrase.IndexOf('.'));
						}

						commands.Add(c);

						// hittingNo counts only items with non-empty text and is shown in the
						// caption as "Menu... n".
						hittingNo = hittingNo + 1;
						
					}

				}

				this.SAPIGrammarFromArrayList(commands);
				this.textBoxSpeechText.Text = "Menu... " + hittingNo.ToString();

			}
			
		}

		
		//reading sub menu of main menu items
		private void hookSubmenu(string menuLetter)
		{

			// The menu is read from whichever window is in the foreground, not necessarily this
			// form.
			IntPtr hWnd = GetForegroundWindow(); //get the main window

			IntPtr hMnu = GetMenu(hWnd); //get the handle for the main menu

			int menuCount = GetMenuItemCount(hMnu); //count of all the main menus
			StringBuilder str = new StringBuilder(50);
			IntPtr subMenu;
			string ltrStr;
			int j;

			if (menuCount != 0) //if not 0
			{
				for(j=0;j<menuCount;++j)
				{
					GetMenuString(hMnu,j,str,50,-1);
					ltrStr = str.ToString();
					// This uses the same mnemonic rule as hookMenu: the character after the first
					// '&', or the first character if there is none.
					ltrStr = ltrStr[ltrStr.IndexOf('&') + 1].ToString() ;
					if (menuLetter == ltrStr)	//if it's current menu that being showing up on the titlebar - highTitle
					{
						// Only the first top-level item whose letter matches is hooked, and the
						// loop then returns. If no item matches, no grammar changes.
						subMenu = GetSubMenu(hMnu,j);	//get the sub menu handle of the current item
						hookMenu(subMenu);	//update the current menus
						return;
					}
				}
				
				
			}
			
		}

		//this is a timer control to toggle the scroll look - always on
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			// Each tick sends a key press for keyHolding (flags 0) and then a key release (flag
			// 2), so every tick is one full keystroke.
			keybd_event(keyHolding,0,0 ,0);

			keybd_event(keyHolding,0, 2 ,0);
		}

		//event forward from the closed about form
		private void frmAbout1_Closed(object sender, System.EventArgs e)
		{
			// After the About form closes, speech returns to the activate grammar and the caption
			// is set to match.
			SAPIGrammarFromFile("XMLActivate.xml");
			frmAbout1 = null; //assign to null to free this resource
			textBoxSpeechText.Text = "Deactivate";
		}
		//event foward from the closed commands form
		private void frmCommands1_Closed(object sender, System.EventArgs e)
		{
			// When the commands form closes, speech stays in command mode rather than going back
			// to the activate grammar.
			SAPIGrammarFromFile("XMLCommandMode.xml");
			frmCommands1 = null; //assign to null to free this resource
			this.textBoxSpeechText.Text = "Activate";
		}

		//this routine updates the new limit for accuracy global variable
		private void frmAccuracyChange1_Closed(object sender, System.EventArgs e)
		{
			// A Tag of -1 leaves accuracyLimit unchanged, and any other int replaces it. For
			// example, a form that returns 70 sets the limit to 70.
			if (((int)frmAccuracyChange1.Tag) != -1)
			{
				accuracyLimit = (int)(frmAccuracyChange1.Tag);
			}
		}

		//event foward from the closed profile form
		private void frmProfileChange1_Closed(object sender, System.EventArgs e)
		{
			// Closing the profile form resets speech to the activate grammar and resets the
			// accuracy caption.
			SAPIGrammarFromFile("XMLActivate.xml");
			this.textBoxSpeechText.Text = "Deactivate";
			this.textBoxSpeechAccuracy.Text = "Accuracy 0%";
		}
		//event agent loaded for the image object
		private void agent_Loade()
		{

			// appPath is set here, before any handler that builds file names from it.
			this.appPath = Application.StartupPath + @"\";//get the current path the exe is running from
			// initSAPI must run before SAPIGrammarFromFile so a recognition context exists to load
			// the grammar into.
			initSAPI(); //init the SAPI 5.1
			
			SAPIGrammarFromFile("XMLActivate.xml");
			textBoxSpeechText.Text = "Deactivate";

			try
			{
				//assign drive path to windows to load all the characters
				string msAgentchr = Path.Combine(Environment.GetEnvironmentVariable("windir") + @"\msagent\chars\", options.CharacterName);
				// On failure, agent1Started is cleared, but agent1 keeps whatever it held before.
				axAgent1.Characters.Load("agentAssistant", msAgentchr);
			
				agent1 = axAgent1.Characters.Character("agentAssistant");
				//under pictureBox99x105
				agent1.Left  =  (short)(pictureBoxSpeech.Location.X+20);
				agent1.Top = (short)(pictureBoxSpeech.Location.Y);
				agent1.Show(false);
				agent1.Play("Greet");
				agent1.Play("Explain");
				agent1.Speak("Welcome to briletor. I'm under your command.","");
				agent1.Play("Acknowledge");
				agent1.Speak("just activate me when ever you want...","");
				agent1.Play("Wave");

				if (showCharacter == false)
				{
					agent1.Hide(false); //hide the agent from the options menu
				}

				// The built-in Agent popup menu is turned off, so a right-click goes only through
				// axAgent1_ClickEvent to contextMenuMain.
				agent1.AutoPopupMenu = false;

				agent1Started = true; //flag that agent started

			}
			catch
			{
				agent1Started = false;
				MessageBox.Show("Error loading character", "Error - character");
			}
		}

		//event foward from the closed commands form
		private void frmFavorites1_Closed(object sender, System.EventArgs e)
		{
			SAPIGrammarFromFile("XMLCommandMode.xml");
			// When the favorites form closes, speech goes back to command mode and the caption
			// shows "Activate".
			frmFavorites1 = null; //assign to null to free this resourc in .net environment
			this.textBoxSpeechText.Text = "Activate";
		}

		//this event handler is to flip the flag that turn the agent on or off
		//also send the sync method to the global declared agent instance
		private void menuItemHideCharacter_Click(object sender, System.EventArgs e)
		{
			// The menu caption is the toggle state. "Show Character" means the character is
			// currently hidden.
			if (menuItemHideCharacter.Text == "Show Character")
			{
				menuItemHideCharacter.Text = "Hide Character";
				this.showCharacter = true;
				if (agent1 != null) //if not null
				{
					agent1.Show(false);
				}
				else
				{
					// With no agent loaded, the preference is still switched on and saved below;
					// only the message warns.
					MessageBox.Show("There is no agent loaded...\nYou will need to load agent first.","Error - character");
				}
			}
			else
			{
				menuItemHideCharacter.Text = "Show Character";
				this.showCharacter = false;
				if (agent1 != null)
				{
					// Queued animations and speech are stopped before hiding, so the character
					// does not keep playing while hidden.
					agent1.StopAll("");
					agent1.Hide(false);
				}
			}	
			// The option is saved on every click, whether or not an agent is loaded.
			options.ShowCharacter = showCharacter;
			
		}

		/// <summary>
		/// Clears the tree and rebuilds the six fixed root nodes, each with the same normal and
		/// selected image index. It then sets bTreeViewModified, so the next SavePhotoLibrary
		/// writes them out.
		/// </summary>
		private void OriginalTreeNodes()
		{
			treeViewPhotoList.Nodes.Clear();
			TreeNode myPhotoTreeNode = new TreeNode("My Photo List");
			myPhotoTreeNode.ImageIndex = 8;
			myPhotoTreeNode.SelectedImageIndex = 8;
			treeViewPhotoList.Nodes.Add(myPhotoTreeNode);
			myPhotoTreeNode = new TreeNode("Auto Photo List");
			myPhotoTreeNode.ImageIndex = 9;
			myPhotoTreeNode.SelectedImageIndex = 9;
			treeViewPhotoList.Nodes.Add(myPhotoTreeNode);	      
			myPhotoTreeNode = new TreeNode("Audio Video");
			myPhotoTreeNode.ImageIndex = 69;
			myPhotoTreeNode.SelectedImageIndex = 69;
			treeViewPhotoList.Nodes.Add(myPhotoTreeNode);
			myPhotoTreeNode = new TreeNode("New Photos");
			myPhotoTreeNode.ImageIndex = 52;
			myPhotoTreeNode.SelectedImageIndex = 52;
			treeViewPhotoList.Nodes.Add(myPhotoTreeNode);
			myPhotoTreeNode = new TreeNode("Search Results");
			myPhotoTreeNode.ImageIndex = 16;
			myPhotoTreeNode.SelectedImageIndex = 16;
			treeViewPhotoList.Nodes.Add(myPhotoTreeNode);
			myPhotoTreeNode = new TreeNode("Recycle Bin");
			myPhotoTreeNode.ImageIndex = 14;
			myPhotoTreeNode.SelectedImageIndex = 14;
			treeViewPhotoList.Nodes.Add(myPhotoTreeNode);
			bTreeViewModified = true;
		}

		/// <summary>
		/// Loads the photo tree from photoLibraryFileName. A non-zero result or an exception resets
		/// the tree to the default roots and regenerates the auto list.
		/// </summary>
		private void LoadPhotoLibrary()
		{
			try
			{
				if (File.Exists(photoLibraryFileName))
				{
					treeViewPhotoList.Nodes.Clear();
					int result = TreeViewManager.LoadTreeView(treeViewPhotoList, photoLibraryFileName);

					if (result != 0)
					{
						MessageBox.Show("The photos are not loaded correctly. The photo library file might have corrupted.", "Load warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
						OriginalTreeNodes();
						GenerateAutoListNodes();
					}
				}
				else 
				{
					// With no library file, the tree is not cleared; only the auto list nodes are
					// generated on top of whatever it holds.
					GenerateAutoListNodes();
				}
			}
			catch(Exception e)
			{
				OriginalTreeNodes();
				GenerateAutoListNodes();
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:LoadPhotoLibrary - " + e.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:LoadPhotoLibrary - Error");
				MessageBox.Show("The photos are not loaded correctly. The photo library file might have corrupted.", "Load warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Writes the tree only when bTreeViewModified is set. Errors are logged and not shown to
		/// the user.
		/// </summary>
		private void SavePhotoLibrary()
		{
			try
			{
				if(bTreeViewModified)
				{
					// The flag is cleared before the write, so any change made after this point
					// marks the tree dirty again.
					bTreeViewModified = false;
					TreeViewManager.SaveTreeView(treeViewPhotoList, photoLibraryFileName);
				}
			}
			catch(Exception e)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:SavePhotoLibrary - " + e.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:SavePhotoLibrary - Error");
			}
		}

		private void listViewPhotoList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			try
			{
				// bFromPreview is set by photoPreview_SelectedImageChanged just before it changes
				// a check box. The ItemCheck event that change raises is consumed here, so the
				// selection is not pushed back to the preview.
				if(bFromPreview)
				{
					bFromPreview = false;
					return;
				}

				CheckToolBarUpDownState();

				// bFromListView is set before selecting or deselecting in the preview, so
				// photoPreview_SelectedImageChanged ignores the echo from this change.
				bFromListView = true;
				if(e.NewValue == CheckState.Checked)
				{
					this.photoPreview.SelectImage(e.Index);
				}
				else
				{
					this.photoPreview.DeselectImage(e.Index);
				}
	
				this.photoPreview.CurrentIndex = e.Index;
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:listViewPhotoList_ItemCheck - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:listViewPhotoList_ItemCheck - Error");
			}
		}

		private void listViewPhotoList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The preview follows the list only for a single selection; selecting several items or
			// none leaves its current index as it was.
			if(listViewPhotoList.SelectedIndices.Count == 1)
			{
				this.photoPreview.CurrentIndex = listViewPhotoList.SelectedIndices[0];
			}		
		}

		private void listViewManager_ColumnSorted(object sender, System.EventArgs e)
		{
			// After a column sort the preview is rebuilt from the list view, so preview indexes
			// keep matching list item indexes.
			PopulatePreViewFromListView();
		}

		private void listViewPhotoList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// The context menu state and focused control are updated on every mouse-up, not
				// only on right-clicks.
				contextMenuState = ContextMenuState.MenuStateListView;
				focusedControl = FocusedControl.ListView;
				if(e.Button == MouseButtons.Right)
				{
					// With nothing selected, SelectedItems[0] throws, the catch logs it, and no
					// menu is shown.
					selectedListItem = this.listViewPhotoList.SelectedItems[0];
					contextMenuAlbum.Show(listViewPhotoList, listViewPhotoList.PointToClient(Cursor.Position));
				}
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:listViewPhotoList_MouseUp - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:listViewPhotoList_MouseUp - Error");
			}
		}
		
	
		private void treeViewPhotoList_MouseDown(object sender,  MouseEventArgs e)
		{
		}

		private void treeViewPhotoList_MouseUp(object sender,  MouseEventArgs e)
		{
			try
			{
				focusedControl = FocusedControl.TreeView;
				contextMenuState = ContextMenuState.MenuStateTreeView;
				if(e.Button == MouseButtons.Right)
				{
					// The node under the pointer becomes selectedTreeNode even when the click
					// lands on empty space, which gives null and shows no menu.
					selectedTreeNode = treeViewPhotoList.GetNodeAt(e.X,e.Y);
					if(selectedTreeNode != null)
					{
						// These four image indexes include 14, the one OriginalTreeNodes gives the
						// Recycle Bin root. They pick the recycle bin menu state; both branches
						// show the same menu with a different state.
						if(selectedTreeNode.ImageIndex == 13 || selectedTreeNode.ImageIndex == 17 || selectedTreeNode.ImageIndex == 14 || selectedTreeNode.ImageIndex == 15)
						{
							contextMenuState = ContextMenuState.MenuStateRecycleBin;
							contextMenuAlbum.Show(treeViewPhotoList, treeViewPhotoList.PointToClient(Cursor.Position));
						}
						else
						{
							contextMenuState = ContextMenuState.MenuStateTreeView;
							contextMenuAlbum.Show(treeViewPhotoList, treeViewPhotoList.PointToClient(Cursor.Position));
						}
					}
				}
				else if(e.Button == MouseButtons.Left)
				{
					// A left mouse-up that ends an expand click is swallowed once, so expanding a
					// node does not also load its photos.
					if(bIsExpanding == true)
					{
						bIsExpanding = false;
						return ;
					}

					TreeNode tn = treeViewPhotoList.GetNodeAt(e.X,e.Y);
					
					// Clicking the node that is already selected does nothing, so the list and
					// preview are not rebuilt.
					if(tn == null || selectedTreeNode == tn)
					{
						return ;
					}
					selectedTreeNode = tn;
					treeViewPhotoList.SelectedNode = tn;
					// Image indexes 8, 9 and 69 are the ones OriginalTreeNodes gives the My Photo
					// List, Auto Photo List and Audio Video roots. Clicking those nodes selects
					// them without filling the list and preview.
					if(tn.ImageIndex != 9 && tn.ImageIndex != 8 && tn.ImageIndex != 69)
					{
						PopulateListViewPreView(tn);
						SaveOrganizeState();
					}
				}
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_MouseUp - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_MouseUp - Error");
			}
		}

		private void treeViewPhotoList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// No tooltip is updated while any of these mouse buttons is held, for example
				// during a drag.
				if
                    (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle)
				{
					return ;
				}
			

				TreeNode node = treeViewPhotoList.GetNodeAt(e.X, e.Y);
			

				if(node != null)
				{
					bool photo = true;
					// Nodes with these image indexes are counted as clips rather than photos in
					// the tooltip text.
					if(node.ImageIndex == 70 || node.ImageIndex == 68 || node.ImageIndex == 69)
					{
						photo = false;
					}

					if(node.ImageIndex == 10 || node.ImageIndex == 17 || node.ImageIndex == 14 || node.ImageIndex == 15 || node.ImageIndex == 18 || node.ImageIndex == 19 || node.ImageIndex == 20 || node.ImageIndex == 21 ||  node.ImageIndex == 51 || node.ImageIndex == 6 || node.ImageIndex == 11 || node.ImageIndex == 52 || node.ImageIndex == 70 || node.ImageIndex == 68 || node.ImageIndex == 69)
					{
						int count = 0;
						// CountPhotoInFolder fills count through the ref argument. The text
						// follows the count: 0 gives "No Photo", 1 gives "1 Photo" and 5 gives "5
						// Photos", with "Clip" wording in the clip case.
						CountPhotoInFolder(node, ref count);
						string no;
						if(photo)
						{
							if(count > 1)
							{
								no = count.ToString() + " Photos";
							}
							else if(count == 1)
							{
								no = "1 Photo";
							}
							else
							{
								no = "No Photo";
							}
						}
						else
						{
							if(count > 1)
							{
								no = count.ToString() + " Clips";
							}
							else if(count == 1)
							{
								no = "1 Clip";
							}
							else
							{
								no = "No Clip";
							}
						}
						toolTipInfo.SetToolTip(this.treeViewPhotoList,no);
						toolTipInfo.Active = true;  
					}
					else if(node.ImageIndex == 46)
					{
						// Nodes with image index 46 are counted by their text through
						// CountPhotoInYearFolder instead of by walking child nodes.
						int count = this.CountPhotoInYearFolder(node.Text);
						string no;

						if(photo)
						{
							if(count > 1)
							{
								no = count.ToString() + " Photos";
							}
							else if(count == 1)
							{
								no = "1 Photo";
							}
							else
							{
								no = "No Photo";
							}
						}
						else
						{
							if(count > 1)
							{
								no = count.ToString() + " Clips";
							}
							else if(count == 1)
							{
								no = "1 Clip";
							}
							else
							{
								no = "No Clip";
							}
						}
						toolTipInfo.SetToolTip(this.treeViewPhotoList,no);
						toolTipInfo.Active = true;  
					}					
					else
					{	
						// Any other node turns the tooltip off rather than leaving the previous
						// count showing.
						toolTipInfo.Active = false;  
					}
				}
				else
				{
					toolTipInfo.Active = false;  
				}
				
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_MouseMove - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_MouseMove - Error");
			}
		}

		private void treeViewPhotoList_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				if(e.Node != null)
				{
					// bIsExpanding makes the next left mouse-up in treeViewPhotoList_MouseUp
					// return early. For these image indexes it is cleared again, so a click that
					// expands them still loads their contents.
					bIsExpanding = true;
					if(e.Node.ImageIndex == 18 || e.Node.ImageIndex == 19 || e.Node.ImageIndex == 20 || e.Node.ImageIndex == 21 || e.Node.ImageIndex == 51 || e.Node.ImageIndex == 11)
					{
						bIsExpanding = false;
					}

					bool collapse = true;

					// The node collapses again when every child has the image index
					// SEE_MASK_INVOKELIST. A node with no children also collapses, because
					// collapse starts as true.
					for(int i = 0; i < e.Node.Nodes.Count; i++)
					{
						if(e.Node.Nodes[i].ImageIndex != SEE_MASK_INVOKELIST)
						{
							collapse = false;
							break;
						}
					}

					if(collapse == true)
					{
						e.Node.Collapse();
					}
				}
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_AfterExpand - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_AfterExpand - Error");
			}
		}

		private void treeViewPhotoList_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			try
			{
				// Only nodes with image index 11 may be renamed; every other node's edit is
				// cancelled before it starts.
				if(e.Node.ImageIndex != 11)
				{
					e.CancelEdit = true;
				}
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_BeforeLabelEdit - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_BeforeLabelEdit - Error");
			}
		}

		private void treeViewPhotoList_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{    
			try
			{
				// An empty or cancelled label (null) is rejected, so a node name can never become
				// empty. A valid rename marks the tree for saving.
				if(e.Label != null && e.Label.Length > 0)
				{
					e.Node.Text = e.Label;
					bTreeViewModified = true;
				}
				else
				{
					e.CancelEdit = true;
				}
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_AfterLabelEdit - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_AfterLabelEdit - Error");
			}
		}

		private void listViewPhotoList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{    
			try
			{
				if(e.Label != null && e.Label.Length > 0)
				{
					// The edited label is read as a numeric rating. Text that is not a number
					// makes Convert.ToInt32 throw, which lands in the catch and is only logged.
					int rating = Convert.ToInt32(e.Label);
					ChangeListViewPhotoRating(rating, e.Item);
					bTreeViewModified = true;
				}
				else
				{
					e.CancelEdit = true;
				}
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:treeViewPhotoList_AfterLabelEdit - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:treeViewPhotoList_AfterLabelEdit - Error");
			}
		}


		private void ShowImageFullScreen(ImageEntry entry)
		{
			try
			{
				if(entry == null)
				{
					return;
				}

				// The full-size photo is created on demand if it does not already exist.
				if(entry.PhotoCreated == false)
				{
					entry.CreatePhoto();
				}

				PhotoFullScreenForm photoDialog = new PhotoFullScreenForm(entry.Photo, entry.Rotation);
				photoDialog.ShowDialog();
				// The photo is disposed once the modal dialog closes, and PhotoCreated is reset so
				// the next full-screen view creates it again.
				entry.Photo.Dispose();
				entry.PhotoCreated = false;
			}
			catch(Exception e)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:ShowImageFullScreen - " + e.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:ShowImageFullScreen - Error");
			}
		}

		private void photoPreview_ImageClicked(object sender, ImageChangedArgs e)
		{
			ShowImageFullScreen(e.Entry);
		}

		private void photoPreview_ImageIndexChanged(object sender, ImageChangedArgs e)
		{
			// Only a real change of index is handled. The tracker follows the preview only when
			// FitToPage is off, and undo and redo history is cleared for the new image.
			if(e.Index != photoPreview.CurrentIndex)
			{
				if(photoPreview.FitToPage == false)
				{
					photoTacker.SelectImage(e.Index);
				}
				
				ClearRedoUndo();
			}
		}

		private void photoPreview_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void photoPreview_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void photoPreview_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				contextMenuState = ContextMenuState.MenuStatePhotoPreview;
				focusedControl = FocusedControl.PhotoPreview;
			
				// The menu appears only on a right-click with at least one item selected, but the
				// state and focus are updated on any mouse-up.
				if(e.Button == MouseButtons.Right && SelectedItemCount() > 0)
				{      
					contextMenuAlbum.Show(this.photoPreview, this.photoPreview.PointToClient(Cursor.Position));
				}
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:photoPreview_MouseUp - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:photoPreview_MouseUp - Error");
			}
		}

		private void photoPreview_SelectedImageChanged(object sender, ImageChangedArgs e)
		{
			try
			{
				// This change came from listViewPhotoList_ItemCheck, so the flag is consumed and
				// the list is not updated again.
				if(bFromListView)
				{
					bFromListView =false;
					return;
				}

				// The check box is written only when it differs from the preview. bFromPreview
				// makes the ItemCheck event this raises return early.
				if(listViewPhotoList.Items[e.Index].Checked != e.Selected)
				{
					bFromPreview = true;
					listViewPhotoList.Items[e.Index].Checked = e.Selected;	
					listViewPhotoList.Items[e.Index].EnsureVisible();
				}

				// Property and rotate are enabled only with exactly one selected item, or when the
				// preview size is ViewLargest.
				if(this.SelectedItemCount() == 1 || photoPreview.PreviewSize == ViewLargest)
				{
					imageButtonProperty.Enabled = true;
					xpButtonRotate.Enabled = true;
				}
				else
				{
					imageButtonProperty.Enabled = false;
					xpButtonRotate.Enabled = false;
				}	
			}
			catch(Exception ee)
			{
				fileLogger.Log(Level.Debug, "PhotoAlbumWindow:photoPreview_SelectedImageChanged - " + ee.ToString());
				fileLogger.Log(Level.Exception, "PhotoAlbumWindow:photoPreview_SelectedImageChanged - Error");
			}
		}
	}
}

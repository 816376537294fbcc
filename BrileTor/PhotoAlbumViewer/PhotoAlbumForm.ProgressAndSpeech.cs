/*
 * Finishes background work on the album form and handles its speech features. Each end step resets
 * the title, progress bar, cancel button and status text. When a save or save-as flag is set, the
 * end step raises the matching saved event for the active view's document, then refreshes its
 * views, previews, menus and layer list. A failed save clears both flags so the end step reports
 * nothing, and cancel signals the abort event. Speech setup builds the shared recognizer context,
 * grammar and voice once, and grammar rules then come from a file or from a phrase list.
 */
using System;
using System.Xml.XPath;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using BrileTor.SystemFramework.Logging;
using BrileTor.ExtendedInterface;
using BrileTor.GraphicObjects;
using BrileTor.PhotoAlbum;
using BrileTor.PhotoDialog;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// Application class
	/// </summary>
	public partial class PhotoAlbumForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter, BrileTor.SystemFramework.IProgressCallback
	{
		private void DoEnd()
		{
			this.Text = "Photo-Essence PhotoAlbum";
			m_ProgressBar.Value = 0;
			m_ProgressBar.Visible = false;
			cancelButton.Visible = false;
			statusBarPanelStatus.Text = "Ready";

			ZenteTixView activeView = (ZenteTixView)this.ActiveMdiChild; 
			if (activeView != null)
			{
				ZenteTixDoc doc = activeView.Document;
				if (doc != null)
				{
					// Save-as is checked first, and each flag is cleared after its event so a
					// later end step does not report it again.
					if (bSavedAs)
					{
						ImageSavedArgs re = new ImageSavedArgs(doc.FullName);
						this.OnImageSavedAs(re);
						bSavedAs = false;
					}
					else if (bSaved)
					{	
						if (doc.ImageEntry != null)
						{
							GraphicPage graphicPage = doc.GetCurrentPage();

							// The saved bitmap is read from the first object on the current page's
							// first layer.
							GraphicLayer graphicLayer = graphicPage.GetLayerAt(0);
							GraphicImage graphicImage = (GraphicImage)graphicLayer.GetObjectAt(0);

							ImageSavedArgs re = new ImageSavedArgs(graphicImage.Bitmap, doc.ImageEntry.Selected, doc.ImageEntry);
							this.OnImageSaved(re);
						}
						else
						{
							// A document without an image entry is reported the same way as
							// save-as, by its full name.
							ImageSavedArgs sv = new ImageSavedArgs(doc.FullName);
							this.OnImageSavedAs(sv);
						}
						bSaved = false;
					}
					doc.UpdateAllViews(null, null);
					this.Preview_AddImages(doc);
					this.Menu_UpdateMainMenu();
					this.CheckPageMenuItemState();
					this.PopulateLayerListViewBox();
				}
			}
			// The running flag is cleared only after the document refresh has finished.
			isThreadRunning = false;
		}
		
		/// <summary>
		/// Unlike DoEnd, this leaves the progress bar visible and does not touch the document or
		/// the save flags.
		/// </summary>
		private void DoPreviewEnd()
		{
			this.Text = "Photo-Essence PhotoAlbum";
			m_ProgressBar.Value = 0;
			cancelButton.Visible = false;
			statusBarPanelStatus.Text = "Ready";
			isThreadRunning = false;
		}	

		// A save that failed is not reported as saved when the work ends.
		private void DoSaveFailed()
		{
			bSaved = false;
			bSavedAs = false;
			MessageBox.Show("The file cannot be saved", "BrileTor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void UpdateStatusText()
		{
			// Integer arithmetic, multiplied before dividing: Minimum 0, Maximum 200, Value 50
			// gives 5000/200 = 25, so the title ends " - 25% complete".
			this.Text = titleRoot + string.Format(" - {0}% complete", m_ProgressBar.Value * 100/ (m_ProgressBar.Maximum - m_ProgressBar.Minimum));
		}

		private void AbortWork()
		{
			this.abortEvent.Set();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			AbortWork();
		}

		private void Speak(string text)
		{
			Voice.Speak(text, SpFlags);
		}

		/// <summary>
		/// Sets up speech once: the shared recognizer's context, whose recognitions go to
		/// RecoContext_Recognition, its grammar (filled by SAPIGrammarFromFile) and the voice.
		/// </summary>
		private void initSAPI()
		{
			// Later calls return here, so the context and its handler are created only once.
			if (objRecoContext != null)
				return;
			objRecoContext = new SpeechLib.SpSharedRecoContext();
			objRecoContext.Recognition += new SpeechLib._ISpeechRecoContextEvents_RecognitionEventHandler(RecoContext_Recognition);
			grammar = objRecoContext.CreateGrammar(0);
			Voice = new SpeechLib.SpVoice();
			// The asynchronous flag lets Speak return without waiting for speech to finish.
			SpFlags = SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync;
		}

		private void SAPIGrammarFromFile(string FileName)
		{
			try
			{
				// The file path is appPath joined directly to FileName. A load failure is logged,
				// not rethrown.
				grammar.CmdLoadFromFile(appPath + FileName, SpeechLib.SpeechLoadOption.SLODynamic);
				grammar.CmdSetRuleIdState(0, SpeechLib.SpeechRuleState.SGDSActive);
			}
			catch
			{
				fileLogger.Log(Level.Exception, "Error loading file " + FileName + "\n");
			}
		}
		
		private void SAPIGrammarFromArrayList(ArrayList phraseList)
		{
			// Unused but required to be passed in
			object propValue = "";

			for(int i = 0; i < phraseList.Count; i++)
			{
				command word = (command)phraseList[i];
				//Create a new Rule.
				rule = grammar.Rules.Add(word.ruleName, SpeechLib.SpeechRuleAttributes.SRATopLevel, i+100);
				state = rule.InitialState;
				//Add the text...
				propValue = "";
				state.AddWordTransition(null, word.phrase, " ", SpeechLib.SpeechGrammarWordType.SGLexical, "", 0, ref propValue, 1.0F );
				
				//After changing a grammar you must commit changes else risk an exception!!!
				grammar.Rules.Commit();
				grammar.CmdSetRuleState(word.ruleName, SpeechLib.SpeechRuleState.SGDSActive);
			}
		}
	}
}

/*
 * Turns each SAPI speech-recognition result into an action on this window or on the desktop. The
 * matched grammar rule name is looked up in a lazily built table of command numbers. A large
 * switch then calls view methods, opens helper forms, passes a new grammar file to
 * SAPIGrammarFromFile, or synthesizes keystrokes with keybd_event. A confidence gate, measured
 * against the best confidence seen so far, decides whether anything happens at all. State carries
 * across recognitions: bMenuSelected records that an Alt+letter menu is open, firstRecognition
 * keeps the last spelled letter for a later correction, and cases 94 and 95 hold and then release
 * Alt over two utterances.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.IO;
using System.Collections;

using AxAgentObjects;
using SpeechLib;

namespace BrileTor.PhotoAlbum
{
	partial class PhotoAlbumWindow
	{
		#region Speech Recognition

		// Win32 keybd_event flag and virtual-key codes (winuser.h) for the keystrokes below.
		private const int KEYEVENTF_KEYUP = 0x2;
		/// <summary>
		/// keybd_event takes a byte virtual-key code. Letters and digits elsewhere are sent as Keys
		/// values or as characters cast to byte, which works because their virtual-key codes equal
		/// the uppercase ASCII codes ('B' is 0x42).
		/// </summary>
		private const byte VK_BACK = 0x08, VK_TAB = 0x09, VK_RETURN = 0x0D, VK_SHIFT = 0x10, VK_CONTROL = 0x11,
			VK_ESCAPE = 0x1B, VK_PRIOR = 0x21, VK_LEFT = 0x25, VK_UP = 0x26, VK_RIGHT = 0x27, VK_DOWN = 0x28,
			VK_LWIN = 0x5B, VK_MULTIPLY = 0x6A, VK_ADD = 0x6B, VK_SUBTRACT = 0x6D, VK_DIVIDE = 0x6F,
			VK_F4 = 0x73, VK_F7 = 0x76, VK_OEM_PLUS = 0xBB, VK_OEM_PERIOD = 0xBE;

		/// <summary>
		/// Maps grammar rule names to the command numbers used by the switch below. Keys are exact,
		/// case-sensitive strings under the default Hashtable comparer. The table is static, so it
		/// is filled once per process and shared by every PhotoAlbumWindow. Names and numbers must
		/// stay in step with the case labels. A rule name missing from the table takes the
		/// single-letter path at the end of the handler instead.
		/// </summary>
		static Hashtable menuCommandTable;

		/// <summary>
		/// Handler for a SAPI Recognition event. StreamNumber, StreamPosition and RecognitionType
		/// are never read. Everything comes from the result's PhraseInfo: the first element's
		/// confidence, the full text, and the name of the matched rule. Each utterance first passes
		/// a confidence gate and is echoed by the agent, and only then is it dispatched by rule
		/// name.
		/// </summary>
		public void RecoContext_Recognition(int StreamNumber,
		                                    object StreamPosition, SpeechRecognitionType RecognitionType,
		                                    ISpeechRecoResult e)
		{
			// The table is filled on the first recognition rather than at construction, and every
			// later call reuses it.
			if (menuCommandTable == null)
			{
				menuCommandTable = new Hashtable();
				// Numbers 0-7 call this window's own methods for switching views, moving through
				// view history and printing.
				menuCommandTable["OrganizeView"] = 0;
				menuCommandTable["CalendarView"] = 1;
				menuCommandTable["ContactView"] = 2;
				menuCommandTable["SearchView"] = 3;
				menuCommandTable["SpeechView"] = 4;
				menuCommandTable["Backward"] = 5;
				menuCommandTable["Foreward"] = 6;
				menuCommandTable["Print"] = 7;

				// Numbers 8-17 open a main menu with an Alt+letter keystroke and set
				// bMenuSelected.
				menuCommandTable["File"] = 8;
				menuCommandTable["Edit"] = 9;
				menuCommandTable["Page"] = 10;
				menuCommandTable["Layer"] = 11;
				menuCommandTable["Image"] = 12;
				menuCommandTable["Effects"] = 13;
				menuCommandTable["Tools"] = 14;
				menuCommandTable["View"] = 15;
				menuCommandTable["Windows"] = 16;
				menuCommandTable["Helps"] = 17;

				// Numbers 18-66 are menu commands. Most send a Ctrl or Ctrl+Shift shortcut after
				// closing any menu left open by 8-17, and some only update the status text.
				menuCommandTable["New"] = 18;
				menuCommandTable["Open"] = 19;
				menuCommandTable["Browse"] = 20;
				menuCommandTable["Revert"] = 21;
				menuCommandTable["Save"] = 22;
				menuCommandTable["SaveAs"] = 23;
				menuCommandTable["PrintPreview"] = 24;
				menuCommandTable["PageSetup"] = 25;
				menuCommandTable["EMailOptions"] = 26;
				menuCommandTable["Send"] = 27;
				menuCommandTable["Close"] = 28;
				menuCommandTable["Exit"] = 29;

				menuCommandTable["BrightnessContrast"] = 30;
				menuCommandTable["RedEyeCorrection"] = 31;
				menuCommandTable["Blur"] = 32;
				menuCommandTable["Sharpen"] = 33;
				menuCommandTable["Smooth"] = 34;

				menuCommandTable["Select"] = 35;
				menuCommandTable["SelectAll"] = 36;
				menuCommandTable["DeselectAll"] = 37;
				menuCommandTable["Line"] = 38;
				menuCommandTable["Polyline"] = 39;
				menuCommandTable["Arc"] = 40;
				menuCommandTable["Sketch"] = 41;
				menuCommandTable["Box"] = 42;
				menuCommandTable["Polygon"] = 43;
				menuCommandTable["Circle"] = 44;
				menuCommandTable["Ellipse"] = 45;
				menuCommandTable["Text"] = 46;

				menuCommandTable["SpellCheck"] = 47;
				menuCommandTable["Fit"] = 48;
				menuCommandTable["ActualSize"] = 49;
				menuCommandTable["ZoomIn"] = 50;
				menuCommandTable["ZoomOut"] = 51;
				menuCommandTable["AutoPlay"] = 52;
				menuCommandTable["StopPlay"] = 53;
				menuCommandTable["Animation"] = 54;
				menuCommandTable["StopAnimation"] = 55;
				menuCommandTable["ShowGridLines"] = 56;
				menuCommandTable["ShowRulers"] = 57;
				menuCommandTable["ShowToolbar"] = 58;
				menuCommandTable["ShowStatusbar"] = 59;
				menuCommandTable["ShowPreviewPane"] = 60;
				menuCommandTable["FullScreen"] = 61;
				menuCommandTable["Options"] = 62;

				menuCommandTable["Cascade"] = 63;
				menuCommandTable["HorizontalTile"] = 64;
				menuCommandTable["VerticalTile"] = 65;
				menuCommandTable["ArrangeIcons"] = 66;

				// Numbers 67-86 control the listener, the Start menu, navigation keys, window
				// closing and the helper forms, and several of them swap the grammar file.
				menuCommandTable["Activate"] = 67;
				menuCommandTable["Deactivate"] = 68;
				menuCommandTable["Start"] = 69;
				menuCommandTable["Right"] = 70;
				menuCommandTable["Left"] = 71;
				menuCommandTable["Up"] = 72;
				menuCommandTable["Down"] = 73;
				menuCommandTable["Enter"] = 74;
				menuCommandTable["Escape"] = 75;
				menuCommandTable["PureEscape"] = 76;
				menuCommandTable["Tab"] = 77;
				menuCommandTable["ShiftTab"] = 78;
				
				menuCommandTable["CloseProgram"] = 79;

				menuCommandTable["ShowAbout"] = 80;
				menuCommandTable["CloseAbout"] = 81;

				menuCommandTable["ShowCommands"] = 82;
				menuCommandTable["CloseCommands"] = 83;
				menuCommandTable["ShowFavorites"] = 84;
				menuCommandTable["CloseFavorites"] = 85;
				menuCommandTable["CloseForm"] = 86;

				// For 87-92 the key sent is the first letter of the rule name itself, so renaming
				// one of these keys changes the keystroke ("Run" sends 'R').
				menuCommandTable["Programs"] = 87;
				menuCommandTable["Documents"] = 88;
				menuCommandTable["Settings"] = 89;
				menuCommandTable["Search"] = 90;
				menuCommandTable["Help"] = 91;
				menuCommandTable["Run"] = 92;

				// Numbers 93-107 cover launching programs, Alt+Tab switching, held arrow keys and
				// single keys.
				menuCommandTable["RunProgram"] = 93;
				menuCommandTable["SwitchProgram"] = 94;
				menuCommandTable["SwitchEnter"] = 95;

				menuCommandTable["HoldKey"] = 96;
				menuCommandTable["ReleaseKey"] = 97;
				menuCommandTable["HoldRight"] = 98;
				menuCommandTable["HoldLeft"] = 99;
				menuCommandTable["HoldUp"] = 100;
				menuCommandTable["HoldDown"] = 101;
				menuCommandTable["PageUp"] = 102;
				menuCommandTable["Yes"] = 103;
				menuCommandTable["No"] = 104;
				menuCommandTable["BackSpace"] = 105;
				menuCommandTable["ShutDown"] = 106;
				menuCommandTable["ActivateWithoutAnimation"] = 107;

				// Numbers 108-123 belong to the numeric state: entering it, then typing keypad
				// digits and operators.
				menuCommandTable["EnterNumericState"] = 108;
				menuCommandTable["Zero"] = 109;
				menuCommandTable["One"] = 110;
				menuCommandTable["Two"] = 111;
				menuCommandTable["Three"] = 112;
				menuCommandTable["Four"] = 113;
				menuCommandTable["Five"] = 114;
				menuCommandTable["Six"] = 115;
				menuCommandTable["Seven"] = 116;
				menuCommandTable["Eight"] = 117;
				menuCommandTable["Nine"] = 118;
				menuCommandTable["Plus"] = 119;
				menuCommandTable["Minus"] = 120;
				menuCommandTable["Div"] = 121;
				menuCommandTable["Mul"] = 122;
				menuCommandTable["Equal"] = 123;

				// Numbers 124-156 belong to the spelling state: entering it, typing letters and a
				// few symbols, and the "no" correction at 156.
				menuCommandTable["EnterAlphabeticState"] = 124;
				menuCommandTable["abcA"] = 125;
				menuCommandTable["abcB"] = 126;
				menuCommandTable["abcC"] = 127;
				menuCommandTable["abcD"] = 128;
				menuCommandTable["abcE"] = 129;
				menuCommandTable["abcF"] = 130;
				menuCommandTable["abcG"] = 131;
				menuCommandTable["abcH"] = 132;
				menuCommandTable["abcI"] = 133;
				menuCommandTable["abcJ"] = 134;
				menuCommandTable["abcK"] = 135;
				menuCommandTable["abcL"] = 136;
				menuCommandTable["abcM"] = 137;
				menuCommandTable["abcN"] = 138;
				menuCommandTable["abcO"] = 139;
				menuCommandTable["abcP"] = 140;
				menuCommandTable["abcQ"] = 141;
				menuCommandTable["abcR"] = 142;
				menuCommandTable["abcS"] = 143;
				menuCommandTable["abcT"] = 144;
				menuCommandTable["abcU"] = 145;
				menuCommandTable["abcV"] = 146;
				menuCommandTable["abcW"] = 147;
				menuCommandTable["abcX"] = 148;
				menuCommandTable["abcY"] = 149;
				menuCommandTable["abcZ"] = 150;
				menuCommandTable["At"] = 151;	
				menuCommandTable["UnderlLine"] = 152;	
				menuCommandTable["Dash"] = 153;	
				menuCommandTable["Dot"] = 154;	

				menuCommandTable["BackSlash"] = 155;
				
				menuCommandTable["AlphabeticStateNo"] = 156;

			}


			// Every step after table setup sits inside this try. Any exception ends the current
			// utterance, but keystrokes already sent stay sent.
			try
			{
				#region confidence
			
				// Only the first phrase element's confidence is used. accuracyMax is a running
				// maximum kept across calls. It is raised before scaling, so the newest result can
				// become the reference itself. With a max of 0.8, a result of 0.6 shows 75%. A
				// result of 0.9 raises the max and shows 100%.
				float confidence = (float)e.PhraseInfo.Elements.Item(0).EngineConfidence;
				if (accuracyMax < confidence)
				{
					accuracyMax = confidence;
				}
				// A negative engine confidence is clamped to 0 for display and gating. This
				// happens after the max update.
				if (confidence < 0)
					confidence = 0;
				// The value becomes a whole-number percentage of the best confidence seen,
				// truncated by the int cast: a ratio of 0.756 gives 75. This scaled value, not the
				// raw engine value, is later compared with accuracyLimit, so that limit is in
				// percent of the best so far.
				confidence = ((int)(confidence / accuracyMax * 100));
				// The accuracy readout is updated even when the utterance is then rejected.
				textBoxSpeechAccuracy.Text = "Accuracy " + confidence.ToString() + "%";

				#endregion

				// GetText(0, -1, true) returns all elements with replacements applied. The text is
				// lowercased so firstRecognition and the letter cases always see lowercase.
				string text = e.PhraseInfo.GetText(0, -1, true);
				text = text.ToLower();

				// Empty text or a relative confidence below accuracyLimit skips every command and
				// only plays the Decline animation.
				if ((text != "") && (confidence >= accuracyLimit))
				{
					// StopAll clears any queued agent actions, so the echo of this utterance is
					// not delayed behind earlier speech.
					agent1.StopAll("");
					agent1.Speak(text, "");

				
					// The Hashtable indexer returns null for a name it does not hold. That null
					// routes the utterance to the single-letter branch below.
					object valueCommandGoto = (e.PhraseInfo.Rule.Name != null) ? menuCommandTable[e.PhraseInfo.Rule.Name] : null;
					if (valueCommandGoto != null)
					{
						// The table holds boxed ints, so its values must stay int for this
						// unboxing cast to succeed.
						switch ((int)valueCommandGoto)
						{
							case 0: //OrganizeView
								textBoxSpeechText.Text = "Goto Organize View";
								this.GoToOrganizeView();
								break;
							case 1: //CalendarView
								textBoxSpeechText.Text = "Goto Calendar View";
								this.GoToCalendarView();
								break;
							case 2: //ContactView
								textBoxSpeechText.Text = "Goto Contact View";
								this.GoToContactView();
								break;
							case 3: //SearchView
								textBoxSpeechText.Text = "Goto Organize View";
								this.GoToSearchView();
								break;
							// SpeechView only changes the status text.
							case 4: //SpeechView
								textBoxSpeechText.Text = "Goto Organize View";
								break;
							case 5: //Backward
								textBoxSpeechText.Text = "Goto Previous View";
								GoToPreviousView();
								break;
							case 6: //Foreward
								textBoxSpeechText.Text = "Goto Next View";
								GoToNextView();
								break;
							case 7: //Print
								textBoxSpeechText.Text = "Print file";
								this.PrintPhotos();
								break;
							// The order is Alt down, letter down, Alt up, letter up, which
							// triggers the menu mnemonic. bMenuSelected tells the next shortcut
							// command that a menu is now open.
							case 8: //File
								textBoxSpeechText.Text = "File Menu";
								bMenuSelected = true;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.F, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.F, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 9: //Edit
								bMenuSelected = true;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.E, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.E, 0, KEYEVENTF_KEYUP, 0);
								textBoxSpeechText.Text = "Edit Menu";
								break;
							case 10: //Page
								bMenuSelected = true;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.P, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.P, 0, KEYEVENTF_KEYUP, 0);
								textBoxSpeechText.Text = "Page Menu";
								break;
							case 11: //Layer
								bMenuSelected = true;
								textBoxSpeechText.Text = "Layer Menu";
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.L, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.L, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 12: //Image
								textBoxSpeechText.Text = "Image Menu";
								bMenuSelected = true;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.I, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.I, 0, KEYEVENTF_KEYUP, 0);
								break;
							// Effects sends Alt+C rather than Alt+E, because case 9 already sends
							// Alt+E for Edit.
							case 13: //Effects
								textBoxSpeechText.Text = "Effect Menu";
								bMenuSelected = true;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.C, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.C, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 14: //Tools
								textBoxSpeechText.Text = "Tools Menu";
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.T, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.T, 0, KEYEVENTF_KEYUP, 0);
								bMenuSelected = true;
								break;
							case 15: //View
								textBoxSpeechText.Text = "View Menu";
								bMenuSelected = true;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.V, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.V, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 16: //Windows
								textBoxSpeechText.Text = "Windows Menu";							
								bMenuSelected = true;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.W, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.W, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 17: //Helps
								textBoxSpeechText.Text = "Help Menu";
								bMenuSelected = true;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event((byte)Keys.H, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.H, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 18: //New
								textBoxSpeechText.Text = "New";
								// A lone Alt tap closes the menu opened by an earlier Alt+letter
								// command, so the shortcut that follows goes to the window. The
								// flag is cleared, so the tap happens only once per opened menu.
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								// The modifier goes down before the letter and is released in the
								// same call, so no modifier stays held after the command.
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event((byte)Keys.N, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.N, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 19: //Open
								textBoxSpeechText.Text = "Open File";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event((byte)Keys.O, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.O, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 20: //Browse
								textBoxSpeechText.Text = "Browse Files";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event((byte)Keys.B, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.B, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 21: //Revert
								textBoxSpeechText.Text = "Revert file";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event((byte)Keys.R, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.R, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 22: //Save
								textBoxSpeechText.Text = "Save file";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event((byte)Keys.S, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.S, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 23: //SaveAs
								textBoxSpeechText.Text = "Save file to a different name";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								// Both Ctrl and Shift are held before S goes down. Ctrl+S alone is
								// Save in case 22.
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event(VK_SHIFT, 0, 0, 0);
								keybd_event((byte)Keys.S, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.S, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 24: //PrintPreview
								textBoxSpeechText.Text = "Print preview";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event(VK_SHIFT, 0, 0, 0);
								keybd_event((byte)Keys.P, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.P, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 25: //PageSetup
								textBoxSpeechText.Text = "Page setup";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event((byte)Keys.G, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.G, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 26: //EMailOptions
								textBoxSpeechText.Text = "Email options";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event((byte)Keys.L, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.L, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 27: //Send
								textBoxSpeechText.Text = "Send email";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}							
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event((byte)Keys.M, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.M, 0, KEYEVENTF_KEYUP, 0);
								break;
							// Close only dismisses a pending menu and sends no keystroke of its
							// own.
							case 28: //Close
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							// Exit and case 79 (CloseProgram) both just call HideForm.
							case 29: //Exit
								HideForm();
								break;
							// Numbers 30-34 use Ctrl+Shift+letter shortcuts. Each needs a letter
							// not already taken by another Ctrl+Shift command.
							case 30: //Brightness and Contrast
								textBoxSpeechText.Text = "Brightness and Constrast";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event(VK_SHIFT, 0, 0, 0);
								keybd_event((byte)Keys.C, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.C, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 31: //Red Eye Correction
								textBoxSpeechText.Text = "Red Eye Correction";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event(VK_SHIFT, 0, 0, 0);
								keybd_event((byte)Keys.R, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.R, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 32: //Blur
								textBoxSpeechText.Text = "Blur";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event(VK_SHIFT, 0, 0, 0);
								keybd_event((byte)Keys.B, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.B, 0, KEYEVENTF_KEYUP, 0);
								break;
							// Sharpen sends H and Smooth sends M, because Ctrl+Shift+S is already
							// SaveAs in case 23.
							case 33: //Sharpen
								textBoxSpeechText.Text = "Sharpen";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event(VK_SHIFT, 0, 0, 0);
								keybd_event((byte)Keys.H, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.H, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 34: //Smooth
								textBoxSpeechText.Text = "Smooth";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_CONTROL, 0, 0, 0);
								keybd_event(VK_SHIFT, 0, 0, 0);
								keybd_event((byte)Keys.M, 0, 0, 0);
								keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
								keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.M, 0, KEYEVENTF_KEYUP, 0);
								break;
							// Numbers 35-46 only close a pending menu and set the status text.
							// They send no tool keystroke.
							case 35: //Select
								textBoxSpeechText.Text = "Selection Tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 36: //SelectAll
								textBoxSpeechText.Text = "Select All";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 37: //DeselectAll
								textBoxSpeechText.Text = "Deselect All";						
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 38: //Line
								textBoxSpeechText.Text = "Line tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 39: //Polyline
								textBoxSpeechText.Text = "Polyline tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 40: //Arc
								textBoxSpeechText.Text = "Arc tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 41: //Sketch
								textBoxSpeechText.Text = "Sketch tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 42: //Box
								textBoxSpeechText.Text = "Box tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 43: //Polygon
								textBoxSpeechText.Text = "Polygon tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 44: //Circle
								textBoxSpeechText.Text = "Circle tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 45: //Ellipse
								textBoxSpeechText.Text = "Ellipse tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 46: //Text
								textBoxSpeechText.Text = "Text tool";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							// Spell check is a bare F7, sent after any open menu is closed.
							case 47: //SpellCheck
								textBoxSpeechText.Text = "Spell Check";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								keybd_event(VK_F7, 0, 0, 0);
								keybd_event(VK_F7, 0, KEYEVENTF_KEYUP, 0);
								break;
							// Numbers 48-66 follow the same pattern as 35-46: close the menu,
							// update the status text, send nothing else.
							case 48: //Fit To Screen
								textBoxSpeechText.Text = "Fit To Screen";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 49: //Actual Size
								textBoxSpeechText.Text = "Actual Size";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 50: //ZoomIn
								textBoxSpeechText.Text = "Zoom In";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 51: //ZoomOut
								textBoxSpeechText.Text = "Zoom out";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 52: //AutoPlay
								textBoxSpeechText.Text = "Auto play photos";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 53: //StopPlay
								textBoxSpeechText.Text = "Stop play photos";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 54: //Animation
								textBoxSpeechText.Text = "Start animatino";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 55: //StopAnimation
								textBoxSpeechText.Text = "Stop animation";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 56: //ShowGridLines
								textBoxSpeechText.Text = "Show grid lines";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 57: //ShowRulers
								textBoxSpeechText.Text = "Show rulers";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 58: //ShowToolbar
								textBoxSpeechText.Text = "Show toolbar";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 59: //ShowStatusbar
								textBoxSpeechText.Text = "Show status bar";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 60: //ShowPreviewPane
								textBoxSpeechText.Text = "Show preview pane";
								if (bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}	
								break;
							case 61: //FullScreen
								textBoxSpeechText.Text = "Full screen";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 62: //Options
								textBoxSpeechText.Text = "Show options dialog";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 63: //Cascade
								textBoxSpeechText.Text = "Cascade windows";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 64: //HorizontalTile
								textBoxSpeechText.Text = "Horinzontal tile windows";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 65: //VerticalTile
								textBoxSpeechText.Text = "Vertical tile windows";
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							case 66: //ArrangeIcons
								textBoxSpeechText.Text = "Arrange icons";							
								if(bMenuSelected)
								{
									bMenuSelected = false;
									keybd_event((byte)Keys.LMenu, 0, 0, 0);
									keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								}
								break;
							// Activate shows the agent, passes XMLCommandMode.xml to
							// SAPIGrammarFromFile, then plays an animation and a spoken
							// confirmation. Case 107 passes the same file without touching the
							// agent.
							case 67: //Activate
								this.agent1.Show(false);
								SAPIGrammarFromFile("XMLCommandMode.xml");
								textBoxSpeechText.Text = "Activate";
								agent1.Play("StartListening");
								agent1.Speak("I'm listening","");
								break;
							// Deactivate passes XMLActivate.xml to SAPIGrammarFromFile and hides
							// the agent after a wave. Cases 67 and 107 later pass
							// XMLCommandMode.xml again.
							case 68: //Deactivate
								SAPIGrammarFromFile("XMLActivate.xml");
								textBoxSpeechText.Text = "Deactivate";
								agent1.Play("Wave");
								agent1.Hide(false);
								break;
							// Taps the Windows key, then passes XMLStart.xml to
							// SAPIGrammarFromFile. Cases 87-92 then send one letter and pass
							// XMLCommandMode.xml again.
							case 69: // Start
								keybd_event(VK_LWIN, 0, 0, 0);
								keybd_event(VK_LWIN, 0, KEYEVENTF_KEYUP, 0);
								SAPIGrammarFromFile("XMLStart.xml");
								textBoxSpeechText.Text = "Start";
								break;
							case 70: //Right
								keybd_event(VK_RIGHT,0,0,0);
								keybd_event(VK_RIGHT,0,KEYEVENTF_KEYUP,0);
								break;
							case 71: //Left
								keybd_event(VK_LEFT,0,0,0);
								keybd_event(VK_LEFT,0,KEYEVENTF_KEYUP,0);
								break;
							case 72: //Up
								keybd_event(VK_UP,0,0,0);
								keybd_event(VK_UP,0,KEYEVENTF_KEYUP,0);
								break;
							case 73: //Down
								keybd_event(VK_DOWN,0,0,0);
								keybd_event(VK_DOWN,0,KEYEVENTF_KEYUP,0);
								break;
							case 74: //Enter
								keybd_event(VK_RETURN,0,0,0);
								keybd_event(VK_RETURN,0,KEYEVENTF_KEYUP,0);
								break;							
							// Besides Escape, this releases Alt, which undoes an Alt left held by
							// case 94, and passes XMLCommandMode.xml again. Case 76 sends only
							// Escape and leaves the grammar as it is.
							case 75: //Escape
								keybd_event(VK_ESCAPE,0,0,0);
								keybd_event(VK_ESCAPE,0,KEYEVENTF_KEYUP,0);
								keybd_event((byte)Keys.LMenu,0,KEYEVENTF_KEYUP,0);
								SAPIGrammarFromFile("XMLCommandMode.xml");
								textBoxSpeechText.Text = "Activate";							
								break;
							case 76: //Pure Escape
								keybd_event(VK_ESCAPE,0,0,0);
								keybd_event(VK_ESCAPE,0,KEYEVENTF_KEYUP,0);							
								break;
							case 77: //Tab
								keybd_event(VK_TAB,0,0,0);
								keybd_event(VK_TAB,0,KEYEVENTF_KEYUP,0);
								break;
							// Left Shift is held around the Tab tap and released after it.
							case 78: //Shift-Tab
								keybd_event((byte)Keys.LShiftKey,0,0,0);
								keybd_event(VK_TAB,0,0,0);
								keybd_event(VK_TAB,0,KEYEVENTF_KEYUP,0);
								keybd_event((byte)Keys.LShiftKey,0,KEYEVENTF_KEYUP,0);
								break;
							case 79: //CloseProgram
								HideForm();
								break;
							// The About form is created only while frmAbout1 is null, so repeating
							// the command never opens a second one. Its Tag carries the recognizer
							// profile's description. The grammar is swapped to XMLAbout.xml even
							// if the form was already open.
							case 80: //Show About
								if (frmAbout1 == null)
								{
									frmAbout1 = new frmAbout();
									frmAbout1.Closed += new EventHandler(frmAbout1_Closed);
									frmAbout1.Tag = objRecoContext.Recognizer.Profile.GetDescription(0);
									frmAbout1.Show();
								}
								SAPIGrammarFromFile("XMLAbout.xml");
								textBoxSpeechText.Text = "About...";
								break;
							// Nulling the field lets the next Show About build a new form. The
							// null check makes a repeated close do nothing.
							case 81: //Close About
								if (frmAbout1 == null)
									break;
								frmAbout1.Close();
								frmAbout1 = null;
								break;
							// The Tag captures the status text as it stands now, which is the text
							// left by the previous command, because this case does not set
							// textBoxSpeechText first.
							case 82: //Show Commands
								if (frmCommands1 == null)
								{
									frmCommands1 = new frmCommands();
									frmCommands1.Closed += new EventHandler(frmCommands1_Closed);
									frmCommands1.Tag = textBoxSpeechText.Text;
									frmCommands1.Show();
								}
								SAPIGrammarFromFile("XMLCommands.xml");
								break;
							case 83: //Close Commands
								if (frmCommands1 == null)
									break;
								frmCommands1.Close();
								frmCommands1 = null;
								break;
							// The Tag is a plain concatenation with appPath, so appPath must
							// already end with a directory separator.
							case 84: //Show Favorites
								if (frmFavorites1 == null)
								{
									frmFavorites1 = new frmFavorites();
									frmFavorites1.Closed += new EventHandler(frmFavorites1_Closed);
									frmFavorites1.Tag = appPath + "XMLFavorites.xml";
									frmFavorites1.Show();
								}
								SAPIGrammarFromFile("XMLFavorites.xml");
								textBoxSpeechText.Text = "Favorites";
								break;							
							case 85: //Close Favorites
								if(frmFavorites1 == null)
									break;
								frmFavorites1.Close();
								frmFavorites1 = null;
								break;
							// Nothing happens when this window is in the foreground. Otherwise
							// Alt+F4 goes to whatever window is in front, so this command never
							// closes this form.
							case 86: //Close Form
								IntPtr foreGround = GetForegroundWindow();
								if (foreGround == this.Handle)
									break;
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event(VK_F4, 0, 0, 0);
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								keybd_event(VK_F4, 0, KEYEVENTF_KEYUP, 0);
								break;
							// The rule name's first character is cast to a key code: "Programs"
							// gives 'P' (0x50), the P key. The grammar then returns to
							// XMLCommandMode.xml.
							case 87: //Programs
							case 88: //Documents
							case 89: //Settings
							case 90: //Search
							case 91: //Help
							case 92: //Run
								keybd_event((byte)e.PhraseInfo.Rule.Name[0], 0, 0, 0);
								keybd_event((byte)e.PhraseInfo.Rule.Name[0], 0, KEYEVENTF_KEYUP, 0);
								SAPIGrammarFromFile("XMLCommandMode.xml");
								textBoxSpeechText.Text = "Activate";
								break;
							// The lowercased recognized text is passed to Process.Start, so the
							// spoken phrase itself names what to run. The favorites form is closed
							// first. A failure is spoken by the agent rather than logged. The
							// grammar goes back to command mode either way.
							case 93: //RunProgram
								if(frmFavorites1 != null)
								{
									frmFavorites1.Close();
									frmFavorites1 = null;
								}
								try
								{
									System.Diagnostics.Process.Start(text);
								}
								catch
								{
									agent1.Speak("Could not run : " + text, "");	
								}
								SAPIGrammarFromFile("XMLCommandMode.xml");
								textBoxSpeechText.Text = "Activate";
								break;
							// Alt is pressed and deliberately left down while Tab is tapped, so
							// the Alt+Tab switcher stays open. Case 95 later releases Alt to
							// choose the highlighted window, and case 75 also releases it.
							case 94: //Switch Program
								keybd_event((byte)Keys.LMenu, 0, 0, 0);
								keybd_event(VK_TAB, 0, 0, 0);
								keybd_event(VK_TAB, 0, KEYEVENTF_KEYUP, 0);
								SAPIGrammarFromFile("XMLSwitchProgram.xml");
								textBoxSpeechText.Text = "Switch...";
								break;
							case 95: //Switch enter
								keybd_event((byte)Keys.LMenu, 0, KEYEVENTF_KEYUP, 0);
								SAPIGrammarFromFile("XMLCommandMode.xml");
								textBoxSpeechText.Text = "Activate";
								break;
							// HoldKey only swaps to XMLStickyKeys.xml. Cases 98-101 record an
							// arrow code in keyHolding and enable timer2, without sending the key
							// themselves. Case 97 disables timer2 and returns to command mode.
							case 96: //HoldKey
								SAPIGrammarFromFile("XMLStickyKeys.xml");
								textBoxSpeechText.Text = "Press key";
								break;
							case 97: //Release Key
								timer2.Enabled = false;
								SAPIGrammarFromFile("XMLCommandMode.xml");
								textBoxSpeechText.Text = "Activate";
								break;
							case 98: //HoldRight
								keyHolding = VK_RIGHT;
								timer2.Enabled = true;
								break;
							case 99: //HoldLeft
								keyHolding = VK_LEFT;
								timer2.Enabled = true;
								break;
							case 100: //HoldUp
								keyHolding = VK_UP;
								timer2.Enabled = true;							
								break;
							case 101: //HoldDown
								keyHolding = VK_DOWN;
								timer2.Enabled = true;
								break;
							// VK_PRIOR is the Page Up key.
							case 102: //PageUp
								keybd_event(VK_PRIOR, 0, 0, 0);
								keybd_event(VK_PRIOR, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 103: //Yes
								keybd_event((byte)Keys.Y, 0, 0, 0);
								keybd_event((byte)Keys.Y, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 104: //No
								keybd_event((byte)Keys.N, 0, 0, 0);
								keybd_event((byte)Keys.N, 0, KEYEVENTF_KEYUP, 0);
								break;
							// Sends a single Backspace.
							case 105:
								keybd_event(VK_BACK, 0, 0, 0);
								keybd_event(VK_BACK, 0, KEYEVENTF_KEYUP, 0);
								break;
							// ShutDown only swaps the grammar to XMLShutDown.xml and sends no
							// keystroke.
							case 106: //ShutDown
								SAPIGrammarFromFile("XMLShutDown.xml");
								textBoxSpeechText.Text = "Shut Down";
								break;
							// Returns to XMLCommandMode.xml like case 67, but without showing or
							// animating the agent.
							case 107:
								SAPIGrammarFromFile("XMLCommandMode.xml");
								textBoxSpeechText.Text = "Activate";
								break;
							case 108: //EnterNumericState
								SAPIGrammarFromFile("XMLNumericState.xml");
								textBoxSpeechText.Text = "Numeric State...";
								break;
							case 109: //Zero
							case 110: //One
							case 111: //Two
							case 112: //Three
							case 113: //Four
							case 114: //Five
							case 115: //Six
							case 116: //Seven
							case 117: //Eight
							case 118: //Nine
								// This reads the text with replacements off, unlike text above,
								// and takes its first character's code. Adding 48 maps an ASCII
								// digit to the numeric-keypad code: '3' is 51, and 51 + 48 = 99 =
								// 0x63, VK_NUMPAD3. The byte cast wraps any sum past 255.
								byte p = (byte)e.PhraseInfo.GetText(0, -1, false)[0];
								keybd_event((byte)(p + 48), 0, 0, 0);
								keybd_event((byte)(p + 48), 0, KEYEVENTF_KEYUP, 0);
								break;
							// The operators use numeric-keypad keys.
							case 119: //Plus
								keybd_event(VK_ADD, 0, 0, 0);
								keybd_event(VK_ADD, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 120: //Minus
								keybd_event(VK_SUBTRACT, 0, 0, 0);
								keybd_event(VK_SUBTRACT, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 121: //Div
								keybd_event(VK_DIVIDE, 0, 0, 0);
								keybd_event(VK_DIVIDE, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 122: //Mul
								keybd_event(VK_MULTIPLY, 0, 0, 0);
								keybd_event(VK_MULTIPLY, 0, KEYEVENTF_KEYUP, 0);
								break;
							// VK_OEM_PLUS unshifted types '=' on a US layout.
							case 123: //Equal
								keybd_event(VK_OEM_PLUS, 0, 0, 0);
								keybd_event(VK_OEM_PLUS, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 124: //Enter Alphabetic State
								SAPIGrammarFromFile("XMLAlphabeticState.xml");
								textBoxSpeechText.Text = "Alphabetic State...";
								break;
							case 125: //A
							case 126: //B
							case 127: //C
							case 128: //D
							case 129: //E
							case 130: //F
							case 131: //G
							case 132: //H
							case 133: //I
							case 134: //J
							case 135: //K
							case 136: //L
							case 137: //M
							case 138: //N
							case 139: //O
							case 140: //P
							case 141: //Q
							case 142: //R
							case 143: //S
							case 144: //T
							case 145: //U
							case 146: //V
							case 147: //W
							case 148: //X
							case 149: //Y
							case 150: //Z
								// Saves the lowercased letter so case 156 can correct it. The
								// first character is uppercased because letter key codes equal
								// uppercase ASCII: "b" becomes 'B' (0x42). Only that first
								// character is typed.
								firstRecognition = text;
								string upper = text;
								upper = upper.ToUpper();
								keybd_event((byte)upper[0], 0, 0, 0);
								keybd_event((byte)upper[0], 0, KEYEVENTF_KEYUP, 0);
								break;
							// Shift+2 types '@' on a US layout. Shift is released only after the
							// 2.
							case 151: //At
								keybd_event((byte)Keys.LShiftKey, 0, 0, 0);
								keybd_event((byte)Keys.D2, 0, 0, 0);
								keybd_event((byte)Keys.D2, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.LShiftKey, 0, KEYEVENTF_KEYUP, 0);
								break;
							// Shift plus the minus key types '_' on a US layout.
							case 152: //Underline
								keybd_event((byte)Keys.LShiftKey, 0, 0, 0);
								keybd_event((byte)Keys.OemMinus, 0, 0, 0);
								keybd_event((byte)Keys.OemMinus, 0, KEYEVENTF_KEYUP, 0);
								keybd_event((byte)Keys.LShiftKey, 0, KEYEVENTF_KEYUP, 0);
								break;
							// Dash sends the keypad subtract key, the same key as Minus in case
							// 120.
							case 153: //Dash
								keybd_event(VK_SUBTRACT, 0, 0, 0);
								keybd_event(VK_SUBTRACT, 0, KEYEVENTF_KEYUP, 0);
								break;
							case 154: //Dot
								keybd_event(VK_OEM_PERIOD, 0, 0, 0);
								keybd_event(VK_OEM_PERIOD, 0, KEYEVENTF_KEYUP, 0);
								break;
							// OemPipe is the backslash/pipe key on a US layout.
							case 155: //BackSlash
								keybd_event((byte)Keys.OemPipe, 0, 0, 0);
								keybd_event((byte)Keys.OemPipe, 0, KEYEVENTF_KEYUP, 0);
								break;							
							// Backspace erases the last typed letter, then a similar-sounding
							// replacement is typed. Letters not listed below are retyped
							// unchanged. firstRecognition is updated, so repeated "no" walks a
							// chain: a → h → f → x, after which x stays x, while m and n swap back
							// and forth.
							case 156: //AlphabeticStateNo
								keybd_event(VK_BACK, 0, 0, 0);
								keybd_event(VK_BACK, 0, KEYEVENTF_KEYUP, 0);
								string fixHomophones = firstRecognition;
								switch(firstRecognition)
								{
									case "a":
										fixHomophones = "h";
										break;
									case "b":
										fixHomophones = "d";
										break;
									case "c":
										fixHomophones = "t";
										break;
									case "d":
										fixHomophones = "p";
										break;
									case "f":
										fixHomophones = "x";
										break;
									case "h":
										fixHomophones = "f";
										break;
									case "m":
										fixHomophones = "n";
										break;
									case "n":
										fixHomophones = "m";
										break;
								}
								firstRecognition = fixHomophones;								
								upper = fixHomophones.ToUpper();
								keybd_event((byte)upper[0], 0, 0, 0);
								keybd_event((byte)upper[0], 0, KEYEVENTF_KEYUP, 0);
								break;					
						}
					}
					else
					{
						// For a rule name missing from the table, its first letter is uppercased
						// and sent as a key; a rule "tools" would send 'T' (0x54). hookSubmenu
						// then receives that first character in its original case.
						string upper = e.PhraseInfo.Rule.Name;
						upper = upper.ToUpper();
						keybd_event((byte)upper[0], 0, 0, 0);
						keybd_event((byte)upper[0], 0, KEYEVENTF_KEYUP, 0);
						this.hookSubmenu(e.PhraseInfo.Rule.Name[0].ToString());
					}
				}

				else
				{
					// Rejected utterances, whether empty or below the confidence limit, only
					// trigger this animation.
					agent1.Play("Decline");
				}
			}
			catch (Exception ex)
			{
				// Every exception is logged at Debug level and swallowed, so a failed recognition
				// never reaches the caller.
				this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, ex.ToString());
			}
		}
		#endregion


	}
}

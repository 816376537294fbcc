/*
 * Turns each speech recognition result from the SAPI recognizer into an action on this form or the
 * desktop, and has the Agent character speak and animate in response. The callback looks up the
 * matched grammar rule name in a shared name-to-number table, which is built on the first call,
 * then switches on that number. Most cases fake key presses through keybd_event. Others call view
 * and tool methods of this form, open or close helper forms, start a process, or pass another
 * grammar file to SAPIGrammarFromFile so that later phrases are matched against it. Several fields
 * carry state between calls: bMenuSelected, firstRecognition, keyHolding, accuracyMax and the
 * helper form references.
 */
using System;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using BrileTor.PhotoDialog;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;


using AgentObjects;
using SpeechLib;

namespace BrileTor.PhotoAlbumViewer
{
	public partial class PhotoAlbumForm : Form,IMessageFilter,IProgressCallback
	{


		/// <summary>
		/// Recognition event handler for the speech recognition context. Only e is read: its first
		/// element's confidence, its full text, and its rule name, which chooses the action.
		/// </summary>
		public void RecoContext_Recognition(int StreamNumber, object StreamPosition, SpeechRecognitionType RecognitionType, ISpeechRecoResult e)
		{
			// The rule-name table is filled only once, on the first recognition, and kept in
			// SharedTables.Lookup. Later calls skip straight to the lookup below.
			if( SharedTables.Lookup == null)
			{
				// The table holds 150 entries, numbered 0 to 149, so a capacity of 302 with load
				// factor 0.5 holds them all without a resize. Keys are compared case-sensitively,
				// so each must match the grammar's rule name exactly. A duplicate key would make
				// Add throw.
				Hashtable keyMapping = new Hashtable(302, (float)0.5);
				keyMapping.Add("File",0);
				keyMapping.Add("Edit",1);
				keyMapping.Add("Page",2);
				keyMapping.Add("Layer",3);
				keyMapping.Add("Image",4);
				keyMapping.Add("Effects",5);
				keyMapping.Add("Tools",6);
				keyMapping.Add("View",7);
				keyMapping.Add("Windows",8);
				keyMapping.Add("Helps",9);
				keyMapping.Add("New",10);
				keyMapping.Add("Open",11);
				keyMapping.Add("Browse",12);
				keyMapping.Add("Revert",13);
				keyMapping.Add("Save",14);
				keyMapping.Add("SaveAs",15);
				keyMapping.Add("Print",16);
				keyMapping.Add("PrintPreview",17);
				keyMapping.Add("PageSetup",18);
				keyMapping.Add("EMailOptions",19);
				keyMapping.Add("Send",20);
				keyMapping.Add("Close",21);
				keyMapping.Add("Exit",22);
				keyMapping.Add("BrightnessContrast",23);
				keyMapping.Add("RedEyeCorrection",24);
				keyMapping.Add("Blur",25);
				keyMapping.Add("Sharpen",26);
				keyMapping.Add("Smooth",27);
				keyMapping.Add("Select",28);
				keyMapping.Add("SelectAll",29);
				keyMapping.Add("DeselectAll",30);
				keyMapping.Add("Line",31);
				keyMapping.Add("Polyline",32);
				keyMapping.Add("Arc",33);
				keyMapping.Add("Sketch",34);
				keyMapping.Add("Box",35);
				keyMapping.Add("Polygon",36);
				keyMapping.Add("Circle",37);
				keyMapping.Add("Ellipse",38);
				keyMapping.Add("Text",39);
				keyMapping.Add("SpellCheck",40);
				keyMapping.Add("Fit",41);
				keyMapping.Add("ActualSize",42);
				keyMapping.Add("ZoomIn",43);
				keyMapping.Add("ZoomOut",44);
				keyMapping.Add("AutoPlay",45);
				keyMapping.Add("StopPlay",46);
				keyMapping.Add("Animation",47);
				keyMapping.Add("StopAnimation",48);
				keyMapping.Add("ShowGridLines",49);
				keyMapping.Add("ShowRulers",50);
				keyMapping.Add("ShowToolbar",51);
				keyMapping.Add("ShowStatusbar",52);
				keyMapping.Add("ShowPreviewPane",53);
				keyMapping.Add("FullScreen",54);
				keyMapping.Add("Options",55);
				keyMapping.Add("Cascade",56);
				keyMapping.Add("HorizontalTile",57);
				keyMapping.Add("VerticalTile",58);
				keyMapping.Add("ArrangeIcons",59);
				keyMapping.Add("Activate",60);
				keyMapping.Add("Deactivate",61);
				keyMapping.Add("Start",62);
				keyMapping.Add("Right",63);
				keyMapping.Add("Left",64);
				keyMapping.Add("Up",65);
				keyMapping.Add("Down",66);
				keyMapping.Add("Enter",67);
				keyMapping.Add("Escape",68);
				keyMapping.Add("PureEscape",69);	
				keyMapping.Add("Tab",70);
				keyMapping.Add("ShiftTab",71);
				keyMapping.Add("CloseProgram",72);
				keyMapping.Add("ShowAbout",73);
				keyMapping.Add("CloseAbout",74);
				keyMapping.Add("ShowCommands",75);
				keyMapping.Add("CloseCommands",76);
				keyMapping.Add("ShowFavorites",77);
				keyMapping.Add("CloseFavorites",78);
				keyMapping.Add("CloseForm",79);
				keyMapping.Add("Programs",80);
				keyMapping.Add("Documents",81);
				keyMapping.Add("Settings",82);
				keyMapping.Add("Search",83);
				keyMapping.Add("Help",84);
				keyMapping.Add("Run",85);
				keyMapping.Add("RunProgram",86);
				keyMapping.Add("SwitchProgram",87);
				keyMapping.Add("SwitchEnter",88);
				keyMapping.Add("HoldKey",89);
				keyMapping.Add("ReleaseKey",90);
				keyMapping.Add("HoldRight",91);
				keyMapping.Add("HoldLeft",92);
				keyMapping.Add("HoldUp",93);	
				keyMapping.Add("HoldDown",94);
				keyMapping.Add("PageUp",95);
				keyMapping.Add("Yes",96);
				keyMapping.Add("No",97);
				keyMapping.Add("BackSpace",98);
				keyMapping.Add("ShutDown",99);
				keyMapping.Add("ActivateWithoutAnimation",100);
				keyMapping.Add("EnterNumericState",101);
				keyMapping.Add("Zero",102);
				keyMapping.Add("One",103);
				keyMapping.Add("Two",104);
				keyMapping.Add("Three",105);
				keyMapping.Add("Four",106);
				keyMapping.Add("Five",107);
				keyMapping.Add("Six",108);
				keyMapping.Add("Seven",109);
				keyMapping.Add("Eight",110);
				keyMapping.Add("Nine",111);
				keyMapping.Add("Plus",112);
				keyMapping.Add("Minus",113);
				keyMapping.Add("Div",114);
				keyMapping.Add("Mul",115);
				keyMapping.Add("Equal",116);
				keyMapping.Add("EnterAlphabeticState",117);
				keyMapping.Add("abcA",118);
				keyMapping.Add("abcB",119);
				keyMapping.Add("abcC",120);
				keyMapping.Add("abcD",121);
				keyMapping.Add("abcE",122);
				keyMapping.Add("abcF",123);
				keyMapping.Add("abcG",124);
				keyMapping.Add("abcH",125);
				keyMapping.Add("abcI",126);
				keyMapping.Add("abcJ",127);
				keyMapping.Add("abcK",128);
				keyMapping.Add("abcL",129);
				keyMapping.Add("abcM",130);
				keyMapping.Add("abcN",131);
				keyMapping.Add("abcO",132);
				keyMapping.Add("abcP",133);
				keyMapping.Add("abcQ",134);
				keyMapping.Add("abcR",135);
				keyMapping.Add("abcS",136);
				keyMapping.Add("abcT",137);
				keyMapping.Add("abcU",138);
				keyMapping.Add("abcV",139);
				keyMapping.Add("abcW",140);
				keyMapping.Add("abcX",141);
				keyMapping.Add("abcY",142);
				keyMapping.Add("abcZ",143);
				keyMapping.Add("At",144);
				keyMapping.Add("UnderlLine",145);
				keyMapping.Add("Dash",146);
				keyMapping.Add("Dot",147);
				keyMapping.Add("BackSlash",148);
				keyMapping.Add("AlphabeticStateNo",149);
				// The table is published only after every entry is added, so a reader of
				// SharedTables.Lookup never sees a partly filled table.
				SharedTables.Lookup = keyMapping;
			}

			// Every failure inside the handler, such as a bad cast or a null rule name, ends in
			// the catch at the bottom. There it is logged and the recognition is dropped.
			try
			{
				// accuracyMax holds the highest engine confidence seen so far. Confidence is
				// therefore shown relative to the best result, not as an absolute value.
				float nc = e.PhraseInfo.Elements.Item(0).EngineConfidence;
				if( accuracyMax < nc )
					accuracyMax = nc;

				// A negative confidence is clamped to 0 only after the maximum is updated, so it
				// never raises accuracyMax.
				if( nc < 0 )
					nc = 0;

				// The ratio is truncated to a whole percent but stored back in the float. For
				// example, with accuracyMax 0.8 and nc 0.6, the result is 0.75 * 100 = 75, shown
				// as "Accuracy 75%".
				nc = (int) (((float)nc/accuracyMax) * 100);
				textBoxSpeechAccuracy.Text = "Accuracy " + nc.ToString() + "%";

				// GetText(0, -1, true) returns the whole phrase with replacements applied. It is
				// lowercased so that later cases, such as the letter handling, see one case.
				string recognizedText = e.PhraseInfo.GetText(0,-1,true) ;
				recognizedText = recognizedText.ToLower();
	
				// A phrase runs only if it has text and its relative accuracy reaches
				// accuracyLimit. Otherwise the Agent plays its decline animation.
				if( recognizedText != "" && nc >= accuracyLimit ) 
				{
					// The cast runs before the switch for every command. If the active MDI child
					// has another type, the cast throws and the command is not carried out. child
					// is null when no child is active, and only case 21 uses it.
					ZenteTixView child = (ZenteTixView)this.ActiveMdiChild;
					// Speech still queued for the Agent is stopped first, so the echo of the new
					// phrase is heard at once.
					agent1.StopAll("");
					agent1.Speak(recognizedText, "");

					// A rule name that is null or missing from the table maps to -1 and falls to
					// the default case.
					object tmp = e.PhraseInfo.Rule.Name;
					if( tmp != null )
						tmp = SharedTables.Lookup[tmp];
					switch(tmp == null ? -1 : (int)tmp)
					{
						// Cases 0 to 9 open a main menu by pressing left Alt (0xa4) with the
						// menu's letter key, here F (0x46). Flag 2 in the third argument is the
						// key-up flag, so each key is pressed and then released. bMenuSelected
						// records that a menu is now open.
						case 0 : //File
							textBoxSpeechText.Text = "File Menu";
							bMenuSelected = true;
							keybd_event((byte)0xa4,0,0,0);
							keybd_event((byte)0x46,0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x46,0,2,0);
							break;
						case 1: // Edit
							bMenuSelected = true;

							keybd_event((byte)0xa4,0,0,0);
							keybd_event((byte)0x45,0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x45,0,2,0);
							textBoxSpeechText.Text = "Edit Menu";
							break;
						case 2: // Page
							bMenuSelected = true;

							keybd_event((byte)0xa4,0,0,0);
							keybd_event((byte)0x50, 0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x50, 0,2,0);

							textBoxSpeechText.Text = "Page Menu";

							break;
						case 3: // Layer
							
							bMenuSelected = true;

							textBoxSpeechText.Text = "Layer Menu";
							keybd_event((byte)0xa4,0,0,0);
							keybd_event((byte)0x4c,0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x4c,0,2,0);
							break;
						case 4: // Images
							textBoxSpeechText.Text = "Image Menu";						
							bMenuSelected = true;

							keybd_event((byte)0xa4,0,0,0);	
							keybd_event((byte)0x49,0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x49,0,2,0);
							break;
						case 5: // Effect
							textBoxSpeechText.Text = "Effect Menu";
							bMenuSelected = true;

							keybd_event((byte)0xa4,0,0,0);	
							keybd_event((byte)0x43,0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x43,0,2,0);
							break;

						case 6: // Tools
							textBoxSpeechText.Text = "Tools Menu";			
							keybd_event((byte)0xa4,0,0,0);	
							keybd_event((byte)0x54,0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x54,0,2,0);
							bMenuSelected = true;
							break;
						case 7: // View
							textBoxSpeechText.Text = "View Menu";
							bMenuSelected = true;

							keybd_event((byte)0xa4,0,0,0);	
							keybd_event((byte)0x56,0,0,0);
							keybd_event((byte)0xa4,0,2,0);	
							keybd_event((byte)0x56,0,2,0);
							break;

						case 8: // Windows
							textBoxSpeechText.Text = "Windows Menu";
							bMenuSelected = true;

							keybd_event((byte)0xa4,0,0,0);	
							keybd_event((byte)0x57,0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x57,0,2,0);
							break;

						case 9: // Helps
							textBoxSpeechText.Text = "Help Menu";
							bMenuSelected = true;

							keybd_event((byte)0xa4,0,0,0);	
							keybd_event((byte)0x48,0,0,0);
							keybd_event((byte)0xa4,0,2,0);	
							keybd_event((byte)0x48,0,2,0);
							break;

	

						// Cases 10 onward first check bMenuSelected. If a menu was opened by
						// voice, a lone Alt tap closes it before the shortcut is sent. Without
						// this step, the shortcut would go to the open menu instead of the window.
						// Here the shortcut is Ctrl (0x11) with N.
						case 10: // New ....
							textBoxSpeechText.Text = "New";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x4E,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x4E,0,2,0);
							break;

						case 11: // Open
							textBoxSpeechText.Text = "Open File";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x4F,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x4F,0,2,0);
							break;
						case 12: // Browse
							textBoxSpeechText.Text = "Browse Files";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x42,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x42,0,2,0);
							break;
						case 13: // Revert
							textBoxSpeechText.Text = "Revert file";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x52,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x52,0,2,0);
							break;
						case 14: // save
							textBoxSpeechText.Text = "Save file";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x53,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x53,0,2,0);
							break;
						// Shift (0x10) is pressed along with Ctrl, so this sends Ctrl+Shift+S
						// rather than the Ctrl+S of case 14.
						case 15: // save as
							textBoxSpeechText.Text = "Save file to a different name";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x10,0,0,0);
							keybd_event((byte)0x53,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x10,0,2,0);
							keybd_event((byte)0x53,0,2,0);
							break;
						case 16: // Print
							textBoxSpeechText.Text = "Print file";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x50,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x50,0,2,0);
							break;
						// Print and print preview both use P. They differ only by the added Shift
						// (0x10), which makes this Ctrl+Shift+P.
						case 17: // Print Preview
							textBoxSpeechText.Text = "Print preview";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x10,0,0,0);
							keybd_event((byte)0x50, 0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x10,0,2,0);
							keybd_event((byte)0x50, 0,2,0);
							break;

						case 18: // Print Setup
							textBoxSpeechText.Text = "Page setup";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
						
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x47,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x47,0,2,0);
							break;

						case 19: // Email Options
							textBoxSpeechText.Text = "Email options";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x4c,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x4c,0,2,0);
							break;
							
						case 20: // Email
							textBoxSpeechText.Text = "Send email";
							if( bMenuSelected  )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x4d,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x4d,0,2,0);
							break;

						// This closes the active child directly instead of sending a key. With no
						// active MDI child, child is null and the Close call throws into the outer
						// catch.
						case 21: // Close Current
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							child.Close();
							break;

						case 22: // Exit
							Exit();
							break;
						// The image commands in cases 23 to 27 use Ctrl+Shift with a letter key.
						// Here it is Ctrl+Shift+C.
						case 23: // BrightnessContrast
							textBoxSpeechText.Text = "Brightness and Constrast";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x10,0,0,0);
							keybd_event((byte)0x43, 0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x10,0,2,0);
							keybd_event((byte)0x43, 0,2,0);
							break;

						case 24: // RedEyeCorrection
							textBoxSpeechText.Text = "Red Eye Correction";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x10,0,0,0);
							keybd_event((byte)0x52,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x10,0,2,0);
							keybd_event((byte)0x52,0,2,0);
							break;
						case 25: // Blur
							textBoxSpeechText.Text = "Blur";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x10,0,0,0);
							keybd_event((byte)0x42,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x10,0,2,0);
							keybd_event((byte)0x42,0,2,0);
							break;
						case 26: // Sharpen
							textBoxSpeechText.Text = "Sharpen";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x10,0,0,0);
							keybd_event((byte)0x48,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x10,0,2,0);
							keybd_event((byte)0x48,0,2,0);
							break;
						case 27: // Smooth
							textBoxSpeechText.Text = "Smooth";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x11,0,0,0);
							keybd_event((byte)0x10,0,0,0);
							keybd_event((byte)0x4d,0,0,0);
							keybd_event((byte)0x11,0,2,0);
							keybd_event((byte)0x10,0,2,0);
							keybd_event((byte)0x4d,0,2,0);
							break;
						// The tool cases 28 and 31 to 39 toggle a drawing tool. They read whether
						// the tool's toolbar button is already pushed and pass the opposite state,
						// so saying a tool's name twice turns it on and then off. The button index
						// follows the tool: 0 is Select, and 1 to 9 are Line to Text.
						case 28: // Select
							textBoxSpeechText.Text = "Selection Tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							// enable is declared in this case and reused by the later tool cases,
							// because all cases of a switch share one scope.
							bool enable = !toolBarTools.Buttons[0].Pushed;
							ToolSelect(enable);
							break;
						// Select All and Deselect All only update the status text and close an
						// open menu. No key or method call follows.
						case 29: // Select All
							textBoxSpeechText.Text = "Select All";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							break;
						case 30: // Deselect All
							textBoxSpeechText.Text = "Deselect All";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							break;
						case 31: // Line
							textBoxSpeechText.Text = "Line tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[1].Pushed;
							ToolLine(enable);
							break;
						case 32: // Polyline
							textBoxSpeechText.Text = "Polyline tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[2].Pushed;
							ToolPolyline(enable);
							break;
						case 33: // Arc
							textBoxSpeechText.Text = "Arc tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[3].Pushed;
							ToolArc(enable);
							break;
						case 34: //sketch
							textBoxSpeechText.Text = "Sketch tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[4].Pushed;
							ToolSketch(enable);
							break;
						case 35: // Rectangle
							textBoxSpeechText.Text = "Box tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[5].Pushed;
							ToolRectangle(enable);
							break;
						case 36: //polygon
							textBoxSpeechText.Text = "Polygon tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[6].Pushed;
							ToolPolygon(enable);
							break;
						case 37: // circle
							textBoxSpeechText.Text = "Circle tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[7].Pushed;
							ToolCircle(enable);
							break;
						case 38: // ellipse
							textBoxSpeechText.Text = "Ellipse tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[8].Pushed;
							ToolEllipse(enable);
							break;
						case 39: // text tool
							textBoxSpeechText.Text = "Text tool";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							enable = !toolBarTools.Buttons[9].Pushed;
							ToolText(enable);
							break;

						// 0x76 is the F7 key. It is sent without any modifier.
						case 40: // Spell Check
							textBoxSpeechText.Text = "Spell Check";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);
								keybd_event((byte)0xa4,0,2,0);
							}
							keybd_event((byte)0x76,0,0,0);
							keybd_event((byte)0x76,0,2,0);
							break;
						case 41: //Fit
							textBoxSpeechText.Text = "Fit To Screen";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewFit();
							break;
						case 42: // Actual size
							textBoxSpeechText.Text="Actual Size";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewActualSize();
							break;

						case 43: // zoom in
							textBoxSpeechText.Text = "Zoom In";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							OnZoomIn();
							break;

						case 44: // zoom out
							textBoxSpeechText.Text = "Zoom out";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							OnZoomOut();
							break;

						case 45: // Auto play photo
							textBoxSpeechText.Text = "Auto play photos";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}

							ViewAutoPlayStart();
							break;
						case 46: //stop auto pla
							textBoxSpeechText.Text = "Stop play photos";
							if(bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewAutoPlayStop();
							break;

						case 47: // Start animation
							textBoxSpeechText.Text = "Start animatino";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewAnimationStart();
							break;
						case 48: // stop animation
							textBoxSpeechText.Text = "Stop animation";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							
							ViewAnimationStop();
							break;

						case 49: // Show grid lines
							textBoxSpeechText.Text ="Show grid lines";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewGridLine();
							break;

						case 50: // Show ruler
							textBoxSpeechText.Text = "Show rulers";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewRuler();
							break;

						case 51: // Toolbar
							textBoxSpeechText.Text = "Show toolbar";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewToolbar();
							break;

						case 52: // statusbar
							textBoxSpeechText.Text = "Show status bar";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewStatusbar();
							break;

						case 53: // Preview
							textBoxSpeechText.Text = "Show preview pane";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewPreviewPane();
							break;

						case 54: // Fullscreen
							textBoxSpeechText.Text = "Full screen";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewFullScreen();
							break;

						case 55 : // Options
							textBoxSpeechText.Text = "Show options dialog";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ViewOptions();
							break;

						case 56: // Cascade;
							textBoxSpeechText.Text = "Cascade windows";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							Cascade();
							break;

						case 57: // Horizontally tile windows
							textBoxSpeechText.Text = "Horinzontal tile windows";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							TileHorizontal();
							break;

						case 58: // Vertically tile windows
							textBoxSpeechText.Text = "Vertical tile windows";
							if( bMenuSelected )
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							TileVertical();
							break;

						case 59: // arrange icons
							textBoxSpeechText.Text = "Arrange icons";
							if( bMenuSelected ) 
							{
								bMenuSelected = false;
								keybd_event((byte)0xa4,0,0,0);	
								keybd_event((byte)0xa4,0,2,0);
							}
							ArrangeIcons();
							break;

						// Activation shows the Agent and passes the command-mode grammar file to
						// SAPIGrammarFromFile, so that the full command set can be matched next.
						case 60: // activate
							agent1.Show(false);
							SAPIGrammarFromFile("XMLCommandMode.xml");
							textBoxSpeechText.Text = "Activate";
							agent1.Play("StartListening");
							agent1.Speak("I'm listening", "");
							break;

						// Deactivation passes the activation grammar file to SAPIGrammarFromFile
						// and hides the Agent after its wave animation.
						case 61: // deactivate
							SAPIGrammarFromFile("XMLActivate.xml");
							textBoxSpeechText.Text = "Deactivate";
							agent1.Play("Wave");
							agent1.Hide(false);
							break;

						// 0x5b is the left Windows key, which opens the Start menu. The Start
						// grammar is then requested so that Start-menu phrases can be recognized.
						case 62: // start
							keybd_event((byte)0x5b,0,0,0);
							keybd_event((byte)0x5b,0,2,0);

							SAPIGrammarFromFile("XMLStart.xml");
							textBoxSpeechText.Text = "Start";
							break;

						// Cases 63 to 67 tap a single key once: the right, left, up and down
						// arrows (0x27, 0x25, 0x26, 0x28) and Enter (0x0d).
						case 63 : // right
							keybd_event((byte)0x27,0,0,0);
							keybd_event((byte)0x27,0,2,0);							
							break;

						case 64: // left
							keybd_event((byte)0x25,0,0,0);
							keybd_event((byte)0x25,0,2,0);							
							break;

						case 65: // up
							keybd_event((byte)0x26,0,0,0);
							keybd_event((byte)0x26,0,2,0);							
							break;

						case 66: // down
							keybd_event((byte)0x28,0,0,0);
							keybd_event((byte)0x28,0,2,0);							
							break;

						case 67: // enter
							keybd_event((byte)0x0d,0,0,0);
							keybd_event((byte)0x0d,0,2,0);							
							break;

						// Besides Escape, a left-Alt key-up is sent here. This releases an Alt
						// left held down by case 87. The command-mode grammar is requested again
						// afterwards.
						case 68: // escape
							keybd_event((byte)0x1b,0,0,0);
							keybd_event((byte)0x1b,0,2,0);	
							keybd_event((byte)0xa4,0,2,0);
							SAPIGrammarFromFile("XMLCommandMode.xml");
							textBoxSpeechText.Text = "Activate";
							break;

						// This sends Escape alone. It neither releases Alt nor changes the
						// grammar.
						case 69:
							keybd_event((byte)0x1b,0,0,0);
							keybd_event((byte)0x1b,0,2,0);
							break;

						case 70: // tab
							keybd_event((byte)0x09,0,0,0);
							keybd_event((byte)0x09,0,2,0);							
							break;

						// Left Shift (0xa0) is pressed before Tab and released after it, so the
						// target sees Shift+Tab.
						case 71: // Shift tab
							keybd_event((byte)0xa0,0,0,0);
							keybd_event((byte)0x09,0,0,0);
							keybd_event((byte)0x09,0,2,0);							
							keybd_event((byte)0xa0,0,2,0);							
							break;

						case 72: // Close program
							this.Close();
							break;

						// The About form is created only if none is open. The Closed handler is
						// attached so that frmAbout1_Closed can react when the form is closed by
						// other means. The form's Tag carries the description of the recognizer's
						// first profile.
						case 73: 
							if(frmAbout1 == null) 
							{
								frmAbout1 = new frmAbout();
								frmAbout1.Closed +=new EventHandler(frmAbout1_Closed);
								frmAbout1.Tag =objRecoContext.Recognizer.Profile.GetDescription(0);
								frmAbout1.Show();
							}
							// The About grammar is requested even when the form was already open.
							SAPIGrammarFromFile("XMLAbout.xml");
							textBoxSpeechText.Text = "About...";
							break;
						// The reference is cleared after Close, so a later "ShowAbout" creates a
						// new form instead of reusing a disposed one.
						case 74:
							if(frmAbout1 != null)
							{
								frmAbout1.Close();
								frmAbout1 = null;
							}
							break;

						// The commands form receives the current status text through its Tag. At
						// this point that text is whatever the previous command wrote.
						case 75:
							if( frmCommands1 == null) 
							{
								frmCommands1 = new frmCommands();
								frmCommands1.Closed += new EventHandler(frmCommands1_Closed);
								frmCommands1.Tag = textBoxSpeechText.Text;
								frmCommands1.Show();
							}
							SAPIGrammarFromFile("XMLCommands.xml");
							break;
						case 76:
							if( frmCommands1 != null) 
							{
								frmCommands1.Close();	
								frmCommands1 = null;
							}
							break;

						// The favorites form is given the full path of the favorites grammar file
						// through its Tag. appPath is prefixed to the file name.
						case 77:
							if( frmFavorites1 == null ) 
							{
								frmFavorites1 = new frmFavorites();
								frmFavorites1.Closed +=new EventHandler(frmFavorites1_Closed);
								frmFavorites1.Tag = appPath + "XMLFavorites.xml";
								frmFavorites1.Show();
							}
							SAPIGrammarFromFile("XMLFavorites.xml");
							textBoxSpeechText.Text = "Favorites";
							break;

						case 78 : 
							if( frmFavorites1 != null )
							{
								frmFavorites1.Close();
								frmFavorites1 = null;
							}
							break;

						// This closes the foreground window by sending Alt+F4 (0x73 is F4). When
						// this form itself is in front, the handler returns early, so it cannot
						// close the speech form.
						case 79:IntPtr cHandle = GetForegroundWindow();
							if(cHandle  == this.Handle)
								return;
							keybd_event((byte)0xa4,0,0,0);
							keybd_event((byte)0x73,0,0,0);
							keybd_event((byte)0xa4,0,2,0);
							keybd_event((byte)0x73,0,2,0);

							break;

						// For rule names in this group, such as "Programs", the first character of
						// the name is sent as a key: 'P' is 0x50, the virtual key for P. The
						// command-mode grammar is requested again afterwards.
						case 80:
						case 81: 
						case 82: 
						case 83: 
						case 84:
						case 85: 
							keybd_event((byte)e.PhraseInfo.Rule.Name[0],0,0,0);
							keybd_event((byte)e.PhraseInfo.Rule.Name[0],0,2,0);
							SAPIGrammarFromFile("XMLCommandMode.xml");
							textBoxSpeechText.Text = "Activate";
							break;

						// The favorites form is closed before the recognized phrase is started as
						// a process. The phrase is the lowercased text with replacements applied.
						case 86: // subCommand - Run
							if( frmFavorites1 != null ) 
							{
								frmFavorites1.Close();
								frmFavorites1 = null;
							}
				
							try
							{
								// If Process.Start fails, for example because nothing matches the
								// phrase, the Agent speaks the failure. The handler then returns
								// to command mode in either case.
								System.Diagnostics.Process.Start(recognizedText);
							}
							catch
							{
								agent1.Speak("Could not run : " + recognizedText, "");
							}
							SAPIGrammarFromFile("XMLCommandMode.xml");
							textBoxSpeechText.Text = "Activate";

							break;

						// Alt is pressed and Tab tapped, but Alt is left down so the window
						// switcher stays open. Later "Tab" phrases move the selection, and case 88
						// or case 68 releases Alt.
						case 87: // SwitchProgram - go to XMLSwitchProgram.xml mode
							keybd_event((byte)0xa4,0,0,0);
							keybd_event((byte)0x9,0,0,0);
							keybd_event((byte)0x9,0,2,0);

							SAPIGrammarFromFile("XMLSwitchProgram.xml");
							textBoxSpeechText.Text = "Switch...";

							break;

						// Releasing left Alt commits the window chosen in the switcher. The
						// command-mode grammar is then requested.
						case 88: // SwitchEnter
							keybd_event((byte)0xa4,0,2,0);
							SAPIGrammarFromFile("XMLCommandMode.xml");
							textBoxSpeechText.Text = "Activate";

							break;

						// HoldKey requests the sticky-keys grammar, whose phrases are the Hold and
						// Release commands below.
						case 89: // HoldKey
							SAPIGrammarFromFile("XMLStickyKeys.xml");
							textBoxSpeechText.Text = "Press key";
							break;

						// Disabling timer2 is the only step that ends a hold started by cases 91
						// to 94.
						case 90: // ReleaseKey
							timer2.Enabled = false;
							SAPIGrammarFromFile("XMLCommandMode.xml");
							textBoxSpeechText.Text = "Activate";
							break;

						// Cases 91 to 94 store an arrow key code in keyHolding and enable timer2.
						// No key is sent here.
						case 91: // HoldRight
							keyHolding = 0x27;
							timer2.Enabled = true;
							break;

						case 92: // HoldLeft
							keyHolding = 0x25;
							timer2.Enabled = true;
							break;

						case 93: // HoldUp
							keyHolding = 0x26;
							timer2.Enabled = true;
							break;

						case 94: // HoldDown
							keyHolding = 0x28;
							timer2.Enabled = true;
							break;
					
						case 95: // PageUp
							keybd_event((byte)0x21,0,0,0);
							keybd_event((byte)0x21,0,2,0);
							break;

						case 96: // Yes
							keybd_event((byte)0x59,0,0,0);
							keybd_event((byte)0x59,0,2,0);
							break;

						case 97: // No
							keybd_event((byte)0x4e,0,0,0);
							keybd_event((byte)0x4e,0,2,0);
							break;

						case 98: // Back space
							keybd_event((byte)0x08,0,0,0);
							keybd_event((byte)0x08,0,2,0);
							break;

						// This case only sets the status text.
						case 99: // shutdown
							textBoxSpeechText.Text = "Shut Down";
							break;

						// This returns to the command-mode grammar like case 60, but without
						// showing or animating the Agent.
						case 100:// activate with no animation
							SAPIGrammarFromFile("XMLCommandMode.xml");
							textBoxSpeechText.Text = "Activate";
							break;

						case 101:// Enter numberice state
							SAPIGrammarFromFile("XMLNumericState.xml");
							textBoxSpeechText.Text = "Numeric State...";
							break;

						// The digit cases read the phrase text without replacements and add 0x30
						// to its first character. If that character is '3' (0x33), the result is
						// 0x63, the virtual key for numpad 3.
						case 102: // Zero
						case 103: // One
						case 104: // Two
						case 105: // Three
						case 106: // Four
						case 107: // Five
						case 108: // Six
						case 109: // Seven
						case 110: // Eight
						case 111:  // Nine
							// The cast to byte keeps only the low 8 bits of the character, so r +
							// 0x30 also wraps within a byte.
							byte r = (byte)(e.PhraseInfo.GetText(0, -1, false))[0];
							keybd_event((byte)(r+0x30),0,0,0);
							keybd_event((byte)(r+0x30),0,2,0);

							break;

						// The arithmetic operators use numpad keys: add 0x6b, subtract 0x6d,
						// divide 0x6f and multiply 0x6a.
						case 112 : // Plus
							keybd_event((byte)0x6b,0,0,0);
							keybd_event((byte)0x6b,0,2,0);
							break;

						case 113: // Minus
							keybd_event((byte)0x6d,0,0,0);
							keybd_event((byte)0x6d,0,2,0);
							break;

						case 114: // Div
							keybd_event((byte)0x6f,0,0,0);
							keybd_event((byte)0x6f,0,2,0);
							break;

						case 115: // Mul
							keybd_event((byte)0x6a,0,0,0);
							keybd_event((byte)0x6a,0,2,0);
							break;

						// 0xbb is the main-keyboard equals/plus key, not a numpad key.
						case 116:   // Equal
							keybd_event((byte)0xbb,0,0,0);
							keybd_event((byte)0xbb,0,2,0);
							break;

						case 117: // Enter Alphabetic state
							SAPIGrammarFromFile("XMLAlphabeticState.xml");
							textBoxSpeechText.Text = "Alphabetic State...";
							break;

						// For a spoken letter, its lowercase text is saved in firstRecognition for
						// the correction in case 149. Then its uppercase first character is sent,
						// since letter virtual keys match uppercase ASCII, so "b" becomes 'B'
						// (0x42).
						case 118: //A
						case 119: // B
						case 120: // C
						case 121: //  D
						case 122: // E
						case 123: // F
						case 124: // G
						case 125: // H
						case 126: // I
						case 127: // J
						case 128: // K
						case 129: // L
						case 130: // M
						case 131: // N
						case 132: // O
						case 133: // P
						case 134: // Q
						case 135: // R
						case 136: // S
						case 137: // T
						case 138: // u
						case 139: // V
						case 140: // W
						case 141 : // X
						case 142: // Y
						case 143: // Z
						{
							firstRecognition = recognizedText;
							string s1 = recognizedText;	
							s1 = s1.ToUpper();
							keybd_event((byte)s1[0] ,0,0,0);
							keybd_event((byte)s1[0] ,0,2,0);
							break;
						}

						// Left Shift is held around the '2' key to produce the at sign.
						case 144: // @
							keybd_event((byte)0xa0,0,0,0);
							keybd_event((byte)'2',0,0,0);
							keybd_event((byte)'2',0,2,0);
							keybd_event((byte)0xa0,0,2,0);
							break;

						// Left Shift is held around 0x6d, the numpad subtract key.
						case 145: // Underline
							keybd_event((byte)0xa0,0,0,0);
							keybd_event((byte)0x6d,0,0,0);
							keybd_event((byte)0x6d,0,2,0);
							keybd_event((byte)0xa0,0,2,0);
							break;

						case 146: // dash
							keybd_event((byte)0x6d,0,0,0);
							keybd_event((byte)0x6d,0,2,0);
							break;

						case 147: // Dot
							keybd_event((byte)0xbe,0,0,0);
							keybd_event((byte)0xbe,0,2,0);
							break;

						case 148: // BackSlash
							keybd_event((byte)0x6f,0,0,0);
							keybd_event((byte)0x6f,0,2,0);
							break;

						// This corrects the last letter. Backspace removes it, then
						// firstRecognition is swapped for its partner in the table below and the
						// new letter is typed. For example, a misheard "b" becomes "d". Letters
						// not in the table are typed again unchanged.
						case 149: // Alphabetic state
							keybd_event((byte)0x8,0,0,0);
							keybd_event((byte)0x8,0,2,0);
							string tmp1 = firstRecognition;
							// The pairs are one-way except m and n, which swap. A second
							// correction of "a" gives "h" then "f", since each result is saved
							// back into firstRecognition. If no letter was recognized yet,
							// firstRecognition is null and ToUpper throws into the outer catch.
							switch( firstRecognition )
							{
								case "a":
									tmp1 = "h";
									break;
								case "b":
									tmp1 = "d";
									break;
								case "c":
									tmp1 = "t";
									break;
								case "d": 
									tmp1 = "p";
									break;
								case "f":
									tmp1 = "x";
									break;
								case "h":
									tmp1 = "f";
									break;
									
								case "m":
									tmp1 = "n";
									break;
							
								case "n":
									tmp1 = "m";
									break;				
			
							}
							firstRecognition = tmp1;
							string s2 = tmp1;
							s2 = s2.ToUpper();
							keybd_event((byte)s2[0] ,0,0,0);
							keybd_event((byte)s2[0] ,0,2,0);
							break;

						// An unlisted or null rule name ends here. The uppercased first letter of
						// the rule name is sent as a key, and that letter is passed to hookSubmenu
						// as a one-character string. A null name throws at ToUpper and is logged.
						default:
							string s3 = e.PhraseInfo.Rule.Name;
							s3 = s3.ToUpper();
							keybd_event((byte)s3[0] ,0,0,0);
							keybd_event((byte)s3[0] ,0,2,0);
							hookSubmenu(e.PhraseInfo.Rule.Name[0] + "");
							break;
					}


				}
				else 
				{
					// Empty text or low relative accuracy only makes the Agent decline. No key or
					// command runs.
					agent1.Play("Decline");
				}

			}
			catch(Exception e1)
			{ 
				// Exceptions are logged at Debug level and not rethrown, so a failed command never
				// reaches the recognizer's event source.
				fileLogger.Log(Level.Debug,e1.ToString());
			}

		}
	}
}

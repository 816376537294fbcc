/*
 * Lets the user pick a date range, a case-sensitivity flag and a text fragment, then walks a photo
 * tree for photo entries whose file name contains the text and whose file creation time falls in
 * the range. Every control handler writes its value straight into the shared PhotoAlbumOptions
 * object, and the search reads its dates and case flag from there, not from the controls. The
 * constructor fills the controls from those options; setting them raises the same handlers, which
 * rebuild the day lists and write the values back. Matches collect in a list the caller reads
 * through TreeNodeFound once the dialog returns OK.
 */
namespace BrileTor.PhotoDialog
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using BrileTor.PhotoBrowser;
	using BrileTor.PhotoCalendar;
	using BrileTor.ExtendedInterface;
	using BrileTor.ApplicationFramework.Documents;
	
	/// <summary>
	/// Summary description for PhotoSearchForm.
	/// </summary>
	[CLSCompliant(true)]
	public partial class PhotoSearchForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// ImageIndex that marks a tree node as a photo entry whose Tag holds a PhotoEntry; nodes
		/// with any other index are walked as folders.
		/// </summary>
		const int TreeNodeItem = 12;
		private System.Windows.Forms.TextBox textBoxSearchText;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButtonDailyNodes;
		private System.Windows.Forms.RadioButton radioButtonFileName;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox comboBoxFromDay;
		private System.Windows.Forms.ComboBox comboBoxFromMonth;
		private System.Windows.Forms.TextBox textBoxFromYear;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox comboBoxToDay;
		private System.Windows.Forms.ComboBox comboBoxToMonth;
		private System.Windows.Forms.TextBox textBoxToYear;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeNode _searchNode = null;
		/// <summary>
		/// Shared with the caller and edited in place by the handlers, so changed search settings
		/// remain in it even when the dialog is cancelled.
		/// </summary>
		private PhotoAlbumOptions _options = null;
		/// <summary>
		/// Created once in the constructor and not cleared between searches; a search with no match
		/// leaves it empty, and one with matches closes the dialog.
		/// </summary>
		private System.Collections.ArrayList _fileFound;
		///<summary>
		///Required designer variable.
		///</summary>
		private System.Windows.Forms.CheckBox checkBoxCaseSenstitive;
		private BrileTor.ExtendedInterface.XPButton xpButtonSearch;
		private BrileTor.ExtendedInterface.XPButton xpButtonCancel;
		private System.ComponentModel.Container components = null;    

		//constructor
		public PhotoSearchForm(TreeNode node, PhotoAlbumOptions opts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Set before InitializeSearchControls, which reads _options and raises handlers that
			// also use it.
			_searchNode = node;
			_options = opts;
			_fileFound = new System.Collections.ArrayList();
			InitializeSearchControls();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoSearchForm));
			this.textBoxSearchText = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonDailyNodes = new System.Windows.Forms.RadioButton();
			this.radioButtonFileName = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxFromDay = new System.Windows.Forms.ComboBox();
			this.comboBoxFromMonth = new System.Windows.Forms.ComboBox();
			this.textBoxFromYear = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.comboBoxToDay = new System.Windows.Forms.ComboBox();
			this.comboBoxToMonth = new System.Windows.Forms.ComboBox();
			this.textBoxToYear = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxCaseSenstitive = new System.Windows.Forms.CheckBox();
			this.xpButtonSearch = new BrileTor.ExtendedInterface.XPButton();
			this.xpButtonCancel = new BrileTor.ExtendedInterface.XPButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxSearchText
			// 
			this.textBoxSearchText.Location = new System.Drawing.Point(184, 144);
			this.textBoxSearchText.Name = "textBoxSearchText";
			this.textBoxSearchText.Size = new System.Drawing.Size(160, 20);
			this.textBoxSearchText.TabIndex = 31;
			this.textBoxSearchText.Text = "search text";
			this.textBoxSearchText.TextChanged += new System.EventHandler(this.textBoxSearchText_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {							
																					this.radioButtonDailyNodes,							
																					this.radioButtonFileName});
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(160, 88);
			this.groupBox1.TabIndex = 25;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Search By";
			// 
			// radioButtonDailyNodes
			// 
			this.radioButtonDailyNodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonDailyNodes.Location = new System.Drawing.Point(16, 48);
			this.radioButtonDailyNodes.Name = "radioButtonDailyNodes";
			this.radioButtonDailyNodes.TabIndex = 1;
			this.radioButtonDailyNodes.Text = "Daily Notes";
			// 
			// radioButtonFileName
			// 
			this.radioButtonFileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonFileName.Location = new System.Drawing.Point(16, 16);
			this.radioButtonFileName.Name = "radioButtonFileName";
			this.radioButtonFileName.TabIndex = 0;
			this.radioButtonFileName.Text = "Filename";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {							
																					this.comboBoxFromDay,							
																					this.comboBoxFromMonth,							
																					this.textBoxFromYear});
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(8, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(160, 48);
			this.groupBox2.TabIndex = 26;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Start Date";
			// 
			// comboBoxFromDay
			// 
			this.comboBoxFromDay.Location = new System.Drawing.Point(112, 16);
			this.comboBoxFromDay.Name = "comboBoxFromDay";
			this.comboBoxFromDay.Size = new System.Drawing.Size(40, 21);
			this.comboBoxFromDay.TabIndex = 8;
			this.comboBoxFromDay.Text = "31";
			this.comboBoxFromDay.SelectedIndexChanged += new System.EventHandler(this.comboBoxFromDay_SelectedIndexChanged);
			// 
			// comboBoxFromMonth
			// 
			this.comboBoxFromMonth.Location = new System.Drawing.Point(56, 16);
			this.comboBoxFromMonth.Name = "comboBoxFromMonth";
			this.comboBoxFromMonth.Size = new System.Drawing.Size(48, 21);
			this.comboBoxFromMonth.TabIndex = 7;
			this.comboBoxFromMonth.Text = "Jan";
			this.comboBoxFromMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxFromMonth_SelectedIndexChanged);
			// 
			// textBoxFromYear
			// 
			this.textBoxFromYear.Location = new System.Drawing.Point(8, 16);
			this.textBoxFromYear.Name = "textBoxFromYear";
			this.textBoxFromYear.Size = new System.Drawing.Size(40, 20);
			this.textBoxFromYear.TabIndex = 6;
			this.textBoxFromYear.Text = "2004";
			this.textBoxFromYear.TextChanged += new System.EventHandler(this.textBoxFromYear_TextChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {							
																					this.comboBoxToDay,							
																					this.comboBoxToMonth,							
																					this.textBoxToYear});
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(184, 16);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(160, 48);
			this.groupBox3.TabIndex = 27;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "End Date";
			// 
			// comboBoxToDay
			// 
			this.comboBoxToDay.Location = new System.Drawing.Point(112, 16);
			this.comboBoxToDay.Name = "comboBoxToDay";
			this.comboBoxToDay.Size = new System.Drawing.Size(40, 21);
			this.comboBoxToDay.TabIndex = 8;
			this.comboBoxToDay.Text = "31";
			this.comboBoxToDay.SelectedIndexChanged += new System.EventHandler(this.comboBoxToDay_SelectedIndexChanged);
			// 
			// comboBoxToMonth
			// 
			this.comboBoxToMonth.Location = new System.Drawing.Point(56, 16);
			this.comboBoxToMonth.Name = "comboBoxToMonth";
			this.comboBoxToMonth.Size = new System.Drawing.Size(48, 21);
			this.comboBoxToMonth.TabIndex = 7;
			this.comboBoxToMonth.Text = "Jan";
			this.comboBoxToMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxToMonth_SelectedIndexChanged);
			// 
			// textBoxToYear
			// 
			this.textBoxToYear.Location = new System.Drawing.Point(8, 16);
			this.textBoxToYear.Name = "textBoxToYear";
			this.textBoxToYear.Size = new System.Drawing.Size(40, 20);
			this.textBoxToYear.TabIndex = 6;
			this.textBoxToYear.Text = "2004";
			this.textBoxToYear.TextChanged += new System.EventHandler(this.textBoxToYear_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(184, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 32);
			this.label1.TabIndex = 33;
			this.label1.Text = "Find photo with file name containing:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxCaseSenstitive
			// 
			this.checkBoxCaseSenstitive.Location = new System.Drawing.Point(184, 72);
			this.checkBoxCaseSenstitive.Name = "checkBoxCaseSenstitive";
			this.checkBoxCaseSenstitive.TabIndex = 34;
			this.checkBoxCaseSenstitive.Text = "Case Sensitive";
			this.checkBoxCaseSenstitive.CheckedChanged += new System.EventHandler(this.checkBoxCaseSenstitive_CheckedChanged);
			// 
			// xpButtonSearch
			// 
			this.xpButtonSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonSearch.BtnShape = BrileTor.ExtendedInterface.BtnShape.Standard;
			this.xpButtonSearch.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonSearch.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonSearch.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonSearch.Image")));
			this.xpButtonSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonSearch.Location = new System.Drawing.Point(160, 184);
			this.xpButtonSearch.Name = "xpButtonSearch";
			this.xpButtonSearch.Pressed = false;
			this.xpButtonSearch.TabIndex = 35;
			this.xpButtonSearch.Text = "&Search";
			this.xpButtonSearch.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// xpButtonCancel
			// 
			this.xpButtonCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.xpButtonCancel.BtnShape = BrileTor.ExtendedInterface.BtnShape.Standard;
			this.xpButtonCancel.BtnState = BrileTor.ExtendedInterface.ControlState.Normal;
			this.xpButtonCancel.BtnStyle = BrileTor.ExtendedInterface.XPStyle.Flat;
			this.xpButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xpButtonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("xpButtonCancel.Image")));
			this.xpButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButtonCancel.Location = new System.Drawing.Point(272, 184);
			this.xpButtonCancel.Name = "xpButtonCancel";
			this.xpButtonCancel.Pressed = false;
			this.xpButtonCancel.TabIndex = 36;
			this.xpButtonCancel.Text = "&Cancel";
			this.xpButtonCancel.Type = BrileTor.ExtendedInterface.ButtonType.PushButton;
			this.xpButtonCancel.Click += new System.EventHandler(this.buttonCancelSearch_Click);
			// 
			// PhotoSearchForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 222);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {							
																		  this.xpButtonCancel,							
																		  this.xpButtonSearch,							
																		  this.checkBoxCaseSenstitive,							
																		  this.label1,							
																		  this.textBoxSearchText,							
																		  this.groupBox1,							
																		  this.groupBox2,							
																		  this.groupBox3});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhotoSearchForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Photo Search";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhotoSearchForm_Closing);
			this.Load += new System.EventHandler(this.PhotoSearchForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region User defined functions
		private void InitializeSearchControls()
		{
			try
			{
				radioButtonFileName.Checked = true;
				// Clearing the text raises textBoxSearchText_TextChanged, which disables Search
				// until something is typed.
				textBoxSearchText.Text = null;
				// Setting the year text raises the year handler, which writes the same year back
				// into the options.
				textBoxFromYear.Text = _options.SearchStartDate.Year.ToString();
				textBoxToYear.Text = _options.SearchEndDate.Year.ToString();
				checkBoxCaseSenstitive.Checked = _options.SearchCaseSensitive;
				xpButtonSearch.Enabled = false;
				string[] comboItems = {
										  "Jan", 
										  "Feb",
										  "Mar",
										  "Apr",
										  "May",
										  "Jun",
										  "Jul",
										  "Aug",
										  "Sep",
										  "Oct",
										  "Nov",
										  "Dec"
									  };
				// The same array fills both lists, so index 0 is January and a month number is
				// SelectedIndex + 1.
				comboBoxFromMonth.Items.AddRange(comboItems);
				comboBoxToMonth.Items.AddRange(comboItems);
				// Setting the index raises the month handler, which itself calls SetDayComboBoxes
				// and writes the month back; March gives index 2.
				comboBoxFromMonth.SelectedIndex = _options.SearchStartDate.Month -1;
				comboBoxToMonth.SelectedIndex = _options.SearchEndDate.Month - 1;
				// Makes sure both day lists are filled before their indexes are set below; a list
				// already holding at least 28 items for the stored month is left as it is.
				SetDayComboBoxes(_options.SearchStartDate.Month, _options.SearchEndDate.Month);
				// Day 15 selects index 14, which raises the day handler and rewrites the start
				// date at midnight.
				comboBoxFromDay.SelectedIndex = _options.SearchStartDate.Day - 1;
				comboBoxToDay.SelectedIndex = _options.SearchEndDate.Day - 1;
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:InitializeSearchControls - " + err.ToString());
			}
		}
		// Puts the year typed in yearText into date, keeping month and day (29 Feb becomes 28 Feb
		// in other years). Text that is not a year yet, as while typing, leaves date as it is.
		private void SetSearchYear(ref DateTime date, string yearText)
		{
			int year;
			// The limits match the years DateTime accepts. Partial text such as "20" while typing
			// "2005" parses and is stored until the next keystroke.
			if (!int.TryParse(yearText, out year) || year < 1 || year > 9999)
				return;
			int day = Math.Min(date.Day, DateTime.DaysInMonth(year, date.Month));
			// Hour, minute and second are kept; any fraction of a second is dropped.
			date = new DateTime(year, date.Month, day, date.Hour, date.Minute, date.Second);
		}
		/// <summary>
		/// Adds each photo under node whose name contains searchText and whose file creation time
		/// lies within start to end. Each call has its own try, so an exception, such as a Tag that
		/// is not a PhotoEntry, ends the loop only at that level and the caller goes on with its
		/// next child.
		/// </summary>
		private void SearchTreeView(TreeNode node, string searchText, DateTime start, DateTime end, bool bCaseSensitive)
		{
			try
			{
				for(int i = 0; i<node.Nodes.Count; i++ )
				{
					TreeNode tvSubNode = node.Nodes[i];
					if(tvSubNode.ImageIndex != TreeNodeItem) //If tvNode is directory then recurse
						SearchTreeView(tvSubNode, searchText, start, end, bCaseSensitive);
					else
					{
						PhotoEntry photo = (PhotoEntry) tvSubNode.Tag;
						string  photoFileName = photo.FileName;
						string strSearch = searchText;
						// Without case sensitivity both strings are uppercased: "Beach.JPG" and
						// "beach" become "BEACH.JPG" and "BEACH", IndexOf returns 0, and it is a
						// match.
						if (bCaseSensitive == false)
						{
							photoFileName = photoFileName.ToUpper();
							strSearch = searchText.ToUpper();
						}
						if(photoFileName.IndexOf(strSearch) >= 0)
						{
							// The creation time comes from the file on disk and is read only for
							// photos whose name already matched.
							System.IO.FileInfo file = new System.IO.FileInfo(photo.FileName);
							// Both bounds are inclusive. The start is compared with the time of day
							// included, and the end covers the whole end day.
							if(file.CreationTime >= start && file.CreationTime.Date <= end.Date)
								_fileFound.Add(photo);
						}
					}
				}
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:SearchTreeView - " + err.ToString());
			}
		}
		#endregion
		#region Properties
		/// <summary>
		/// TreeNode Found
		/// </summary>
		public System.Collections.ArrayList TreeNodeFound
		{
			get
			{
				// Returns the list itself, not a copy.
				return _fileFound;
			}
		}
		#endregion
		#region Event handler for the controls
		//cancel search
		private void buttonCancelSearch_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is Cancel, so a modal caller gets Cancel.
			Close();
		}
		//search text TextChanged, enable DoSearch button if neccessary
		private void textBoxSearchText_TextChanged(object sender, System.EventArgs e)
		{
            string newText = ((System.Windows.Forms.TextBox)sender).Text;
			// Search stays disabled for empty text; an empty string would match every file name,
			// since IndexOf returns 0 for it.
			if(newText.Length > 0)
				xpButtonSearch.Enabled = true;
			else
				xpButtonSearch.Enabled = false;
		}
		//start search
		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Dates and case flag come from _options, which the handlers keep in step with the
				// controls.
				SearchTreeView(_searchNode, textBoxSearchText.Text, _options.SearchStartDate , _options.SearchEndDate, _options.SearchCaseSensitive);
				// On no match the form stays open so the criteria can be changed and Search
				// pressed again.
				if(_fileFound.Count == 0)
					System.Windows.Forms.MessageBox.Show("No match has been found. Please modify the search criteria, and try again.", "Search Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
				{
					// The caller gets OK only when at least one photo was found and should then
					// read TreeNodeFound.
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:buttonSearch_Click - " + err.ToString());
			}
		}
		//start year text changed
		private void textBoxFromYear_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// DateTime is a value type, so a copy is changed through ref and then stored back
				// into the options.
				DateTime newDateTime = _options.SearchStartDate;
				SetSearchYear(ref newDateTime, textBoxFromYear.Text);
				_options.SearchStartDate = newDateTime;
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:textBoxFromYear_TextChanged - " + err.ToString());
			}
		}
		//end year text changed
		private void textBoxToYear_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				DateTime newDateTime = _options.SearchEndDate;
				SetSearchYear(ref newDateTime, textBoxToYear.Text);
				_options.SearchEndDate = newDateTime;
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:textBoxToYear_TextChanged - " + err.ToString());
			}
		}
		//start month 
		private void comboBoxFromMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Must run before the options are updated: SetDayComboBoxes rebuilds a day list
				// only when the month passed in differs from the stored month.
				SetDayComboBoxes(comboBoxFromMonth.SelectedIndex + 1, comboBoxToMonth.SelectedIndex + 1);
				// If the stored day does not exist in the new month (31 with Apr), the day is
				// moved to the last day of the new month.
				_options.SearchStartDate = new DateTime(_options.SearchStartDate.Year, comboBoxFromMonth.SelectedIndex + 1, Math.Min(_options.SearchStartDate.Day, DateTime.DaysInMonth(_options.SearchStartDate.Year, comboBoxFromMonth.SelectedIndex + 1)));
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:comboBoxFromMonth_SelectedIndexChanged - " + err.ToString());
			}
		}
		//set up day combo boxes
		private void SetDayComboBoxes(int startMonth, int endMonth)
		{
			try
			{
				int count = 0;
				// A list with fewer than 28 items, as on the first fill when it is empty, is
				// rebuilt even if the month is unchanged.
				if(startMonth !=  _options.SearchStartDate.Month || comboBoxFromDay.Items.Count < 28)
				{
					comboBoxFromDay.Items.Clear();
					// A month outside 1 to 12, such as 0 when a month list has no selection,
					// leaves count at 0 and the day list empty. February lists 28 days whatever
					// the year.
					switch(startMonth)
					{
						case 1:
						case 3:
						case 5:
						case 7:
						case 8:
						case 10:
						case 12:
							count = 31;
							break;
						case 4:
						case 6:
						case 9:
						case 11:
							count = 30;
							break;
						case 2:
							count = 28;
							break;
						default:
							break;
					}
					for(int i = 1; i < count + 1; i++)
						comboBoxFromDay.Items.Add(i.ToString());
				}
				if(endMonth != _options.SearchEndDate.Month || comboBoxToDay.Items.Count < 28) 
				{
					comboBoxToDay.Items.Clear();
					count = 0;
					switch(endMonth)
					{
						case 1:
						case 3:
						case 5:
						case 7:
						case 8:
						case 10:
						case 12:
							count = 31;
							break;
						case 4:
						case 6:
						case 9:
						case 11:
							count = 30;
							break;
						case 2:
							count = 28;
							break;
						default:
							break;
					}
					for(int i = 1; i < count + 1; i++)
						comboBoxToDay.Items.Add(i.ToString());
				}
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:SetDayComboBoxes - " + err.ToString());
			}
		}
        //end month
		private void comboBoxToMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				SetDayComboBoxes(comboBoxFromMonth.SelectedIndex + 1, comboBoxToMonth.SelectedIndex + 1);
				// Same clamp as for the start month: 31 Mar switched to Jun gives min(31, 30) =
				// 30.
				_options.SearchEndDate = new DateTime(_options.SearchEndDate.Year, comboBoxToMonth.SelectedIndex + 1, Math.Min(_options.SearchEndDate.Day, DateTime.DaysInMonth(_options.SearchEndDate.Year, comboBoxToMonth.SelectedIndex + 1)));
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:comboBoxToMonth_SelectedIndexChanged - " + err.ToString());
			}
		}
		//start day
		private void comboBoxFromDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedIndex 0 is day 1; the new date carries no time of day, so it starts at
				// midnight.
				_options.SearchStartDate = new DateTime(_options.SearchStartDate.Year, _options.SearchStartDate.Month, comboBoxFromDay.SelectedIndex + 1);
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:comboBoxFromDay_SelectedIndexChanged - " + err.ToString());
			}
		}
		//end day
		private void comboBoxToDay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				_options.SearchEndDate = new DateTime(_options.SearchEndDate.Year, _options.SearchEndDate.Month, comboBoxToDay.SelectedIndex + 1);
			}
			catch(Exception err)
			{
				LoggingError("PhotoSearchForm:comboBoxToDay_SelectedIndexChanged - " + err.ToString());
			}
		}



		private void PhotoSearchForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void checkBoxCaseSenstitive_CheckedChanged(object sender, System.EventArgs e)
		{
			// The search reads this flag from the options, not from the check box.
			_options.SearchCaseSensitive = checkBoxCaseSenstitive.Checked;
		}

		private void PhotoSearchForm_Load(object sender, System.EventArgs e)
		{
            // Puts the cursor in the search box so typing can start at once.
            textBoxSearchText.Focus();
		}
		#endregion

		#region Error Handling
		void LoggingError(string msg)
		{
			// Every handler's catch ends here, so handler failures go to the log and the dialog
			// stays open.
			BrileTor.SystemFramework.Utils.LogginError(msg);
		}
		#endregion
	}
}

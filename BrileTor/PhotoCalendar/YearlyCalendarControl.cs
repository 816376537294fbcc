/*
 * A WinForms user control that shows one year as twelve month calendars arranged in a table of
 * rows and columns. The constructors build the layout, open a file logger set to exception level,
 * arrange the rows through InitCalendar, and then date each month through SetCalendar. Setting
 * StartDate runs SetCalendar again. Setting Landscape runs InitCalendar again, which moves the
 * same twelve column controls into either three rows of four or four rows of three. The logger
 * stays open until Dispose closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
using LayoutControl.Controls;

namespace BrileTor.PhotoCalendar
{
	[Designer(typeof(BrileTor.PhotoCalendar.YearlyCalendarDesigner))]
	[ToolboxItem(true)]
	public class YearlyCalendarControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBoxBottom;
		private bool bLandscape = true;
		private Logger fileLogger;
		/// <summary>
		/// SetCalendar reads only the Year of this value, so its month, day and time have no effect
		/// on what is shown.
		/// </summary>
		private System.DateTime startDate;
		private string[] strMonths = new string[]{"JANUARY","FEBRUARY","MARCH","APRIL","MAY","JUNE","JULY","AUGUST","SEPTEMBER","OCTOBER","NOVEMBER","DECEMBER"};
		private TableControl tableControlCalendar;
		private RowControl rowControl1;
		private RowControl rowControl2;
		private RowControl rowControl3;
		private ColumnControl columnControl1;
		private ColumnControl columnControl2;
		private ColumnControl columnControl3;
		private ColumnControl columnControl4;
		private ColumnControl columnControl5;
		private ColumnControl columnControl6;
		private ColumnControl columnControl7;
		private ColumnControl columnControl8;
		private ColumnControl columnControl9;
		private ColumnControl columnControl10;
		private ColumnControl columnControl11;
		private ColumnControl columnControl12;
		private MonthCalendarControl April;
		private MonthCalendarControl February;
		private MonthCalendarControl March;
		private MonthCalendarControl May;
		private MonthCalendarControl June;
		private MonthCalendarControl July;
		private MonthCalendarControl August;
		private MonthCalendarControl September;
		private MonthCalendarControl October;
		private MonthCalendarControl November;
		private MonthCalendarControl December;
		private RowControl rowControl4;
		private MonthCalendarControl January;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public YearlyCalendarControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Each instance opens its own logger here, and Dispose closes it.
			fileLogger = Logger.CreateFileLogger(Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");	
			fileLogger.IsBufferingEnabled = true;
			fileLogger.BufferSize         = 1000;
			fileLogger.Level              = Level.Exception;
			fileLogger.Open();
			
			// The parameterless constructor overrides the field initializer and uses four rows of
			// three months, dated in the current year.
			bLandscape = false;
			// The layout is arranged first and the months are dated second. Both steps use
			// controls created by InitializeComponent, so they must come after that call.
			this.InitCalendar();
			startDate = System.DateTime.Now;
			this.SetCalendar();
		}

		/// <summary>
		/// Only the year of date is used, and blandscape picks between three rows of four and four
		/// rows of three.
		/// </summary>
		public YearlyCalendarControl(System.DateTime date, bool blandscape)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			fileLogger = Logger.CreateFileLogger(Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");	
			fileLogger.IsBufferingEnabled = true;
			fileLogger.BufferSize         = 1000;
			fileLogger.Level              = Level.Exception;
			fileLogger.Open();
			
			bLandscape = blandscape;
			this.InitCalendar();
			startDate = date;
			this.SetCalendar();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The logger is closed whether or not disposing is true, and before the base class
			// releases the control.
			if (fileLogger != null)
				fileLogger.Close();

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxBottom = new System.Windows.Forms.GroupBox();
			this.tableControlCalendar = new LayoutControl.Controls.TableControl();
			this.rowControl1 = new LayoutControl.Controls.RowControl();
			this.columnControl1 = new LayoutControl.Controls.ColumnControl();
			this.January = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl2 = new LayoutControl.Controls.ColumnControl();
			this.February = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl3 = new LayoutControl.Controls.ColumnControl();
			this.March = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl4 = new LayoutControl.Controls.ColumnControl();
			this.April = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.rowControl2 = new LayoutControl.Controls.RowControl();
			this.columnControl5 = new LayoutControl.Controls.ColumnControl();
			this.May = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl6 = new LayoutControl.Controls.ColumnControl();
			this.June = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl7 = new LayoutControl.Controls.ColumnControl();
			this.July = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl8 = new LayoutControl.Controls.ColumnControl();
			this.August = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.rowControl3 = new LayoutControl.Controls.RowControl();
			this.columnControl9 = new LayoutControl.Controls.ColumnControl();
			this.September = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl10 = new LayoutControl.Controls.ColumnControl();
			this.October = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl11 = new LayoutControl.Controls.ColumnControl();
			this.November = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.columnControl12 = new LayoutControl.Controls.ColumnControl();
			this.December = new BrileTor.PhotoCalendar.MonthCalendarControl();
			this.rowControl4 = new LayoutControl.Controls.RowControl();
			this.groupBoxBottom.SuspendLayout();
			this.tableControlCalendar.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl5.SuspendLayout();
			this.columnControl6.SuspendLayout();
			this.columnControl7.SuspendLayout();
			this.columnControl8.SuspendLayout();
			this.rowControl3.SuspendLayout();
			this.columnControl9.SuspendLayout();
			this.columnControl10.SuspendLayout();
			this.columnControl11.SuspendLayout();
			this.columnControl12.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxBottom
			// 
			this.groupBoxBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.tableControlCalendar});
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBottom.Name = "groupBoxBottom";
			this.groupBoxBottom.Size = new System.Drawing.Size(544, 392);
			this.groupBoxBottom.TabIndex = 7;
			this.groupBoxBottom.TabStop = false;
			// 
			// tableControlCalendar
			// 
			this.tableControlCalendar.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.rowControl1,
																								this.rowControl2,
																								this.rowControl3,
																								this.rowControl4});
			this.tableControlCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableControlCalendar.DockPadding.All = 10;
			this.tableControlCalendar.Location = new System.Drawing.Point(3, 16);
			this.tableControlCalendar.Name = "tableControlCalendar";
			this.tableControlCalendar.Size = new System.Drawing.Size(538, 373);
			this.tableControlCalendar.Space = 0;
			this.tableControlCalendar.TabIndex = 2;
			// 
			// rowControl1
			// 
			this.rowControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.rowControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.columnControl1,
																					   this.columnControl2,
																					   this.columnControl3,
																					   this.columnControl4});
			this.rowControl1.HeightPercent = 0;
			this.rowControl1.HeightPixel = 0;
			this.rowControl1.Name = "rowControl1";
			this.rowControl1.Size = new System.Drawing.Size(538, 93);
			this.rowControl1.Space = 0;
			this.rowControl1.TabIndex = 0;
			// 
			// columnControl1
			// 
			this.columnControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.January});
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.Size = new System.Drawing.Size(134, 93);
			this.columnControl1.Space = 0;
			this.columnControl1.TabIndex = 0;
			this.columnControl1.WidthPercent = 0;
			this.columnControl1.WidthPixel = 0;
			// 
			// January
			// 
			this.January.Dock = System.Windows.Forms.DockStyle.Fill;
			this.January.Name = "MonthCalendarControl";
			this.January.Size = new System.Drawing.Size(134, 93);
			this.January.StartDate = new System.DateTime(2004, 12, 12, 10, 52, 25, 807);
			this.January.TabIndex = 1;
			// 
			// columnControl2
			// 
			this.columnControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl2.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.February});
			this.columnControl2.Location = new System.Drawing.Point(134, 0);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.Size = new System.Drawing.Size(134, 93);
			this.columnControl2.Space = 0;
			this.columnControl2.TabIndex = 1;
			this.columnControl2.WidthPercent = 0;
			this.columnControl2.WidthPixel = 0;
			// 
			// February
			// 
			this.February.Dock = System.Windows.Forms.DockStyle.Fill;
			this.February.Name = "MonthCalendarControl";
			this.February.Size = new System.Drawing.Size(134, 93);
			this.February.StartDate = new System.DateTime(2004, 12, 12, 10, 52, 25, 807);
			this.February.TabIndex = 0;
			// 
			// columnControl3
			// 
			this.columnControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl3.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.March});
			this.columnControl3.Location = new System.Drawing.Point(268, 0);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.Size = new System.Drawing.Size(134, 93);
			this.columnControl3.Space = 0;
			this.columnControl3.TabIndex = 2;
			this.columnControl3.WidthPercent = 0;
			this.columnControl3.WidthPixel = 0;
			// 
			// March
			// 
			this.March.Dock = System.Windows.Forms.DockStyle.Fill;
			this.March.Name = "MonthCalendarControl";
			this.March.Size = new System.Drawing.Size(134, 93);
			this.March.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.March.TabIndex = 1;
			// 
			// columnControl4
			// 
			this.columnControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl4.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.April});
			this.columnControl4.Location = new System.Drawing.Point(402, 0);
			this.columnControl4.Name = "columnControl4";
			this.columnControl4.Size = new System.Drawing.Size(134, 93);
			this.columnControl4.Space = 0;
			this.columnControl4.TabIndex = 3;
			this.columnControl4.WidthPercent = 0;
			this.columnControl4.WidthPixel = 0;
			// 
			// April
			// 
			this.April.Dock = System.Windows.Forms.DockStyle.Fill;
			this.April.Name = "MonthCalendarControl";
			this.April.Size = new System.Drawing.Size(134, 93);
			this.April.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.April.TabIndex = 0;
			// 
			// rowControl2
			// 
			this.rowControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.rowControl2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.columnControl5,
																					   this.columnControl6,
																					   this.columnControl7,
																					   this.columnControl8});
			this.rowControl2.HeightPercent = 0;
			this.rowControl2.HeightPixel = 0;
			this.rowControl2.Location = new System.Drawing.Point(0, 93);
			this.rowControl2.Name = "rowControl2";
			this.rowControl2.Size = new System.Drawing.Size(538, 93);
			this.rowControl2.Space = 0;
			this.rowControl2.TabIndex = 1;
			// 
			// columnControl5
			// 
			this.columnControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl5.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.May});
			this.columnControl5.Name = "columnControl5";
			this.columnControl5.Size = new System.Drawing.Size(134, 93);
			this.columnControl5.Space = 0;
			this.columnControl5.TabIndex = 0;
			this.columnControl5.WidthPercent = 0;
			this.columnControl5.WidthPixel = 0;
			// 
			// May
			// 
			this.May.Dock = System.Windows.Forms.DockStyle.Fill;
			this.May.Name = "MonthCalendarControl";
			this.May.Size = new System.Drawing.Size(134, 93);
			this.May.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.May.TabIndex = 1;
			// 
			// columnControl6
			// 
			this.columnControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl6.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.June});
			this.columnControl6.Location = new System.Drawing.Point(134, 0);
			this.columnControl6.Name = "columnControl6";
			this.columnControl6.Size = new System.Drawing.Size(134, 93);
			this.columnControl6.Space = 0;
			this.columnControl6.TabIndex = 1;
			this.columnControl6.WidthPercent = 0;
			this.columnControl6.WidthPixel = 0;
			// 
			// June
			// 
			this.June.Dock = System.Windows.Forms.DockStyle.Fill;
			this.June.Name = "MonthCalendarControl";
			this.June.Size = new System.Drawing.Size(134, 93);
			this.June.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.June.TabIndex = 1;
			// 
			// columnControl7
			// 
			this.columnControl7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl7.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.July});
			this.columnControl7.Location = new System.Drawing.Point(268, 0);
			this.columnControl7.Name = "columnControl7";
			this.columnControl7.Size = new System.Drawing.Size(134, 93);
			this.columnControl7.Space = 0;
			this.columnControl7.TabIndex = 2;
			this.columnControl7.WidthPercent = 0;
			this.columnControl7.WidthPixel = 0;
			// 
			// July
			// 
			this.July.Dock = System.Windows.Forms.DockStyle.Fill;
			this.July.Name = "MonthCalendarControl";
			this.July.Size = new System.Drawing.Size(134, 93);
			this.July.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.July.TabIndex = 1;
			// 
			// columnControl8
			// 
			this.columnControl8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl8.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.August});
			this.columnControl8.Location = new System.Drawing.Point(402, 0);
			this.columnControl8.Name = "columnControl8";
			this.columnControl8.Size = new System.Drawing.Size(134, 93);
			this.columnControl8.Space = 0;
			this.columnControl8.TabIndex = 3;
			this.columnControl8.WidthPercent = 0;
			this.columnControl8.WidthPixel = 0;
			// 
			// August
			// 
			this.August.Dock = System.Windows.Forms.DockStyle.Fill;
			this.August.Name = "MonthCalendarControl";
			this.August.Size = new System.Drawing.Size(134, 93);
			this.August.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.August.TabIndex = 1;
			// 
			// rowControl3
			// 
			this.rowControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.rowControl3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.columnControl9,
																					   this.columnControl10,
																					   this.columnControl11,
																					   this.columnControl12});
			this.rowControl3.HeightPercent = 0;
			this.rowControl3.HeightPixel = 0;
			this.rowControl3.Location = new System.Drawing.Point(0, 186);
			this.rowControl3.Name = "rowControl3";
			this.rowControl3.Size = new System.Drawing.Size(538, 93);
			this.rowControl3.Space = 0;
			this.rowControl3.TabIndex = 2;
			// 
			// columnControl9
			// 
			this.columnControl9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl9.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.September});
			this.columnControl9.Name = "columnControl9";
			this.columnControl9.Size = new System.Drawing.Size(134, 93);
			this.columnControl9.Space = 0;
			this.columnControl9.TabIndex = 0;
			this.columnControl9.WidthPercent = 0;
			this.columnControl9.WidthPixel = 0;
			// 
			// September
			// 
			this.September.Dock = System.Windows.Forms.DockStyle.Fill;
			this.September.Name = "MonthCalendarControl";
			this.September.Size = new System.Drawing.Size(134, 93);
			this.September.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.September.TabIndex = 1;
			// 
			// columnControl10
			// 
			this.columnControl10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl10.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.October});
			this.columnControl10.Location = new System.Drawing.Point(134, 0);
			this.columnControl10.Name = "columnControl10";
			this.columnControl10.Size = new System.Drawing.Size(134, 93);
			this.columnControl10.Space = 0;
			this.columnControl10.TabIndex = 1;
			this.columnControl10.WidthPercent = 0;
			this.columnControl10.WidthPixel = 0;
			// 
			// October
			// 
			this.October.Dock = System.Windows.Forms.DockStyle.Fill;
			this.October.Name = "MonthCalendarControl";
			this.October.Size = new System.Drawing.Size(134, 93);
			this.October.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.October.TabIndex = 1;
			// 
			// columnControl11
			// 
			this.columnControl11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl11.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.November});
			this.columnControl11.Location = new System.Drawing.Point(268, 0);
			this.columnControl11.Name = "columnControl11";
			this.columnControl11.Size = new System.Drawing.Size(134, 93);
			this.columnControl11.Space = 0;
			this.columnControl11.TabIndex = 2;
			this.columnControl11.WidthPercent = 0;
			this.columnControl11.WidthPixel = 0;
			// 
			// November
			// 
			this.November.Dock = System.Windows.Forms.DockStyle.Fill;
			this.November.Name = "MonthCalendarControl";
			this.November.Size = new System.Drawing.Size(134, 93);
			this.November.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.November.TabIndex = 1;
			// 
			// columnControl12
			// 
			this.columnControl12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.columnControl12.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.December});
			this.columnControl12.Location = new System.Drawing.Point(402, 0);
			this.columnControl12.Name = "columnControl12";
			this.columnControl12.Size = new System.Drawing.Size(134, 93);
			this.columnControl12.Space = 0;
			this.columnControl12.TabIndex = 3;
			this.columnControl12.WidthPercent = 0;
			this.columnControl12.WidthPixel = 0;
			// 
			// December
			// 
			this.December.Dock = System.Windows.Forms.DockStyle.Fill;
			this.December.Name = "MonthCalendarControl";
			this.December.Size = new System.Drawing.Size(134, 93);
			this.December.StartDate = new System.DateTime(2004, 12, 11, 18, 17, 23, 501);
			this.December.TabIndex = 1;
			// 
			// rowControl4
			// 
			this.rowControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.rowControl4.HeightPercent = 0;
			this.rowControl4.HeightPixel = 0;
			this.rowControl4.Location = new System.Drawing.Point(0, 279);
			this.rowControl4.Name = "rowControl4";
			this.rowControl4.Size = new System.Drawing.Size(538, 93);
			this.rowControl4.Space = 0;
			this.rowControl4.TabIndex = 3;
			// 
			// YearlyCalendarControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxBottom});
			this.Name = "YearlyCalendarControl";
			this.Size = new System.Drawing.Size(544, 392);
			this.groupBoxBottom.ResumeLayout(false);
			this.tableControlCalendar.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl5.ResumeLayout(false);
			this.columnControl6.ResumeLayout(false);
			this.columnControl7.ResumeLayout(false);
			this.columnControl8.ResumeLayout(false);
			this.rowControl3.ResumeLayout(false);
			this.columnControl9.ResumeLayout(false);
			this.columnControl10.ResumeLayout(false);
			this.columnControl11.ResumeLayout(false);
			this.columnControl12.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The setter dates all twelve months at once. For example, setting 2005-07-15 shows
		/// January 2005 through December 2005.
		/// </summary>
		public System.DateTime StartDate
		{
			get{return startDate;}
			set{startDate = value; this.SetCalendar();}
		}

		/// <summary>
		/// The setter rearranges the rows even when the value is unchanged. It does not date the
		/// months again, so the months keep their current year.
		/// </summary>
		public bool Landscape
		{
			get{return bLandscape;}
			set{bLandscape = value; this.InitCalendar();}
		}
		
		/// <summary>
		/// Layout is suspended on the table, every row and every column while controls are moved,
		/// so the layout runs only once at the end instead of after each move.
		/// </summary>
		private void InitCalendar()
		{
			this.tableControlCalendar.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl5.SuspendLayout();
			this.columnControl6.SuspendLayout();
			this.columnControl7.SuspendLayout();
			this.columnControl8.SuspendLayout();
			this.rowControl3.SuspendLayout();
			this.columnControl9.SuspendLayout();
			this.columnControl10.SuspendLayout();
			this.columnControl11.SuspendLayout();
			this.columnControl12.SuspendLayout();
			this.rowControl4.SuspendLayout();

			// Emptying every row and the table leaves only the controls added below, in the order
			// they are added. In landscape this keeps rowControl4 out of the table as well as
			// hidden.
			this.rowControl1.Controls.Clear();
			this.rowControl2.Controls.Clear();
			this.rowControl3.Controls.Clear();
			this.rowControl4.Controls.Clear();
			this.tableControlCalendar.Controls.Clear();
			// Months fill the rows left to right, then top to bottom. In landscape row 2 holds May
			// to August; otherwise row 2 holds April to June and row 4 holds October to December.
			if(bLandscape == true)
			{
				this.rowControl4.Visible = false;
				this.rowControl1.Controls.AddRange(new Control[]{this.columnControl1, this.columnControl2, this.columnControl3, this.columnControl4});								
				this.rowControl2.Controls.AddRange(new Control[]{this.columnControl5, this.columnControl6, this.columnControl7, this.columnControl8});								
				this.rowControl3.Controls.AddRange(new Control[]{this.columnControl9, this.columnControl10, this.columnControl11, this.columnControl12});								
				this.tableControlCalendar.Controls.AddRange(new Control[]{this.rowControl1, this.rowControl2, this.rowControl3});
			}
			else
			{
				this.rowControl4.Visible = true;
				this.rowControl1.Controls.AddRange(new Control[]{this.columnControl1, this.columnControl2, this.columnControl3});								
				this.rowControl2.Controls.AddRange(new Control[]{this.columnControl4, this.columnControl5, this.columnControl6});								
				this.rowControl3.Controls.AddRange(new Control[]{this.columnControl7, this.columnControl8, this.columnControl9});								
				this.rowControl4.Controls.AddRange(new Control[]{this.columnControl10, this.columnControl11, this.columnControl12});								
				this.tableControlCalendar.Controls.AddRange(new Control[]{this.rowControl1, this.rowControl2, this.rowControl3, this.rowControl4});
			}
			// Passing true applies the pending layout right away, so the new arrangement shows
			// without waiting for another layout event.
			this.tableControlCalendar.ResumeLayout(true);
			this.rowControl1.ResumeLayout(true);
			this.columnControl1.ResumeLayout(true);
			this.columnControl2.ResumeLayout(true);
			this.columnControl3.ResumeLayout(true);
			this.columnControl4.ResumeLayout(true);
			this.rowControl2.ResumeLayout(true);
			this.columnControl5.ResumeLayout(true);
			this.columnControl6.ResumeLayout(true);
			this.columnControl7.ResumeLayout(true);
			this.columnControl8.ResumeLayout(true);
			this.rowControl3.ResumeLayout(true);
			this.columnControl9.ResumeLayout(true);
			this.columnControl10.ResumeLayout(true);
			this.columnControl11.ResumeLayout(true);
			this.columnControl12.ResumeLayout(true);
			this.rowControl4.ResumeLayout(true);
		}

		/// <summary>
		/// Each month control gets midnight on the first day of its month in the year of startDate.
		/// For example, a startDate of 2010-03-20 14:00 gives March the value 2010-03-01 00:00 and
		/// December the value 2010-12-01 00:00.
		/// </summary>
		private void SetCalendar()
		{	
			System.DateTime d     = new System.DateTime(startDate.Year, 1, 1);
			January.StartDate = d;
			
			d     = new System.DateTime(startDate.Year, 2, 1);
			February.StartDate = d;
			
			d     = new System.DateTime(startDate.Year, 3, 1);
			March.StartDate = d;
			
			d     = new System.DateTime(startDate.Year, 4, 1);
			April.StartDate = d;
			
			d     = new System.DateTime(startDate.Year, 5, 1);
			May.StartDate = d;

			d     = new System.DateTime(startDate.Year, 6, 1);
			June.StartDate = d;
			
			d     = new System.DateTime(startDate.Year, 7, 1);
			July.StartDate = d;
			
			d     = new System.DateTime(startDate.Year, 8, 1);
			August.StartDate = d;

			d     = new System.DateTime(startDate.Year, 9, 1);
			September.StartDate = d;
			
			d     = new System.DateTime(startDate.Year, 10, 1);
			October.StartDate = d;
			
			d     = new System.DateTime(startDate.Year, 11, 1);
			November.StartDate = d;

			d     = new System.DateTime(startDate.Year, 12, 1);
			December.StartDate = d;			
		}
		
	}
}

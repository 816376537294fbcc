/*
 * Shows one month as a 7×7 grid, with a row of weekday names over six week rows. Each cell holds a
 * day number and, in its Tag, the DateTime it stands for. The constructors build the grid through
 * LoadGridControl, then set startDate and fill the days through SetCalendarBody, and setting
 * StartDate refills the same cells. ResizeCalendarCells sizes rows and columns from the grid's
 * current size and runs again on Load and on every SizeChanged. Failures in these steps are caught
 * and written to a buffered file logger, which Dispose closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;
 

namespace BrileTor.PhotoCalendar
{	
	/// <summary>
	/// In the designer, this control's BorderStyle entry is hidden from the property list.
	/// </summary>
	[Designer(typeof(MonthlyCalendarDesigner))]
	[ToolboxItem(true)]
	public class MonthlyCalendarControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Row 0 holds the weekday names and rows 1-6 hold the weeks; columns 0-6 run from Sunday
		/// to Saturday.
		/// </summary>
		private GridControl gridControl;
		private Logger fileLogger = null;

		/// <summary>
		/// Any date in the month to show, since only its year and month are read.
		/// </summary>
		private System.DateTime startDate;
		/// <summary>
		/// Indexed by Month - 1, so January (1) reads entry 0.
		/// </summary>
		private string[] strMonths = { "JANUARY", "FEBRUARY", "MARCH", "APRIL", "MAY",
										"JUNE", "JULY", "AUGUST", "SEPTEMBER", "OCTOBER",
										"NOVEMBER", "DECEMBER" };
		private System.Windows.Forms.GroupBox groupBoxTitle;
		private System.Windows.Forms.Splitter splitterVertical;
		private System.Windows.Forms.Label labelMonth;
		private System.Windows.Forms.Label labelYear;
		private System.Windows.Forms.GroupBox groupBoxBottom;
		private System.ComponentModel.Container components = null;

		public MonthlyCalendarControl()
		{						
			InitializeComponent();
			// The logger is opened before the grid is built, because LoadGridControl and
			// SetCalendarBody write their errors to it.
			fileLogger = Logger.CreateFileLogger(Utils.GetLogFileFullName(),
				"{ts}{z}  [{ln:1w}]  {msg} \r");
			fileLogger.IsBufferingEnabled = true;
			fileLogger.BufferSize = 1000;
			fileLogger.Level = Level.Exception;
			fileLogger.Open();
			gridControl.Dock = DockStyle.Fill;

			// Rows and columns must exist before cells can be filled, so the grid is loaded first
			// and the real date is applied afterwards.
			LoadGridControl();

			this.startDate = System.DateTime.Now;
			SetCalendarBody();
		}

		/// <summary>
		/// Does the same setup as the parameterless constructor, but the month shown is taken from
		/// date.
		/// </summary>
		public MonthlyCalendarControl(System.DateTime date)
		{						
			InitializeComponent();
			fileLogger = Logger.CreateFileLogger(Utils.GetLogFileFullName(),
				"{ts}{z}  [{ln:1w}]  {msg} \r");
			fileLogger.IsBufferingEnabled = true;
			fileLogger.BufferSize = 1000;
			fileLogger.Level = Level.Exception;
			fileLogger.Open();
			gridControl.Dock = DockStyle.Fill;

			LoadGridControl();

			this.startDate = date;
			SetCalendarBody();			
		}

		#region Dispose	
		/// <summary>
		/// Closes the file logger on both the disposing and the non-disposing path, and frees
		/// designer components only when disposing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{			
			if (fileLogger != null)
			{
				fileLogger.Close();
			}
			
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion


		#region Component Designer generated code

		/// <summary>
		/// A title group is docked at the top, with the month on the left and the year on the
		/// right, above a 3 px splitter and a bottom group that fills the rest and hosts the grid.
		/// Load and SizeChanged are wired to ResizeCalendarCells. The label texts set here are
		/// replaced whenever SetCalendarBody runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.gridControl = new BrileTor.PhotoCalendar.GridControl();
			this.groupBoxTitle = new System.Windows.Forms.GroupBox();
			this.labelYear = new System.Windows.Forms.Label();
			this.labelMonth = new System.Windows.Forms.Label();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.groupBoxBottom = new System.Windows.Forms.GroupBox();
			this.groupBoxTitle.SuspendLayout();
			this.groupBoxBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.AllowDrop = true;
			this.gridControl.BackColor = System.Drawing.SystemColors.Window;
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.DockPadding.Top = 10;
			this.gridControl.EditMode = true;
			this.gridControl.GridLine = BrileTor.PhotoCalendar.GridControl.GridLineStyle.Both;
			this.gridControl.GridLineColor = System.Drawing.SystemColors.Highlight;
			this.gridControl.GridOpacity = 100;
			this.gridControl.Image = null;
			this.gridControl.ImageStyle = BrileTor.PhotoCalendar.GridControl.ImageStyleType.Stretch;
			this.gridControl.Location = new System.Drawing.Point(3, 16);
			this.gridControl.LockUpdates = false;
			this.gridControl.Name = "gridControl";
			this.gridControl.SelectionMode = BrileTor.PhotoCalendar.GridControl.SelectionModeType.CellSelect;
			this.gridControl.Size = new System.Drawing.Size(490, 298);
			this.gridControl.TabIndex = 1;
			this.gridControl.ToolTips = true;
			// 
			// groupBoxTitle
			// 
			this.groupBoxTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.labelYear,
																						this.labelMonth});
			this.groupBoxTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTitle.Name = "groupBoxTitle";
			this.groupBoxTitle.Size = new System.Drawing.Size(496, 32);
			this.groupBoxTitle.TabIndex = 2;
			this.groupBoxTitle.TabStop = false;
			// 
			// labelYear
			// 
			this.labelYear.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelYear.ForeColor = System.Drawing.Color.DarkBlue;
			this.labelYear.Location = new System.Drawing.Point(393, 16);
			this.labelYear.Name = "labelYear";
			this.labelYear.Size = new System.Drawing.Size(100, 13);
			this.labelYear.TabIndex = 1;
			this.labelYear.Text = "2004";
			this.labelYear.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelMonth
			// 
			this.labelMonth.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMonth.ForeColor = System.Drawing.Color.Navy;
			this.labelMonth.Location = new System.Drawing.Point(3, 16);
			this.labelMonth.Name = "labelMonth";
			this.labelMonth.Size = new System.Drawing.Size(149, 13);
			this.labelMonth.TabIndex = 0;
			this.labelMonth.Text = "JANUARY";
			this.labelMonth.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// splitterVertical
			// 
			this.splitterVertical.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterVertical.Location = new System.Drawing.Point(0, 32);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(496, 3);
			this.splitterVertical.TabIndex = 3;
			this.splitterVertical.TabStop = false;
			// 
			// groupBoxBottom
			// 
			this.groupBoxBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.gridControl});
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 35);
			this.groupBoxBottom.Name = "groupBoxBottom";
			this.groupBoxBottom.Size = new System.Drawing.Size(496, 317);
			this.groupBoxBottom.TabIndex = 4;
			this.groupBoxBottom.TabStop = false;
			// 
			// MonthlyCalendarControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxBottom,
																		  this.splitterVertical,
																		  this.groupBoxTitle});
			this.Name = "MonthlyCalendarControl";
			this.Size = new System.Drawing.Size(496, 352);
			this.Load += new EventHandler(this.MonthlyCalendarControl_Load);
			this.SizeChanged += new EventHandler(this.MonthlyCalendarControl_SizeChanged);
			this.groupBoxTitle.ResumeLayout(false);
			this.groupBoxBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region ToolBox designer properties
		/// <summary>
		/// Setting this refills day numbers, colors and Tags immediately, while the headers and
		/// sizes are kept.
		/// </summary>
		public DateTime StartDate
		{
			get
			{
				return startDate;
			}
			set
			{
				startDate = value;
				SetCalendarBody();
			}
		}
		#endregion

		private void SetMonthYear(string month, string year)
		{
			labelMonth.Text = month;
			labelYear.Text = year;
		}

		/// <summary>
		/// Adds 7 rows and 7 columns with resizing turned off, sizes them, tints and fills the day
		/// cells, and then formats the header row and the day cells. LockUpdates stays set while
		/// this happens, and the scrollbars are adjusted after it is cleared.
		/// </summary>
		public void LoadGridControl()
		{
			try
			{
				int MonthRow = 20;
				int GridCalendarRow;
				int GridCalendarColumn = gridControl.Width / 7;
				Cell cell;				
				Column col;
				Row row;
				int cellGrayColor, delta;

				GridCalendarRow = (gridControl.Height - MonthRow) / 6;
				if (GridCalendarRow == 0)
				{
					GridCalendarRow = 14;
				}
				if (GridCalendarColumn == 0)
				{
					GridCalendarColumn = 14;
				}

				gridControl.LockUpdates = true;

				// Add 7 Rows and 7 Columns
				for (int r = 0; r < 7; r++)
					gridControl.AddRow();

				for (int c = 0; c < 7; c++)
					gridControl.AddColumn();
				
				for (int r = 0; r < 7; r++)
				{
					row = gridControl.GetRow(r);
					row.CanResize = false;
				}

				for (int c = 0; c < 7; c++)
				{
					col = gridControl.GetColumn(c);
					col.CanResize = false;
				}

				// ResizeCalendarCells returns early while the row or column list is empty, so it
				// only does work once the rows and columns exist.
				ResizeCalendarCells();


				cellGrayColor = 255;
				delta = 10;
				// Week rows get a blue tint that fades from left to right. Red and green drop by
				// 10 per column from 255, so Sunday gets 245 and Saturday gets 185, at alpha 75.
				for (int r = 1; r < gridControl.rowList.Count; r++)
				{
					cellGrayColor = 255;
					for (int c = 0; c < gridControl.colList.Count; c++)
					{
						cellGrayColor -= delta;
						if (cellGrayColor < 0)
						{
							cellGrayColor = 0;
						}
						cell = gridControl.GetCell(r, c);
						cell.BackColor = Color.FromArgb(75, cellGrayColor, cellGrayColor, 255);
					}
				}
				
				SetCalendarBody();

				// Hide the Header
				gridControl.GetColumn(0).Header = false;
				gridControl.GetRow(0).Header = false;	
				
				// Set the Column Header Properties
				for (int c = 0; c < gridControl.colList.Count; c++) 
				{			
					gridControl.GetCell(0, c).HorizontalAlignment = Cell.HorizontalAlignmentType.Center;
					gridControl.GetCell(0, c).TextColor = Color.Blue;
					gridControl.GetCell(0, c).FontName = "Arial";
					gridControl.GetCell(0, c).FontStyle = FontStyle.Bold;
					gridControl.GetCell(0, c).TextHeight = 11;
					gridControl.GetCell(0, c).VerticalAlignment = Cell.VerticalAlignmentType.Center;
					gridControl.GetCell(0, c).CanEdit = false;
				}

				// Major 7 days
				gridControl.GetCell(0, 0).Value = "Sun";
				gridControl.GetCell(0, 1).Value = "Mon";
				gridControl.GetCell(0, 2).Value = "Tue";
				gridControl.GetCell(0, 3).Value = "Wed";
				gridControl.GetCell(0, 4).Value = "Thu";
				gridControl.GetCell(0, 5).Value = "Fri";
				gridControl.GetCell(0, 6).Value = "Sat";			

				// Set day number properties
				
				for (int r = 1; r < gridControl.rowList.Count; r++)
				{
					for (int c = 0; c < gridControl.colList.Count; c++)
					{						
						gridControl.GetCell(r, c).HorizontalAlignment = Cell.HorizontalAlignmentType.Left;
						gridControl.GetCell(r, c).VerticalAlignment = Cell.VerticalAlignmentType.Top;
						gridControl.GetCell(r, c).TextHeight = 11;
						gridControl.GetCell(r, c).FontStyle = FontStyle.Bold;
						gridControl.GetCell(r, c).FontName = "Arial";
						gridControl.GetCell(r, c).CanEdit = false;
						gridControl.GetCell(r, c).ImageAlignment = Cell.ImageAlignmentType.Stretch;
					}
				}
				
				gridControl.LockUpdates = false;
				gridControl.AdjustScrollbars();
			}
			catch (Exception ex)
			{
				// The full exception is logged at Debug and a short line at Exception level.
				// Nothing is rethrown, so the grid can be left partly built.
				fileLogger.Log(Level.Debug, "PhotoCalendar:LoadGridControl - " + ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoCalendar:LoadGridControl - Error");
			}
		}


		/// <summary>
		/// Fills the 42 cells of rows 1-6 with consecutive days: the tail of the previous month in
		/// gray, the whole month in black, then the start of the next month in gray. Each cell's
		/// Value gets the day number and its Tag the matching DateTime.
		/// </summary>
		private void SetCalendarBody()
		{
			try
			{
				SetMonthYear(this.strMonths[this.startDate.Month-1].ToString(), this.startDate.Year.ToString());

				//calculate the days for the month,	normal month, Feb and leap year
				System.DateTime dStart;
				dStart = new DateTime(startDate.Year, startDate.Month, 1);
				System.DayOfWeek dayWeek = dStart.DayOfWeek;
				int iDayCount, iPrevMonthDayCount;
				int iPreviousMonth, iNextMonth;	
				int iPreviousYear, iNextYear;
				int i, j;
				iDayCount = DateTime.DaysInMonth(startDate.Year, startDate.Month); 
				int cDay, previousMonthDay, nextMonthDay;
				// The previous and next months wrap the year at January and December, so the Tags
				// of adjacent-month cells get the right year.
				if (startDate.Month == 1)
				{
					iPreviousMonth = 12;
					iPreviousYear = startDate.Year - 1;
					iPrevMonthDayCount = DateTime.DaysInMonth(startDate.Year, 12);
				}
				else
				{
					iPreviousMonth = startDate.Month - 1;
					iPreviousYear = startDate.Year;
					iPrevMonthDayCount = DateTime.DaysInMonth(startDate.Year, startDate.Month - 1);
				}
				if (startDate.Month == 12)
				{
					iNextMonth = 1;
					iNextYear = startDate.Year + 1;
				}
				else
				{
					iNextMonth = startDate.Month + 1;
					iNextYear = startDate.Year;
				}
				
				// locate the 1st day of the month on the calendar
				cDay = 0;  // start the calendar month day
				// cDay becomes the column of the 1st, matching (int)dayWeek with Sunday as 0.
				switch (dayWeek)
				{
					case System.DayOfWeek.Sunday:
						cDay = 0;
						break;
					case System.DayOfWeek.Monday:
						cDay = 1;
						break;
					case System.DayOfWeek.Tuesday:
						cDay = 2;
						break;
					case System.DayOfWeek.Wednesday:
						cDay = 3;
						break;
					case System.DayOfWeek.Thursday:
						cDay = 4;
						break;
					case System.DayOfWeek.Friday:
						cDay = 5;
						break;
					case System.DayOfWeek.Saturday:
						cDay = 6;
						break;
				}

				// clear Calendar
				for (i = 1; i < gridControl.rowList.Count; i++)
				{
					for (j = 0; j < gridControl.colList.Count; j++)
					{
						gridControl.GetCell(i, j).Value = "";						 
					}
				}

				// Set previousMonthDay from the last day of previous month
				previousMonthDay = iPrevMonthDayCount - cDay + 1;
				nextMonthDay = 1;
				cDay = 1;
				// When the 1st is a Sunday, row 1 is given entirely to the previous month's last
				// seven days (25 to 31 after a 31-day month), and day 1 starts row 2. Rows 2-6
				// hold 35 cells, so even a 31-day month fits.
				if(dayWeek == System.DayOfWeek.Sunday)
				{
					previousMonthDay = iPrevMonthDayCount - 6;
				}
				for (i = 1; i < gridControl.rowList.Count; i++)
				{
					for (j = 0; j < gridControl.colList.Count; j++)
					{
						if(i == 1) // we're on first row of calendar -- check if need to offset first row days (previous month)
						{
							if(dayWeek == System.DayOfWeek.Sunday)
							{
								gridControl.GetCell(i, j).Tag = new System.DateTime(iPreviousYear, iPreviousMonth, previousMonthDay);
								gridControl.GetCell(i, j).Value = previousMonthDay++;
								gridControl.GetCell(i, j).TextColor =  Color.Gray;
							}
							else
							{
								if (j >= (int) dayWeek)
								{
									gridControl.GetCell(i, j).Tag = new System.DateTime(startDate.Year, startDate.Month, cDay);
									gridControl.GetCell(i, j).Value = cDay++;
									gridControl.GetCell(i, j).TextColor =  Color.Black;										
								}
								else
								{
									gridControl.GetCell(i, j).Tag = new System.DateTime(iPreviousYear, iPreviousMonth, previousMonthDay);
									gridControl.GetCell(i, j).Value = previousMonthDay++;
									gridControl.GetCell(i, j).TextColor =  Color.Gray;
								}
							}							
						}
						else
						{
							// Once the month's day count is passed, the remaining cells count up
							// from the 1st of the next month.
							if(cDay <= iDayCount)
							{
								gridControl.GetCell(i, j).Tag = new System.DateTime(startDate.Year, startDate.Month, cDay);
								gridControl.GetCell(i, j).Value = cDay++;
								gridControl.GetCell(i, j).TextColor =  Color.Black;
							}
							else
							{
								gridControl.GetCell(i, j).Tag = new System.DateTime(iNextYear, iNextMonth, nextMonthDay);
								gridControl.GetCell(i, j).TextColor =  Color.Gray;
								gridControl.GetCell(i, j).Value = nextMonthDay++;
							}
						}
					} // for				 			
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "MonthlyCalendarControl:SetCalendarBody - " + ex.ToString());
				fileLogger.Log(Level.Exception, "MonthlyCalendarControl:SetCalendarBody - Error");
			}
		}

		/// <summary>
		/// Row 0 is fixed at 20 px, the six week rows share the remaining height, and the seven
		/// columns share the width. For example, a grid of 490×298 gives columns of 70 and rows of
		/// (298 - 20) / 6 = 46. Nothing changes until the rows and columns exist.
		/// </summary>
		private void ResizeCalendarCells()
		{
			try
			{
				int MonthRow = 20;
				int GridCalendarRow;
				int GridCalendarColumn = gridControl.Width / 7;

				if (gridControl.rowList == null || gridControl.rowList.Count == 0	|| gridControl.colList == null || gridControl.colList.Count == 0)
				{
					return;
				}

				GridCalendarRow = (gridControl.Height - MonthRow) / 6;

				gridControl.GetRow(0).Size = MonthRow;

				for (int r = 1; r < gridControl.rowList.Count; r++)
					gridControl.GetRow(r).Size = GridCalendarRow;
				
				for (int c = 0; c < gridControl.colList.Count; c++)
					gridControl.GetColumn(c).Size = GridCalendarColumn; 
			}
			catch (Exception ex)
			{
				fileLogger.Log(Level.Debug, "MonthlyCalendarControl:ResizeCalendarCells - "+ ex.ToString());
				fileLogger.Log(Level.Exception, "MonthlyCalendarControl:ResizeCalendarCells - Error");
			}
		}

        #region Events Handling
        /// <summary>
        /// Re-fits the cells to the size the control has when it is first loaded.
        /// </summary>
        private void MonthlyCalendarControl_Load(object sender, EventArgs e)
        {
            ResizeCalendarCells();
        }

        private void MonthlyCalendarControl_SizeChanged(object sender, EventArgs e)
        {
            ResizeCalendarCells();
        }
        #endregion
    }

}

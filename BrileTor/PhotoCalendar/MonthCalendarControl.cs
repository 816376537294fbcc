/*
 * Builds a month-view calendar as a Windows Forms user control: a title label above a 7x7 grid
 * whose top row holds the weekday letters and whose six remaining rows hold 42 day cells. The
 * constructors open a buffered file logger, call LoadGridControl to create and style the grid,
 * then set startDate and call SetCalendarBody to fill the cells. SetCalendarBody runs again
 * whenever StartDate is assigned. ResizeCalendarCells reruns on Load and SizeChanged to fit the
 * title and the cells to the current size. Each step catches its own exceptions and writes them to
 * the shared logger.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoCalendar
{
	/// <summary>
	/// A control that creates a Month Calendar View.
	/// This control displays the monthly calendar view.
	/// </summary>
	[Designer (typeof(MonthCalendarControlDesigner))]
	[ToolboxItem(true)]
	public class MonthCalendarControl:UserControl
	{
		private GridControl gridControl;
		private BrileTor.SystemFramework.Logging.Logger fileLogger=null;
		/// <summary>
		/// Any date inside the month to show; only its year and month are used when the grid is
		/// filled.
		/// </summary>
		private DateTime startDate;
		
		#region Form Variables
		private System.Windows.Forms.GroupBox groupBoxTitle;
		private System.Windows.Forms.Label labelMonthTitle;
		private System.Windows.Forms.Splitter splitterVertical;
		private System.Windows.Forms.GroupBox groupBoxBottom;
		/// <summary>
		/// Indexed by DateTime.Month minus one to build the title text.
		/// </summary>
		private string[] strMonths={"JANUARY","FEBRUARY","MARCH","APRIL","MAY","JUNE","JULY","AUGUST","SEPTEMBER","OCTOBER","NOVEMBER","DECEMBER"};
		#endregion
		
		#region "Default Control Functions"
		private System.ComponentModel.Container components = null;
		
		public MonthCalendarControl()
		{
			InitializeComponent();
			// The logger is opened before LoadGridControl runs because that method and the ones it
			// calls log through fileLogger in their catch blocks.
			fileLogger = Logger.CreateFileLogger ( Utils.GetLogFileFullName(),"{ts}{z}  [{ln:1w}]  {msg} \r" );

			fileLogger.IsBufferingEnabled = true;
			fileLogger.BufferSize = 1000;
			fileLogger.Level=BrileTor.SystemFramework.Logging.Level.Exception;
			fileLogger .Open();
			this.gridControl.Dock=System.Windows.Forms.DockStyle.Fill;
			// The grid needs its rows and columns before SetCalendarBody can fill them, so this
			// call comes first.
			LoadGridControl();
			startDate=DateTime.Now;
			SetCalendarBody();
		}
		
		public MonthCalendarControl(DateTime date)
		{
			InitializeComponent();
			fileLogger = Logger.CreateFileLogger ( Utils.GetLogFileFullName(),"{ts}{z}  [{ln:1w}]  {msg} \r" );

			fileLogger.IsBufferingEnabled = true;
			fileLogger.BufferSize = 1000;
			fileLogger.Level=BrileTor.SystemFramework.Logging.Level.Exception;
			fileLogger .Open();
			this.gridControl.Dock=System.Windows.Forms.DockStyle.Fill;
			LoadGridControl();
			startDate=date;
			SetCalendarBody();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The logger is closed whether or not disposing is true; the designer components are
			// released only when disposing.
			if(fileLogger!=null)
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
		
		#region Component Design
		private void InitializeComponent()
		{
			this.gridControl = new GridControl();
			this.groupBoxBottom = new System.Windows.Forms.GroupBox();
			this.groupBoxTitle = new System.Windows.Forms.GroupBox();
			this.labelMonthTitle = new System.Windows.Forms.Label();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.groupBoxBottom.SuspendLayout();
			this.groupBoxTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.AllowDrop = true;
			this.gridControl.BackColor = System.Drawing.SystemColors.Window;
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.EditMode = true;
			this.gridControl.GridLine = GridControl.GridLineStyle.Both;
			this.gridControl.GridLineColor = System.Drawing.SystemColors.Highlight;
			this.gridControl.GridOpacity = 100;
			this.gridControl.Image = null;
			this.gridControl.ImageStyle = GridControl.ImageStyleType.Stretch;
			this.gridControl.Location = new System.Drawing.Point(3, 16);
			this.gridControl.LockUpdates = false;
			this.gridControl.Name = "gridControl";
			this.gridControl.SelectionMode = GridControl.SelectionModeType.CellSelect;
			this.gridControl.Size = new System.Drawing.Size(242, 176);
			this.gridControl.TabIndex = 2;
			this.gridControl.ToolTips = true;
			this.groupBoxBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.gridControl});
			this.groupBoxBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBottom.Location = new System.Drawing.Point(0, 29);
			this.groupBoxBottom.Name = "groupBoxBottom";
			this.groupBoxBottom.Size = new System.Drawing.Size(248, 195);
			this.groupBoxBottom.TabIndex = 3;
			this.groupBoxBottom.TabStop = false;
			// 
			// groupBoxTitle
			// 
			this.groupBoxTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.labelMonthTitle});
			this.groupBoxTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTitle.Name = "groupBoxTitle";
			this.groupBoxTitle.Size = new System.Drawing.Size(248, 28);
			this.groupBoxTitle.TabIndex = 4;
			this.groupBoxTitle.TabStop = false;
			// 
			// labelMonthTitle
			// 
			this.labelMonthTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMonthTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMonthTitle.ForeColor = System.Drawing.Color.Navy;
			this.labelMonthTitle.Location = new System.Drawing.Point(3, 16);
			this.labelMonthTitle.Name = "labelMonthTitle";
			this.labelMonthTitle.Size = new System.Drawing.Size(242, 9);
			this.labelMonthTitle.TabIndex = 0;
			this.labelMonthTitle.Text = "JANUARY 2005";
			this.labelMonthTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// splitterVertical
			// 
			this.splitterVertical.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterVertical.Location = new System.Drawing.Point(0, 28);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(248, 1);
			this.splitterVertical.TabIndex = 5;
			this.splitterVertical.TabStop = false;
			// 
			// MonthCalendarControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxBottom,
																		  this.splitterVertical,
																		  this.groupBoxTitle});
			this.Name = "MonthCalendarControl";
			this.Size = new System.Drawing.Size(248, 224);
			this.Load += new System.EventHandler(this.MonthCalendarControl_Load);
			this.SizeChanged += new System.EventHandler(this.MonthCalendarControl_SizeChanged);
			this.groupBoxBottom.ResumeLayout(false);
			this.groupBoxTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Assigning a new date immediately repaints every day cell and the title.
		/// </summary>
		public DateTime StartDate
		{
			get
			{
				return this.startDate;
			}
			set
			{
				this.startDate = value;
				SetCalendarBody();
			}
		}
		
		private void SetMonthTitle(string month,string year)
		{
			this.labelMonthTitle.Text=month+" "+year;
		}
		
		public void LoadGridControl()
		{
			try
			{
				int cellHeight=0;
				// Each of the seven columns gets an equal share of the grid width.
				int cellWidth = this.gridControl.Width / 7;
				cellHeight = this.gridControl.Height/7;
				if(cellHeight == 0)
				{
					cellHeight= 4;
				}
				if(cellWidth == 0)
				{
					cellWidth = 4;
				}
				
				// Updates stay locked while the rows, columns and cells are built and styled, and
				// are released at the end.
				this.gridControl.LockUpdates = true;
				
				for(int i=0; i < 7; i++)
				{
					this.gridControl.AddRow();
					
				}
				for(int i=0; i < 7; i++)
				{
					this.gridControl.AddColumn();
				}
				
				for(int i=0;i<7;i++)
				{
					this.gridControl.GetRow(i).CanResize=false;
				}				
				for(int i=0;i<7;i++)
				{
					this.gridControl.GetColumn(i).CanResize=false;
				}
				this.ResizeCalendarCells();
				// Shades each body row from left to right at alpha 75, lowering red and green by
				// 10 per column before use: column 0 gets (245,245,255) and column 6 gets
				// (185,185,255). The shade starts over on every row.
				int rgbFactor=255;
				int numbersColorFactor=10;
				for(int a=1;a<this.gridControl.rowList.Count;a++)
				{
					rgbFactor=255;
					
					for(int b=0;b<this.gridControl.colList.Count;b++)
					{
						
						rgbFactor=rgbFactor-numbersColorFactor;
						if(rgbFactor<0)
						{
							rgbFactor=0;
						}
						
						this.gridControl.GetCell(a,b).BackColor=Color.FromArgb(75,rgbFactor,rgbFactor,255);
					}
				}
				
				// This call runs while startDate still holds its default value of 1 January of
				// year 1. The constructor fills the grid again once the real date is set.
				SetCalendarBody();
				
				this.gridControl.GetColumn(0).Header=false;
				this.gridControl.GetRow(0).Header=false;
				
				// Row 0 serves as the weekday heading, Sunday through Saturday, and cannot be
				// edited.
				for(int c=0;c< this.gridControl.colList.Count ;c++)
				{
					this.gridControl.GetCell(0,c).HorizontalAlignment = Cell.HorizontalAlignmentType.Center;
					this.gridControl.GetCell(0,c).TextColor = Color.Blue;
					this.gridControl.GetCell(0,c).FontName = "Arial";
					this.gridControl.GetCell(0,c).FontStyle = FontStyle.Bold;
					this.gridControl.GetCell(0,c).TextHeight = 11;
					this.gridControl.GetCell(0,c).VerticalAlignment = Cell.VerticalAlignmentType.Center;
					this.gridControl.GetCell(0,c).CanEdit=false;
				}
				this.gridControl.GetCell(0,0).Value="S";
				this.gridControl.GetCell(0,1).Value="M";
				this.gridControl.GetCell(0,2).Value="T";
				this.gridControl.GetCell(0,3).Value="W";
				this.gridControl.GetCell(0,4).Value="T";
				this.gridControl.GetCell(0,5).Value="F";
				this.gridControl.GetCell(0,6).Value="S";
				// Day cells show their number at the top left and are not editable.
				for(int e=1;e<this.gridControl.rowList.Count;e++)
				{
					for(int f=0;f< this.gridControl.colList.Count;f++)
					{
						this.gridControl.GetCell(e,f).HorizontalAlignment = Cell.HorizontalAlignmentType.Left;
						this.gridControl.GetCell(e,f).VerticalAlignment = Cell.VerticalAlignmentType.Top;
						this.gridControl.GetCell(e,f).TextHeight = 11;
						this.gridControl.GetCell(e,f).FontStyle = FontStyle.Bold;
						this.gridControl.GetCell(e,f).FontName = "Arial";
						this.gridControl.GetCell(e,f).CanEdit=false;
						this.gridControl.GetCell(e,f).ImageAlignment = Cell.ImageAlignmentType.Stretch;
					}
					
				}
				
				this.gridControl.LockUpdates = false;
				this.gridControl.AdjustScrollbars();
			}
			catch(Exception ex)
			{
				// The full exception is logged at Debug level and a short message at Exception
				// level.
				fileLogger.Log(Level.Debug, "PhotoCalendar:LoadGridControl - "+ex.ToString());
				fileLogger.Log(Level.Exception, "PhotoCalendar:LoadGridControl - Error" );
			}
		}
		
		private void SetCalendarBody()
		{
			try
			{
				// The title takes the form "MARCH 2024".
				SetMonthTitle(strMonths[this.startDate.Month-1],this.startDate.Year.ToString());
				DateTime date=new DateTime(this.startDate.Year,this.startDate.Month,1);
				// The weekday of the 1st decides how many days of the previous month fill the
				// start of row 1.
				DayOfWeek day=date.DayOfWeek;
				int daysInCurrentMonth=DateTime.DaysInMonth(this.startDate.Year,this.startDate.Month);
				int daysInPreviousMonth;
				int previousMonth;
				int previousMonthYear=this.startDate.Year;
				if(this.startDate.Month==1)
				{
					previousMonth=12;
					// At year 1 the year is kept as 1, because DateTime does not accept year 0.
					if(this.startDate.Year>1)
					{
						previousMonthYear=this.startDate.Year-1;
					}
					// December always has 31 days, so the year passed here has no effect on the
					// result.
					daysInPreviousMonth=DateTime.DaysInMonth(this.startDate.Year,12);
				}
				else
				{
					previousMonth=this.startDate.Month-1;
					daysInPreviousMonth=DateTime.DaysInMonth(this.startDate.Year,this.startDate.Month-1);
				}
				int nextMonth;
				int nextMonthYear=this.startDate.Year;
				if(this.startDate.Month==12)
				{
					nextMonth=1;
					// At year 9999 the year is kept, because DateTime does not accept a later
					// year.
					if(this.startDate.Year<9999)
					{
						nextMonthYear=this.startDate.Year+1;
					}
				}
				else
				{
					nextMonth=this.startDate.Month+1;
				}
				
				int dayOffset=0;
				// Maps each weekday to its column, Sunday 0 through Saturday 6.
				switch(day)
				{
					case DayOfWeek.Sunday:
						dayOffset=0;
						break;
					
					case DayOfWeek.Monday:
						dayOffset=1;
						break;
					
					case DayOfWeek.Tuesday:
						dayOffset=2;
						break;
					case DayOfWeek.Wednesday:
						dayOffset=3;
						break;
					case DayOfWeek.Thursday:
						dayOffset=4;
						break;
					case DayOfWeek.Friday:
						dayOffset=5;
						break;
					case DayOfWeek.Saturday:
						dayOffset=6;
						break;
				}
				
				// Clears every day cell first so no number from an earlier month is left behind.
				for(int a=1;a< this.gridControl.rowList.Count;a++)
				{
					for(int b=0;b<this.gridControl.colList.Count;b++)
					{
						this.gridControl.GetCell(a,b).Value="";
					}
				}
				// For March 2024, the 1st falls on a Friday, so the offset is 5. February has 29
				// days, so row 1 shows 25 to 29 in gray and then March 1 and 2.
				int previousMonthDateCounter=daysInPreviousMonth-dayOffset+1;
				int currentMonthDateCounter=1;
				int nextMonthDateCounter=1;
				if(dayOffset==0)
				{
					// When the 1st is a Sunday, row 1 holds the previous month's last seven days
					// and the month begins on row 2. For September 2024 that is August 25 to 31.
					previousMonthDateCounter=daysInPreviousMonth-6;
				}
				
				// Each cell's Tag holds its full DateTime and its Value holds the day number. Gray
				// marks days outside the month and black marks days inside it.
				for(int a=1;a< this.gridControl.rowList.Count;a++)
				{
					for(int b=0; b < this.gridControl.colList.Count; b++ )
					{
						if(a==1)
						{
							if(dayOffset==0)
							{
								this.gridControl.GetCell(a,b).Tag=new DateTime(previousMonthYear,previousMonth,previousMonthDateCounter);
								this.gridControl.GetCell(a,b).Value=previousMonthDateCounter++;
								this.gridControl.GetCell(a,b).TextColor=Color.Gray;
							}
							else if(b>=dayOffset)
							{
								this.gridControl.GetCell(a,b).Tag=new DateTime(startDate.Year,startDate.Month,currentMonthDateCounter);
								this.gridControl.GetCell(a,b).Value=currentMonthDateCounter++;
								this.gridControl.GetCell(a,b).TextColor=Color.Black;
							}
							else
							{
								this.gridControl.GetCell(a,b).Tag=new DateTime(previousMonthYear,previousMonth,previousMonthDateCounter);
								this.gridControl.GetCell(a,b).Value=previousMonthDateCounter++;
								this.gridControl.GetCell(a,b).TextColor=Color.Gray;
							}
						}
						else if(currentMonthDateCounter<=daysInCurrentMonth)
						{
							this.gridControl.GetCell(a,b).Tag=new DateTime(startDate.Year,startDate.Month,currentMonthDateCounter);
							this.gridControl.GetCell(a,b).Value=currentMonthDateCounter++;
							this.gridControl.GetCell(a,b).TextColor=Color.Black;
						}
						else
						{
							this.gridControl.GetCell(a,b).Tag=new DateTime(nextMonthYear,nextMonth,nextMonthDateCounter);
							this.gridControl.GetCell(a,b).TextColor=Color.Gray;
							this.gridControl.GetCell(a,b).Value=nextMonthDateCounter++;
						}
						
					}
				}
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "MonthlyCalendarControl:SetCalendarBody - "+ex.ToString());
				fileLogger.Log(Level.Exception, "MonthlyCalendarControl:SetCalendarBody - Error" );
			}
		}
		
		private void ResizeCalendarCells()
		{
			try
			{
				// The title height follows 15% of the control width. Below 20 pixels it is set to
				// 20 and above 28 it is set to 28; values in between leave the height unchanged. A
				// width of 248 gives 37, so the height is 28.
				int titleHeight=(int)(this.Width*.15);
				if(titleHeight<20)
				{
					this.groupBoxTitle.Height=20;
				}
				else if(titleHeight>28)
				{
					this.groupBoxTitle.Height=28;
				}
				// A title shorter than 28 pixels uses a 6-point font.
				if(this.groupBoxTitle.Height<28)
				{
					this.labelMonthTitle.Font=new Font(this.labelMonthTitle.Font.Name,6f);
				}
				else
				{
					this.labelMonthTitle.Font=new Font(this.labelMonthTitle.Font.Name,8.25f);
				}

				int cellWidth = 0;
				
				cellWidth = this.gridControl.Width / 7;
				
				// Before LoadGridControl has added rows and columns, only the title is adjusted.
				if(this.gridControl.rowList==null || this.gridControl.rowList.Count==0 || this.gridControl.colList==null || this.gridControl.colList.Count==0)
					return;
				// All seven rows, the heading included, get one seventh of the grid height.
				int cellHeight = this.gridControl.Height/7;
				
				this.gridControl.GetRow(0).Size=cellHeight;
				for(int a=1;a<this.gridControl.rowList.Count;a++)
				{
					this.gridControl.GetRow(a).Size=cellHeight;
				}				
				for(int a=0;a<this.gridControl.colList.Count;a++)
				{
					this.gridControl.GetColumn(a).Size=cellWidth;
				}
				
			}
			catch(Exception ex)
			{
				fileLogger.Log(Level.Debug, "MonthlyCalendarControl:ResizeCalendarCells - "+ex.ToString());
				fileLogger.Log(Level.Exception, "MonthlyCalendarControl:ResizeCalendarCells - Error" );
			}
		}

		#region "Event Functions"
		/// <summary>
		/// Sizes the cells once the control has its final size on load.
		/// </summary>
		private void MonthCalendarControl_Load(object sender, System.EventArgs e)
		{
			ResizeCalendarCells();
		}

		private void MonthCalendarControl_SizeChanged(object sender, System.EventArgs e)
		{
			ResizeCalendarCells();
		}

		#endregion
	}
}

/*
 * Builds a month calendar on a grid of 7 columns and 7 rows, where row 0 gets no dates and rows 1
 * to 6 hold the days. The constructor opens a buffered file logger, sets startDate to now, and
 * then calls LoadGridControl. LoadGridControl adds the rows and columns, calls ResizeCalendarCells
 * to size them from the grid's current size, and tints the cells. The constructor then calls
 * SetCalendarBody, which writes each cell's day number, text color and full-date Tag. Each of
 * these three methods catches its own exceptions and logs them, so a failure ends that method
 * early without stopping construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrileTor.SystemFramework;
using BrileTor.SystemFramework.Logging;

namespace BrileTor.PhotoCalendar
{
    [ToolboxItem(true)]
    [Designer(typeof(CalendarControlDesigner))]
    public class CalendarControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The grid that holds every row, column and cell; all methods here reach cells through
        /// GetRow, GetColumn, GetCell and its rowList and colList counts.
        /// </summary>
        private BrileTor.PhotoCalendar.GridControl gridControl;

        /// <summary>
        /// Must be open before the grid is built, because the catch blocks of LoadGridControl,
        /// SetCalendarBody and ResizeCalendarCells all write to it.
        /// </summary>
        private Logger fileLogger;

        /// <summary>
        /// Only its year and month are read; SetCalendarBody lays out the month that contains this
        /// date.
        /// </summary>
        private DateTime startDate;

        private System.ComponentModel.Container components = null;

        public CalendarControl()
        {
            InitializeComponent();

            this.fileLogger = Logger.CreateFileLogger(Utils.GetLogFileFullName(), "{ts}{z}  [{ln:1w}]  {msg} \r");
            this.fileLogger.IsBufferingEnabled = true;
            this.fileLogger.BufferSize = 1000;
            // Each catch writes two entries: a Debug entry with the full exception text and an
            // Exception entry with a short tag. Whether the Debug detail reaches the file depends
            // on how the Logger filters against this level.
            this.fileLogger.Level = BrileTor.SystemFramework.Logging.Level.Exception;
            this.fileLogger.Open();

            this.startDate = DateTime.Now;
            // LoadGridControl must run before SetCalendarBody, because SetCalendarBody only walks
            // the rows and columns that LoadGridControl has added.
            this.LoadGridControl();
            this.SetCalendarBody();
        }

        protected override void Dispose( bool disposing )
        {
            // The logger is closed whether disposing is true or false, and before the child
            // components are disposed.
            if (this.fileLogger != null)
            {
                this.fileLogger.Close();
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.gridControl = new GridControl();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.AllowDrop = true;
            this.gridControl.BackColor = System.Drawing.SystemColors.Window;
            this.gridControl.DockPadding.Top = 10;
            this.gridControl.EditMode = false;
            this.gridControl.GridLine = BrileTor.PhotoCalendar.GridControl.GridLineStyle.Both;
            this.gridControl.GridLineColor = System.Drawing.SystemColors.Highlight;
            this.gridControl.GridOpacity = 100;
            this.gridControl.Image = null;
            this.gridControl.ImageStyle = BrileTor.PhotoCalendar.GridControl.ImageStyleType.Stretch;
            this.gridControl.Location = new System.Drawing.Point(8, 8);
            this.gridControl.LockUpdates = false;
            this.gridControl.Name = "gridControl";
            this.gridControl.SelectionMode = BrileTor.PhotoCalendar.GridControl.SelectionModeType.CellSelect;
            this.gridControl.Size = new System.Drawing.Size(194, 351);
            this.gridControl.TabIndex = 1;
            this.gridControl.ToolTips = true;
            // 
            // CalendarControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.gridControl});
            this.Name = "CalendarControl";
            this.Size = new System.Drawing.Size(504, 416);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds 7 rows and 7 columns that users cannot resize, then tints the day rows. Each call
        /// appends more rows and columns. Errors are logged and swallowed, so construction still
        /// completes.
        /// </summary>
        public void LoadGridControl()
        {
            try
            {
                int ROW_HEIGHT = 20;
                int ROW_HEIGHT_NORMAL;
                int COL_WIDTH = this.gridControl.Width / 4;

                ROW_HEIGHT_NORMAL = (gridControl.Height - ROW_HEIGHT) / 5;
                if (ROW_HEIGHT_NORMAL == 0) {
                    ROW_HEIGHT_NORMAL = 14;
                }
                if (COL_WIDTH == 0) {
                    COL_WIDTH = 14;
                }
                // Updates stay locked while rows and columns are added and styled, and are
                // released only after the whole setup is done.
                this.gridControl.LockUpdates = true;
                for(int i = 0; i < 7; i++)
                {
                    this.gridControl.AddRow();
                }
                for(int i = 0; i < 7; i++)
                {
                    this.gridControl.AddColumn();
                }
                for(int i = 0; i < 7; i++)
                {
                    this.gridControl.GetRow(i).CanResize = false;
                }
                for(int i = 0; i < 7; i++)
                {
                    this.gridControl.GetColumn(i).CanResize = false;
                }
                // Runs once the rows and columns exist, because ResizeCalendarCells returns at
                // once when either list is empty.
                this.ResizeCalendarCells();
                // Each day row restarts at 255 and drops 10 per column, so columns 0 to 6 get 245
                // down to 185. The clamp at 0 only matters from column index 25 on.
                int ascii = 255;
                int step = 10;
                // Starts at 1, so row 0 keeps the grid's own color and only the day rows are
                // tinted.
                for(int i = 1; i < this.gridControl.rowList.Count; i++)
                {
                    ascii = 255;
                    for(int j = 0; j < this.gridControl.colList.Count; j++)
                    {
                        ascii = ascii - step;
                        if(ascii < 0)
                        {
                            ascii = 0;
                        }
                        // Alpha 75 and blue 255 are fixed, so only red and green fade across a
                        // row. This gives a translucent blue that deepens toward the right.
                        this.gridControl.GetCell(i,j).BackColor = Color.FromArgb(75, ascii, ascii, 255 );

                    }
                }

                this.gridControl.LockUpdates = false;
                // Called once, after the lock is released, so the scroll range is recalculated
                // against the final sizes.
                this.gridControl.AdjustScrollbars();
            }
            catch(Exception ex)
            {
                this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "CalendarControl:LoadGridControl - " + ex.ToString());
                this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "CalendarControl:LoadGridControl - Error");
            }


        }

        private void SetCalendarBody()
        {
            try
            {
                // First cell to first day of week in current month
                DateTime firstCell = new DateTime(startDate.Year, startDate.Month, 1);
                // The weekday of the 1st decides which column of the first day row holds day 1.
                DayOfWeek firstDayOfWeek = firstCell.DayOfWeek;

                // Current Month
                int daysInMonth = DateTime.DaysInMonth(startDate.Year, startDate.Month);

                // Last Month ending day
                int daysInLastMonth;
                int lastMonth;
                int lastYear = startDate.Year;
                // January's previous month wraps to 12 of the year before, and December's next
                // month to 1 of the year after.
                if(startDate.Month == 1) 
                {
                    lastMonth = 12;
                    lastYear--;
                    // December always has 31 days, so passing startDate.Year here still gives the
                    // right count.
                    daysInLastMonth = DateTime.DaysInMonth(startDate.Year, 12);
                } 
                else 
                {
                    lastMonth = startDate.Month - 1;
                    // For every month but January, the previous month is in the same year, so
                    // lastYear stays unchanged.
                    daysInLastMonth = DateTime.DaysInMonth(startDate.Year, startDate.Month - 1);
                }
                // Next Month
                int nextMonth;
                int nextYear = startDate.Year;
                if(startDate.Month == 12) 
                {
                    nextMonth = 1;
                    nextYear++;
                } 
                else 
                {
                    nextMonth = startDate.Month + 1;
                }
                int col = 0;
                // Maps Sunday to 0 through Saturday to 6, the same numbers as the DayOfWeek enum,
                // so col is the column of day 1.
                switch(firstDayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        col = 0;
                        break;
                    case DayOfWeek.Monday:
                        col = 1;
                        break;
                    case DayOfWeek.Tuesday:
                        col = 2;
                        break;
                    case DayOfWeek.Wednesday:
                        col = 3;
                        break;
                    case DayOfWeek.Thursday:
                        col = 4;
                        break;
                    case DayOfWeek.Friday:
                        col = 5;
                        break;
                    case DayOfWeek.Saturday:
                        col = 6;
                        break;
                }
                //Add Dates
                for(int row = 1; row < this.gridControl.rowList.Count; row++) 
                {
                    for(int column = 0; column < this.gridControl.colList.Count; column++) 
                    {
                        this.gridControl.GetCell(row,column).Value = "";
                    }
                }

                //Add Text to Cells
                int thisCol = daysInLastMonth - col + 1;
                // counter is the next day of the shown month and counter2 the next day of the
                // following month. Both move forward across rows, so days fill left to right, then
                // down.
                int counter = 1;
                int counter2 = 1;
                // thisCol is the first grey day. For example, col 3 after a 30-day month gives 30
                // - 3 + 1 = 28, so columns 0 to 2 show 28, 29 and 30. When col is 0 the month
                // starts on Sunday, and all of row 1 takes the previous month's last seven days
                // instead: after a 31-day month, that is 25 to 31.
                if (col == 0) 
                {
                    thisCol = (daysInLastMonth - 6);
                }

                for(int row = 1; row < this.gridControl.rowList.Count; row++) 
                {
                    for(int column = 0; column < this.gridControl.colList.Count; column++) 
                    {
                       
                        //Last Month
                        if(row == 1)
                        {
                            // Tested first because column >= 0 always holds; without this branch
                            // day 1 would land in row 1 even when the month starts on Sunday.
                            if (col == 0) 
                            {
                                // Tag keeps the full date, while Value only holds the day number
                                // shown.
                                this.gridControl.GetCell(row,column).Tag = new DateTime(lastYear, lastMonth, thisCol);
                                this.gridControl.GetCell(row,column).Value = thisCol++;
                                this.gridControl.GetCell(row,column).TextColor = Color.Gray;
                            } 
                            //Current Month
                            else if(column >= col)
                            {
                                this.gridControl.GetCell(row,column).Tag = new DateTime(startDate.Year, startDate.Month, counter);
                                this.gridControl.GetCell(row,column).Value = counter++;
                                this.gridControl.GetCell(row,column).TextColor = Color.Black;
                            }
                            else
                            {
                                this.gridControl.GetCell(row,column).Tag = new DateTime(lastYear,lastMonth, thisCol);
                                this.gridControl.GetCell(row,column).Value = thisCol++;
                                this.gridControl.GetCell(row,column).TextColor = Color.Gray;
                            }
                        }
                        //Current Month
                        else if (counter <= daysInMonth)
                        {
                            this.gridControl.GetCell(row,column).Tag =new DateTime(startDate.Year, startDate.Month, counter);
                            this.gridControl.GetCell(row,column).Value = counter++;
                            this.gridControl.GetCell(row,column).TextColor = Color.Black;
                        }
                        //Next Month
                        else
                        {
                            // Six day rows give 42 cells. For a 31-day month starting Sunday, row
                            // 1 takes the previous month and rows 2 to 6 hold days 1 to 31, then
                            // next-month days 1 to 4.
                            this.gridControl.GetCell(row,column).Tag = new DateTime(nextYear, nextMonth, counter2);
                            this.gridControl.GetCell(row,column).TextColor = Color.Gray;
                            this.gridControl.GetCell(row,column).Value = counter2++;
                        }

                    }
                }
                
            }
            catch(Exception ex)
            {
                // Cells filled before the exception keep their new values.
                this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "CalendarControl:SetCalendarBody - " + ex.ToString());
                this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "CalendarControl:SetCalendarBody - Error");
            }
        }

        private void ResizeCalendarCells()
        {
            try
            {
                int ROW_HEIGHT = 20;
                int ROW_HEIGHT_NORMAL;
                // With the designer size of 194 by 351, columns get 194 / 7 = 27 and day rows get
                // (351 - 20) / 6 = 55. Integer division leaves 5 px and 1 px unused.
                int COL_WIDTH = this.gridControl.Width / 7;
                // Returns before any size is set if the grid has no rows or no columns.
                if(this.gridControl.rowList == null || this.gridControl.rowList.Count == 0 || this.gridControl.colList == null || this.gridControl.colList.Count == 0)
                {
                    return;
                }
                ROW_HEIGHT_NORMAL = (this.gridControl.Height - ROW_HEIGHT) / 6;

                // Row 0 gets a fixed 20 px, and every remaining row shares the rest of the height.
                this.gridControl.GetRow(0).Size = ROW_HEIGHT;
                for(int i = 1; i < this.gridControl.rowList.Count; i++)
                {
                    this.gridControl.GetRow(i).Size = ROW_HEIGHT_NORMAL;
                }

                for(int ii = 0; ii < this.gridControl.colList.Count; ii++)
                {
                    this.gridControl.GetColumn(ii).Size = COL_WIDTH;
                }

            }
            catch(Exception ex)
            {
                this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Debug, "CalendarControl:ResizeCalendarCells - " + ex.ToString());
                this.fileLogger.Log(BrileTor.SystemFramework.Logging.Level.Exception, "CalendarControl:ResizeCalendarCells - Error");
            }
        }
    }
}

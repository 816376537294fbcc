/*
 * Tests the calendar controls by finding their grid child and reading its cells, whose Tag holds
 * each cell's date. Clicks are sent as mouse events at positions worked out from row and column
 * sizes. The tests cover day layout in monthly, month and yearly controls, holiday dates read from
 * the shared holiday XML files, and the placing of photos and holidays on days. They also cover
 * photo ranges across months and daily notes: keeping, emptying, backing up, restoring, and
 * refusing a file of the wrong type. Helper methods find controls recursively, locate a date's
 * cell and build test photos.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoCalendar;
using Xunit;
using CalendarView = BrileTor.PhotoCalendar.PhotoCalendar;

namespace BrileTor.Tests
{
    public class PhotoCalendarTests
    {
        /// <summary>
        /// CallerFilePath supplies this source file's build-time path, so the holiday folder is
        /// found two levels up under Data/Holidays wherever the tests run.
        /// </summary>
        static string HolidayDir([CallerFilePath] string here = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", "..", "Data", "Holidays"));
        }

        /// <summary>
        /// The search is depth-first and adds a parent before its children, so callers rely on this
        /// order when they index the results.
        /// </summary>
        static void FindAll<T>(Control parent, ArrayList found) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    found.Add(c);
                FindAll<T>(c, found);
            }
        }

        static GridControl Grid(Control parent)
        {
            ArrayList grids = new ArrayList();
            FindAll<GridControl>(parent, grids);
            return (GridControl)grids[0];
        }

        /// Day 1 sits in the column of its weekday (Sunday first), the month's days are black and
        /// there are as many as the month has.
        static void AssertMonth(GridControl grid, int year, int month)
        {
            int first = -1, count = 0;
            // Row 0 holds weekday names, so day cells start at row 1. Cells of the neighbouring
            // months are skipped by their Tag's month.
            for (int r = 1; r < grid.rowList.Count; r++)
                for (int c = 0; c < grid.colList.Count; c++)
                {
                    Cell cell = grid.GetCell(r, c);
                    if (((DateTime)cell.Tag).Month != month)
                        continue;
                    if (count++ == 0)
                        first = c;
                    // Each in-month cell must show the running count, so the days are consecutive
                    // from 1 with no gaps.
                    Assert.Equal(count, cell.Value);
                    Assert.Equal(Color.Black, cell.TextColor);
                }
            // DayOfWeek puts Sunday at 0, which matches a grid whose first column is Sunday.
            Assert.Equal((int)new DateTime(year, month, 1).DayOfWeek, first);
            Assert.Equal(DateTime.DaysInMonth(year, month), count);
        }

        static Point Where(GridControl grid, DateTime day)
        {
            for (int r = 1; r < grid.rowList.Count; r++)
                for (int c = 0; c < grid.colList.Count; c++)
                    if (day.Equals(grid.GetCell(r, c).Tag))
                        return new Point(c, r);
            // Asking for a date the grid does not show is a test bug, so it throws rather than
            // returning a default point.
            throw new ArgumentException(day.ToString());
        }

        static void ClickCell(GridControl grid, int row, int col, string handler = "OnMouseDown")
        {
            // AutoScrollPosition offsets the point for any scrolling. The extra 2 pixels land
            // inside the cell instead of on its border.
            int x = grid.AutoScrollPosition.X + 2, y = grid.AutoScrollPosition.Y + 2;
            for (int r = 0; r < row; r++) y += grid.GetRow(r).Size;
            for (int c = 0; c < col; c++) x += grid.GetColumn(c).Size;
            // Control's protected handler is found by reflection and invoked on the grid, so the
            // grid's own override runs. A click count of 2 is passed only for the double-click
            // handler.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, handler == "OnMouseDown" ? 1 : 2, x, y, 0) });
        }

        static void ClickDay(GridControl grid, DateTime day, string handler = "OnMouseDown")
        {
            Point p = Where(grid, day);
            ClickCell(grid, p.Y, p.X, handler);
        }

        static CalendarView MonthView(int year, int month)
        {
            CalendarView view = new CalendarView();
            // The grid is loaded before StartDate is set.
            view.LoadGridControl();
            view.StartDate = new DateTime(year, month, 1);
            return view;
        }

        static PhotoEntry Photo(int year, int month, int day)
        {
            PhotoEntry photo = new PhotoEntry();
            photo.FileDate = new DateTime(year, month, day, 10, 0, 0);
            photo.Thumnail = new Bitmap(8, 8);
            return photo;
        }

        [Fact]
        public void MonthlyCalendarShowsItsMonthAndAClickSelectsADay()
        {
            using (var control = new MonthlyCalendarControl(new DateTime(2024, 2, 10)))
            {
                GridControl grid = Grid(control);
                AssertMonth(grid, 2024, 2);
                // February 2024 begins on a Thursday, so day 1 is in column 4 under "Thu".
                Assert.Equal("Thu", grid.GetCell(0, 4).Value);

                Cell picked = null;
                grid.OnCellSelect += delegate(Cell cell) { picked = cell; };
                // Cell (1,3) is 31 January. Cell (3,5) is the Friday of the third row: row 1 holds
                // 1 to 3 February and row 2 holds 4 to 10, so it is 16 February.
                ClickCell(grid, 1, 3);
                ClickCell(grid, 3, 5);
                Assert.Equal(new DateTime(2024, 2, 16), picked.Tag);
                Assert.True(picked.Selected);
                // Selecting the second cell clears the first, so one click selects one day at a
                // time.
                Assert.False(grid.GetCell(1, 3).Selected);
            }
        }

        [Fact]
        public void MonthStartingOnSundayBeginsOnTheSecondRowAfterAFullWeekOfTheMonthBefore()
        {
            using (var control = new MonthCalendarControl())
            {
                control.StartDate = new DateTime(2023, 10, 20);
                GridControl grid = Grid(control);
                AssertMonth(grid, 2023, 10);
                // 1 October 2023 is a Sunday, so the grid gives a whole first row to 24 to 30
                // September in gray. October starts on row 2.
                Assert.Equal(new DateTime(2023, 9, 24), grid.GetCell(1, 0).Tag);
                Assert.Equal(Color.Gray, grid.GetCell(1, 0).TextColor);
                Assert.Equal(new DateTime(2023, 10, 1), grid.GetCell(2, 0).Tag);
                // Six rows are shown, so the last cell is 4 November: row 6 runs from 29 October
                // to 4 November.
                Assert.Equal(new DateTime(2023, 11, 4), grid.GetCell(6, 6).Tag);
            }
        }

        [Fact]
        public void YearlyCalendarShowsTheTwelveMonthsOfItsYearInBothLayouts()
        {
            using (var control = new YearlyCalendarControl(new DateTime(2024, 7, 1), true))
            {
                control.Size = new Size(544, 392);
                ArrayList months = new ArrayList();
                FindAll<MonthCalendarControl>(control, months);
                Assert.Equal(12, months.Count);
                for (int m = 1; m <= 12; m++)
                    AssertMonth(Grid((Control)months[m - 1]), 2024, m);

                Control january = (Control)months[0], may = (Control)months[4];
                // In landscape, May's row container lies below January's.
                Assert.True(may.Parent.Parent.Top > january.Parent.Parent.Top);
                control.Landscape = false;
                control.PerformLayout();
                // After switching to portrait and re-running layout, the container three levels
                // above April holds four controls, and April still sits below January.
                Assert.Equal(4, ((Control)months[3]).Parent.Parent.Parent.Controls.Count);
                Assert.True(((Control)months[3]).Parent.Parent.Top > january.Parent.Parent.Top);
            }
        }

        [Fact]
        public void HolidayFilesPlaceFixedAndMovingHolidaysForTheYear()
        {
            HolidayClass us = HolidayManager.ReadHoliday(Path.Combine(HolidayDir(), "United States.xml"));
            Assert.Equal("United States", us.CountryName);
            Hashtable days = new Hashtable();
            foreach (Holiday h in us.Holidays)
            {
                // CalcDay fills Month and Day for the given year, so moving holidays land on their
                // 2024 dates. Thanksgiving is the fourth Thursday, Memorial Day the last Monday in
                // May and Labor Day the first Monday in September.
                h.CalcDay(2024);
                days[h.Description] = new DateTime(2024, h.Month, h.Day);
            }
            Assert.Equal(new DateTime(2024, 7, 4), days["Independence Day"]);
            Assert.Equal(new DateTime(2024, 11, 28), days["Thanksgiving Day"]);
            Assert.Equal(new DateTime(2024, 5, 27), days["Memorial Day"]);
            Assert.Equal(new DateTime(2024, 9, 2), days["Labor Day"]);
        }

        [Fact]
        public void PhotoCalendarPutsPhotosAndHolidaysOnTheirDays()
        {
            using (CalendarView view = MonthView(2024, 2))
            {
                Holiday anniversary = new Holiday();
                anniversary.Description = "Anniversary";
                anniversary.Month = 2;
                anniversary.Day = 19;
                HolidayClass important = new HolidayClass();
                important.CountryName = "Important Dates";
                important.Holidays = new Holiday[] { anniversary };
                // The holiday list is the US file plus a hand-built group holding one fixed date.
                view.Holidays = new HolidayClass[] { HolidayManager.ReadHoliday(Path.Combine(HolidayDir(), "United States.xml")), important };
                view.PhotoList = new ArrayList(new object[] { Photo(2024, 2, 14), Photo(2023, 2, 14), Photo(2024, 2, 20) });

                GridControl grid = Grid(view);
                Point p = Where(grid, new DateTime(2024, 2, 14));
                Cell valentine = grid.GetCell(p.Y, p.X);
                // The 2023 and 2024 photos of 14 February are both counted on the 2024 cell, so
                // the caption is "2" and the tip uses the plural.
                Assert.Equal("2", valentine.Caption);
                Assert.Equal("2 photos", valentine.TipText);
                Assert.NotNull(valentine.Image);
                p = Where(grid, new DateTime(2024, 2, 20));
                Assert.Equal("1 photo", grid.GetCell(p.Y, p.X).TipText);
                p = Where(grid, new DateTime(2024, 2, 15));
                Assert.Null(grid.GetCell(p.Y, p.X).Image);
                p = Where(grid, new DateTime(2024, 2, 19));
                // 19 February 2024 is the third Monday, so Presidents' Day and the custom date
                // share the cell. Their names are joined with ", " in the order of the holiday
                // groups.
                Assert.Equal("Presidents' Day, Anniversary", grid.GetCell(p.Y, p.X).Holiday);

                ArrayList shown = null;
                view.OnCellDoubleClicked += delegate(ArrayList photos) { shown = photos; };
                ClickDay(grid, new DateTime(2024, 2, 14), "OnMouseDoubleClick");
                // A double-click hands over both photos counted on that day.
                Assert.Equal(2, shown.Count);
            }
        }

        [Fact]
        public void JanuaryAndDecemberGridsGiveTheNeighbouringMonthsTheirOwnYear()
        {
            using (CalendarView view = MonthView(2023, 1))
                Assert.Equal(new DateTime(2022, 12, 25), Grid(view).GetCell(1, 0).Tag);
            using (CalendarView view = MonthView(2023, 12))
                Assert.Equal(new DateTime(2024, 1, 6), Grid(view).GetCell(6, 6).Tag);
        }

        [Fact]
        public void RangeIntoTheNextMonthShowsThePhotosOfBothMonths()
        {
            using (CalendarView view = MonthView(2024, 1))
            {
                view.EndDate = new DateTime(2024, 1, 1);
                view.PhotoList = new ArrayList(new object[] { Photo(2024, 1, 15), Photo(2024, 1, 30), Photo(2024, 2, 1) });
                // The range 30 January to 2 February takes in the photos of 30 January and 1
                // February but not 15 January. The preview browser therefore holds 2 images.
                view.DateSelected(new DateTime(2024, 1, 30), new DateTime(2024, 2, 2));
                ArrayList previews = new ArrayList();
                FindAll<BrileTor.PhotoBrowser.PhotoAlbumBrowser>(view, previews);
                Assert.Equal(2, ((BrileTor.PhotoBrowser.PhotoAlbumBrowser)previews[0]).Album.Images.Count);
            }
        }

        [Fact]
        public void DailyNoteIsKeptForItsDaySavedAndReadBack()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (CalendarView view = MonthView(2024, 3))
                {
                    GridControl grid = Grid(view);
                    ArrayList boxes = new ArrayList();
                    FindAll<RichTextBox>(view, boxes);
                    RichTextBox notes = (RichTextBox)boxes[0];
                    // Clicking a day loads its note. Clicking a different day stores the text
                    // typed for the previous day and clears the box.
                    ClickDay(grid, new DateTime(2024, 3, 5));
                    notes.Text = "Dentist at nine";
                    ClickDay(grid, new DateTime(2024, 3, 6));
                    Assert.Equal("", notes.Text);
                    Assert.True(view.DailyNotesChanged);
                    view.BackupDailyNotes(file);
                }
                using (CalendarView view = MonthView(2024, 3))
                {
                    view.RestoreDailyNotes(file);
                    // Notes are keyed by "year,month,day" without zero padding.
                    Assert.Equal("Dentist at nine", view.DailyNotesHashtable["2024,3,5"]);
                    ArrayList boxes = new ArrayList();
                    FindAll<RichTextBox>(view, boxes);
                    ClickDay(Grid(view), new DateTime(2024, 3, 5));
                    Assert.Equal("Dentist at nine", ((RichTextBox)boxes[0]).Text);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void EmptyingADaysNoteDeletesItButARangeKeepsItsFirstDaysNote()
        {
            using (CalendarView view = MonthView(2024, 3))
            {
                GridControl grid = Grid(view);
                ArrayList boxes = new ArrayList();
                FindAll<RichTextBox>(view, boxes);
                RichTextBox notes = (RichTextBox)boxes[0];
                view.DailyNotesHashtable["2024,3,5"] = "Dentist at nine";
                view.DailyNotesHashtable["2024,3,6"] = "Lunch";
                view.DailyNotesHashtable["2024,3,7"] = "Swim";
                ClickDay(grid, new DateTime(2024, 3, 5));
                // Clearing the text through SelectedText sets the box's contents to empty. When
                // the view then moves to another day, that day's key is removed.
                notes.SelectAll();
                notes.SelectedText = "";
                ClickDay(grid, new DateTime(2024, 3, 6));
                Assert.False(view.DailyNotesHashtable.ContainsKey("2024,3,5"));
                Assert.Equal("Lunch", notes.Text);

                notes.SelectAll();
                notes.SelectedText = "";
                // SaveDailNotes stores the current day's note immediately, with the same removal
                // rule for empty text.
                view.SaveDailNotes();
                Assert.False(view.DailyNotesHashtable.ContainsKey("2024,3,6"));

                view.DateSelected(new DateTime(2024, 3, 7), new DateTime(2024, 3, 9));
                view.SaveDailNotes();
                // Saving while a range is selected keeps the note of the range's first day.
                Assert.Equal("Swim", view.DailyNotesHashtable["2024,3,7"]);
            }
        }

        [Fact]
        public void DailyNotesFileHoldingOtherTypesIsRefused()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (FileStream fs = File.Create(file))
                    new BinaryFormatter().Serialize(fs, new ArrayList(new object[] { "2024,3,5" }));
                using (CalendarView view = MonthView(2024, 3))
                {
                    Assert.Throws<SerializationException>(() => view.RestoreDailyNotes(file));
                    // The failed restore leaves the notes table empty.
                    Assert.Equal(0, view.DailyNotesHashtable.Count);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.PhotoCalendar;
using Xunit;

namespace BrileTor.Tests
{
    public class PhotoCalendarTests
    {
        static string HolidayDir([CallerFilePath] string here = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", "..", "Data", "Holidays"));
        }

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
            for (int r = 1; r < grid.rowList.Count; r++)
                for (int c = 0; c < grid.colList.Count; c++)
                {
                    Cell cell = grid.GetCell(r, c);
                    if (((DateTime)cell.Tag).Month != month)
                        continue;
                    if (count++ == 0)
                        first = c;
                    Assert.Equal(count, cell.Value);
                    Assert.Equal(Color.Black, cell.TextColor);
                }
            Assert.Equal((int)new DateTime(year, month, 1).DayOfWeek, first);
            Assert.Equal(DateTime.DaysInMonth(year, month), count);
        }

        static void ClickCell(GridControl grid, int row, int col)
        {
            int x = grid.AutoScrollPosition.X + 2, y = grid.AutoScrollPosition.Y + 2;
            for (int r = 0; r < row; r++) y += grid.GetRow(r).Size;
            for (int c = 0; c < col; c++) x += grid.GetColumn(c).Size;
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void MonthlyCalendarShowsItsMonthAndAClickSelectsADay()
        {
            using (var control = new MonthlyCalendarControl(new DateTime(2024, 2, 10)))
            {
                GridControl grid = Grid(control);
                AssertMonth(grid, 2024, 2);
                Assert.Equal("Thu", grid.GetCell(0, 4).Value);

                Cell picked = null;
                grid.OnCellSelect += delegate(Cell cell) { picked = cell; };
                ClickCell(grid, 1, 3);
                ClickCell(grid, 3, 5);
                Assert.Equal(new DateTime(2024, 2, 16), picked.Tag);
                Assert.True(picked.Selected);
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
                Assert.Equal(new DateTime(2023, 9, 24), grid.GetCell(1, 0).Tag);
                Assert.Equal(Color.Gray, grid.GetCell(1, 0).TextColor);
                Assert.Equal(new DateTime(2023, 10, 1), grid.GetCell(2, 0).Tag);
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
                Assert.True(may.Parent.Parent.Top > january.Parent.Parent.Top);
                control.Landscape = false;
                control.PerformLayout();
                Assert.Equal(4, ((Control)months[3]).Parent.Parent.Parent.Controls.Count);
                Assert.True(((Control)months[3]).Parent.Parent.Top > january.Parent.Parent.Top);
            }
        }

        [Fact]
        public void CalendarControlShowsTheCurrentMonth()
        {
            using (var control = new CalendarControl())
            {
                DateTime now = DateTime.Now;
                AssertMonth(Grid(control), now.Year, now.Month);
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
                h.CalcDay(2024);
                days[h.Description] = new DateTime(2024, h.Month, h.Day);
            }
            Assert.Equal(new DateTime(2024, 7, 4), days["Independence Day"]);
            Assert.Equal(new DateTime(2024, 11, 28), days["Thanksgiving Day"]);
            Assert.Equal(new DateTime(2024, 5, 27), days["Memorial Day"]);
            Assert.Equal(new DateTime(2024, 9, 2), days["Labor Day"]);
        }
    }
}

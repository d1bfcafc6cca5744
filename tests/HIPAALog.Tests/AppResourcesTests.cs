/*
 * Checks AppResources' filtering, sorting, paging and texts with xUnit. Record builds one
 * LogRecData at a given time, and Filter builds a FilterData whose combos are all "Any" or empty
 * and whose range covers two days, so each test changes only what it checks. The paging test
 * relies on Paginate's static page number carrying from one new instance to the next, so the order
 * of its calls matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Privevex.Noah.BusinessAPI.Communication;
using Privevex.Noah.HIPAALog;
using Xunit;

namespace HIPAALog.Tests
{
    public class AppResourcesTests
    {
        /// <summary>
        /// CheckFilter ignores Day's time of day and uses only its date.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 3, 10, 14, 30, 0);

        /// <summary>
        /// Every record shares the same computer, activity, version, notes and PatientId, so
        /// records differ only by user and time.
        /// </summary>
        private static LogRecData Record(string user, string dateTime = "2026-03-10 14:30:00") => new LogRecData
        {
            DateTime = dateTime, dt = DateTime.Parse(dateTime), UserName = user, ComputerName = "_PC1", Activity = "View", NoahVersion = "4.16", Notes = "E:3 A:0",
            PatientId = "1001,x,y:3\nAnna,Maria,Berg"
        };

        /// <summary>
        /// "Any" and empty both pass, so the mix covers each case, and the range covers Day's date
        /// and the next day.
        /// </summary>
        private static FilterData Filter() => new FilterData
        {
            cmbUser = "Any", cmbComputerName = "", cmbActivity = "Any", cmbNoahVersion = "Any", cmbNotes = "",
            cmbPatientNo = "Any", cmbPatientFirstName = "", cmbPatientMiddleName = "Any", cmbPatientLastName = "",
            _fromDate = Day, _toDateTime = Day.AddHours(24)
        };

        [Fact]
        public void CheckFilter_MatchesEachComboAgainstItsValue()
        {
            LogRecData record = Record("anna");
            Assert.True(AppResources.CheckFilter(record, Filter()));

            // Each entry sets one combo. Passing with the true value and failing with "other"
            // shows that the combo reads its own field.
            var combos = new List<(Action<FilterData, string> set, string value)>
            {
                ((f, v) => f.cmbUser = v, "anna"), ((f, v) => f.cmbComputerName = v, "_PC1"), ((f, v) => f.cmbActivity = v, "View"),
                ((f, v) => f.cmbNoahVersion = v, "4.16"), ((f, v) => f.cmbNotes = v, "E:3 A:0"),
                // The patient's parts 0, 3, 4 and 5 of PatientId
                ((f, v) => f.cmbPatientNo = v, "1001"), ((f, v) => f.cmbPatientFirstName = v, "Anna"),
                ((f, v) => f.cmbPatientMiddleName = v, "Maria"), ((f, v) => f.cmbPatientLastName = v, "Berg")
            };
            foreach (var (set, value) in combos)
            {
                FilterData fd = Filter();
                set(fd, value);
                Assert.True(AppResources.CheckFilter(record, fd), value);
                set(fd, "other");
                Assert.False(AppResources.CheckFilter(record, fd), value);
            }
        }

        [Fact]
        public void CheckFilter_KeepsTheDaysOfTheRangeOnly()
        {
            FilterData fd = Filter();
            // Both ends of the two days pass, and one minute outside either end fails.
            Assert.True(AppResources.CheckFilter(Record("anna", "2026-03-11 23:59:00"), fd));
            Assert.True(AppResources.CheckFilter(Record("anna", "2026-03-10 00:00:00"), fd));
            Assert.False(AppResources.CheckFilter(Record("anna", "2026-03-09 23:59:00"), fd));
            Assert.False(AppResources.CheckFilter(Record("anna", "2026-03-12 00:00:00"), fd));
        }

        [Fact]
        public void Paginate_StepsThroughThePagesAndStopsAtEitherEnd()
        {
            int[] records = Enumerable.Range(0, 25).ToArray();
            // Step 0 resets the shared index to 0, whatever an earlier call left.
            List<object> pages = new AppResources.Paginate<int>(records, 10).PagingDisplay(0);
            Assert.Equal(3, pages.Count);
            Assert.Equal(Enumerable.Range(0, 10), (int[])pages[0]);

            // Each new instance steps from the index the last one left: 0 to 1, then 2, then 2
            // again, clamped at the last page.
            Assert.Equal(Enumerable.Range(10, 10), (int[])new AppResources.Paginate<int>(records, 10).PagingDisplay(1)[0]);
            Assert.Equal(new[] { 20, 21, 22, 23, 24 }, (int[])new AppResources.Paginate<int>(records, 10).PagingDisplay(1)[0]);
            Assert.Equal(new[] { 20, 21, 22, 23, 24 }, (int[])new AppResources.Paginate<int>(records, 10).PagingDisplay(1)[0]);
            Assert.Equal(2, AppResources.Paginate<int>.ActualDisplayedIndex);
            Assert.Equal(20, AppResources.Paginate<int>.ActualDisplayedIndexBetweenNumbers);

            // Stepping back goes from 2 to 1 to 0, and then stays at 0.
            Assert.Equal(Enumerable.Range(10, 10), (int[])new AppResources.Paginate<int>(records, 10).PagingDisplay(-1)[0]);
            new AppResources.Paginate<int>(records, 10).PagingDisplay(-1);
            Assert.Equal(Enumerable.Range(0, 10), (int[])new AppResources.Paginate<int>(records, 10).PagingDisplay(-1)[0]);
            Assert.Equal(0, AppResources.Paginate<int>.ActualDisplayedIndex);
        }

        [Fact]
        public void Paginate_MakesOnePageOfFewOrNoRecords()
        {
            // Paginate<string> keeps its own static index, apart from Paginate<int>'s.
            List<object> few = new AppResources.Paginate<string>(new[] { "a", "b" }, 10).PagingDisplay(0);
            Assert.Single(few);
            Assert.Equal(new[] { "a", "b" }, (string[])few[0]);

            // An empty input gives one empty page, not an empty list.
            List<object> none = new AppResources.Paginate<string>(new string[0], 10).PagingDisplay(0);
            Assert.Single(none);
            Assert.Empty((string[])none[0]);
        }

        [Fact]
        public void SortRecords_PutsTheHeadersColumnInEitherOrder()
        {
            // The records start out of order and share one time, so only UserName decides the
            // order.
            LogRecData[] records = { Record("bo"), Record("anna"), Record("carl") };
            FilterData fd = Filter();
            fd.SortedColumn = "7"; // ColumnHeaderUser's Tag

            fd.SortingOrder = ListSortDirection.Ascending;
            Assert.Equal(new[] { "anna", "bo", "carl" }, AppResources.SortRecords(records, fd).Select(r => r.UserName));

            fd.SortingOrder = ListSortDirection.Descending;
            Assert.Equal(new[] { "carl", "bo", "anna" }, AppResources.SortRecords(records, fd).Select(r => r.UserName));
        }

        [Fact]
        public void GetResText_GivesTheEnglishTextForAnyLanguage()
        {
            // A language id without its own texts falls back to the neutral resources, which give
            // the same English text as 1033.
            Assert.Equal("records of", AppResources.GetResource(1031).GetResText(null, "_recordsOf"));
            Assert.Equal("NOAH Desktop Version", AppResources.GetResource(1033).GetResText(null, "NOAHDesktopVersion"));
        }
    }
}

/*
 * Filters, sorts and pages the activity-log view's audit records, and gives its texts in a culture
 * made from a language id. CheckFilter passes a record only where every combo value of a
 * FilterData and its day range agree. SortRecords orders the records by the column that the sorted
 * header's Tag names, and Paginate cuts the result into pages. The shown page number lives in
 * static properties, so it carries from one Paginate instance to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using Privevex.Noah.BusinessAPI.Communication;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.HIPAALog
{
    /// <summary>
    /// The plug-in's texts, filters, sort and paging
    /// </summary>
    public class AppResources
    {
        private static readonly ResourceManager _resourceManager = new ResourceManager(typeof(AppResources));
        /// <summary>
        /// PatientId splits on both separators: the test's value gives the six parts 1001, x, y,
        /// Anna, Maria and Berg, of which parts 0, 3, 4 and 5 are the number and the three names.
        /// </summary>
        private static readonly string[] _patientIdSeparators = { ",", ":3\n" };

        // The column that each sortable header's Tag names
        private static readonly Dictionary<string, Func<LogRecData, string>> _sortColumns = new Dictionary<string, Func<LogRecData, string>>
        {
            { "1", r => r.DateTime },
            { "7", r => r.UserName },
            { "9", r => r.ComputerName },
            { "13", r => r.PatientNo },
            { "15", r => r.PatientFirstName },
            { "22", r => r.PatientMiddleName },
            { "0", r => r.PatientLastName },
            { "3", r => r.Activity },
            { "4", r => r.NoahVersion }
        };

        private readonly CultureInfo _culture;

        public static string PluginLogName { get; } = "HIPAALog";

        public static INoahClient NoahClient { get; set; }

        public static bool ResolveDefaultControls { get; set; } = true;

        private AppResources(int languageId)
        {
            _culture = CultureInfo.GetCultureInfo(languageId);
        }

        #region Texts

        /// <summary>
        /// The texts in the user's language, English where it has none
        /// </summary>
        public static AppResources GetResource(int languageId)
        {
            return new AppResources(languageId);
        }

        /// <summary>
        /// owner is not used, and an id that no resource set in the fallback chain holds gives
        /// null.
        /// </summary>
        public string GetResText(object owner, string id)
        {
            return _resourceManager.GetString(id, _culture);
        }

        #endregion Texts

        #region Filter and sort

        /// <summary>
        /// True where the record passes every filter of fd
        /// </summary>
        public static bool CheckFilter(LogRecData record, FilterData fd)
        {
            // The parts of PatientId that FillFilterLists offers
            string[] patient = record.PatientId.Split(_patientIdSeparators, StringSplitOptions.RemoveEmptyEntries);

            // A field passes when its filter is null, empty, "Any" or equal to the value, with
            // case counting. Days are compared, not times: a range from day D 14:30 to 24 hours
            // later keeps D 00:00 through D+1 23:59. A record with a null dt fails both lifted
            // comparisons.
            return Matches(fd.cmbUser, record.UserName) && Matches(fd.cmbComputerName, record.ComputerName) &&
                   Matches(fd.cmbActivity, record.Activity) && Matches(fd.cmbNoahVersion, record.NoahVersion) && Matches(fd.cmbNotes, record.Notes) &&
                   Matches(fd.cmbPatientNo, PatientPart(patient, 0)) && Matches(fd.cmbPatientFirstName, PatientPart(patient, 3)) &&
                   Matches(fd.cmbPatientMiddleName, PatientPart(patient, 4)) && Matches(fd.cmbPatientLastName, PatientPart(patient, 5)) &&
                   record.dt?.Date >= fd._fromDate.Date && record.dt?.Date <= fd._toDateTime.Date;
        }

        /// <summary>
        /// The records in the order of fd's sorted column
        /// </summary>
        public static IEnumerable<LogRecData> SortRecords(IEnumerable<LogRecData> records, FilterData fd)
        {
            Func<LogRecData, string> column;
            // A null or unknown Tag leaves the records in their incoming order.
            if (fd.SortedColumn == null || !_sortColumns.TryGetValue(fd.SortedColumn, out column)) { return records; }

            // The sort is stable and compares keys as text with case ignored, DateTime included.
            return fd.SortingOrder == ListSortDirection.Ascending ? records.OrderBy(column, StringComparer.CurrentCultureIgnoreCase)
                                                                  : records.OrderByDescending(column, StringComparer.CurrentCultureIgnoreCase);
        }

        private static bool Matches(string filter, string value) => string.IsNullOrEmpty(filter) || filter == "Any" || filter == value;

        /// <summary>
        /// Missing parts read as empty, so a short PatientId matches only an empty or "Any" filter
        /// for the later names.
        /// </summary>
        private static string PatientPart(string[] patient, int index) => patient.Length > index ? patient[index] : "";

        #endregion Filter and sort

        #region Paging

        public class Paginate<T>
        {
            private readonly List<T[]> _pages = new List<T[]>();
            private readonly int _perPage;

            // The shown page: its number from 0, and the index of its first record
            public static int ActualDisplayedIndex { get; private set; }
            /// <summary>
            /// These are static per closed type: every Paginate&lt;int&gt; shares one pair, and
            /// every Paginate&lt;string&gt; shares another.
            /// </summary>
            public static int ActualDisplayedIndexBetweenNumbers { get; private set; }

            public Paginate(IEnumerable<T> records, int perPage)
            {
                T[] all = records.ToArray();
                // For example, 25 records at 10 per page give pages of 10, 10 and 5.
                for (int i = 0; i < all.Length; i += perPage)
                { _pages.Add(all.Skip(i).Take(perPage).ToArray()); }

                // No records still yields one empty page, so index 0 always exists.
                if (_pages.Count == 0) { _pages.Add(new T[0]); }
                _perPage = perPage;
            }

            /// <summary>
            /// Step 0 shows the first page, 1 the next, -1 the one before; the shown page comes first, one entry per page
            /// </summary>
            public List<object> PagingDisplay(int step)
            {
                // Step 0 resets the index. Otherwise the shared index moves and is clamped to this
                // instance's pages: with three pages, 2 + 1 stays 2 and 0 − 1 stays 0.
                int index = step == 0 ? 0 : Math.Max(0, Math.Min(_pages.Count - 1, ActualDisplayedIndex + step));
                ActualDisplayedIndex = index;
                // For example, page 2 at 10 per page gives 20.
                ActualDisplayedIndexBetweenNumbers = index * _perPage;

                List<object> pages = new List<object> { _pages[index] };
                // The other pages follow in their own order, so the list holds every page once.
                pages.AddRange(_pages.Where((page, i) => i != index));
                return pages;
            }
        }

        #endregion Paging
    }
}

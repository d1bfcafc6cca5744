using System;
using System.ComponentModel;

namespace Privevex.Noah.HIPAALog
{
    /// <summary>
    /// The filters, the date range and the sort of the activity-log view
    /// </summary>
    public class FilterData
    {
        /// <summary>
        /// Each combo passes a record when null, empty or "Any"; otherwise it must equal the
        /// record's value exactly.
        /// </summary>
        public string cmbUser;
        public string cmbComputerName;
        public string cmbPatientNo;
        public string cmbActivity;
        public string cmbPatientFirstName;
        public string cmbPatientMiddleName;
        public string cmbPatientLastName;
        public string cmbNoahVersion;
        public string cmbNotes;

        /// <summary>
        /// Only the date parts count, and both ends are inclusive.
        /// </summary>
        public DateTime _fromDate;
        public DateTime _toDateTime;

        // The Tag of the sorted column's header
        public string SortedColumn;
        public ListSortDirection SortingOrder;
    }
}

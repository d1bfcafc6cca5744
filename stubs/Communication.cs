// Stands in for Noah's Business API records (Privevex.Noah.BusinessAPI.Communication), which can't be had.
using System;

namespace Privevex.Noah.BusinessAPI.Communication
{
    /// <summary>
    /// One record of the audit log
    /// </summary>
    public class LogRecData
    {
        // "yyyy-MM-dd HH:mm:ss"
        public string DateTime { get; set; } = "";
        public DateTime? dt { get; set; }
        public string UserName { get; set; } = "";
        public string UserFullName { get; set; } = "";
        public string ComputerName { get; set; } = "";
        public string PatientId { get; set; } = "";
        public string Activity { get; set; } = "";
        public string NoahVersion { get; set; } = "";
        public string Notes { get; set; } = "";

        // Filled from PatientId when the record is read
        public string PatientNo { get; set; } = "";
        public string PatientFirstName { get; set; } = "";
        public string PatientMiddleName { get; set; } = "";
        public string PatientLastName { get; set; } = "";

        public override string ToString()
        {
            return string.Join(",", DateTime, UserFullName, UserName, ComputerName, PatientNo, Activity, NoahVersion, PatientFirstName, PatientMiddleName, PatientLastName);
        }
    }

    /// <summary>
    /// What GetAuditLog reads
    /// </summary>
    public class LogFilter
    {
    }
}

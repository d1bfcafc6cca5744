// Stands in for Noah's Business API (Privevex.Noah.BusinessAPI), which can't be had: it keeps the audit log for real in one file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Privevex.Noah.BusinessAPI.Communication;

namespace Privevex.Noah.BusinessAPI
{
    public class BusinessAPI
    {
        public enum Results
        {
            Ok,
            Error
        }

        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private static string _lastError = "";
        private int _lastCount;

        public ClientSession ClientSession { get; } = new ClientSession();

        public static int InitBusinessAPI()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Database.AuditLogFile)));
                return (int)Results.Ok;
            }
            catch (Exception e)
            {
                _lastError = e.Message;
                return (int)Results.Error;
            }
        }

        // The audit log file is opened for each call, so nothing stays open
        public static int ApiClose() => (int)Results.Ok;

        public static string GetLastError() => _lastError;

        // Noah runs its clients inside its own desktop; there is nothing to switch here
        public void RunStandAlone(bool standAlone)
        {
        }

        /// <summary>
        /// Reads the audit log back, newest first, at most max records; getMoreData reads max more than the time before
        /// </summary>
        public List<LogRecData> GetAuditLog(LogFilter filter, bool getMoreData, int max, bool newestFirst)
        {
            string fileName = ClientSession.Database.DBFileName;
            List<LogRecData> records = new List<LogRecData>();
            if (File.Exists(fileName))
            {
                records = File.ReadAllLines(fileName).Where(l => l.Length > 0).Select(Read).ToList();
            }

            // Of records of the same time, the one written last comes first
            records.Reverse();
            records = (newestFirst ? records.OrderByDescending(r => r.dt) : records.OrderBy(r => r.dt)).ToList();

            int count = Math.Min(records.Count, getMoreData ? _lastCount + max : max);
            _lastCount = count;
            return records.Take(count).ToList();
        }

        /// <summary>
        /// Appends the record to the audit log, with this user's name where the record has none
        /// </summary>
        public void AddActivityLog(LogRecData record, bool notifyClients)
        {
            if (string.IsNullOrEmpty(record.UserName)) { record.UserName = Environment.UserName; }

            string[] fields = { record.DateTime, record.UserName, record.UserFullName, record.ComputerName, record.PatientId, record.Activity, record.NoahVersion, record.Notes };
            File.AppendAllText(ClientSession.Database.DBFileName, string.Join("\t", fields.Select(f => Uri.EscapeDataString(f ?? ""))) + Environment.NewLine);
        }

        private static LogRecData Read(string line)
        {
            string[] fields = line.Split('\t').Select(Uri.UnescapeDataString).Concat(Enumerable.Repeat("", 8)).ToArray();
            LogRecData record = new LogRecData
            {
                DateTime = fields[0], UserName = fields[1], UserFullName = fields[2], ComputerName = fields[3],
                PatientId = fields[4], Activity = fields[5], NoahVersion = fields[6], Notes = fields[7]
            };

            DateTime dt;
            if (System.DateTime.TryParseExact(record.DateTime, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) { record.dt = dt; }

            // The patient's number and names, as the view's columns show them
            string[] patient = record.PatientId.Split(new string[] { ",", ":3\n" }, StringSplitOptions.RemoveEmptyEntries);
            record.PatientNo = patient.Length > 0 ? patient[0] : "";
            record.PatientFirstName = patient.Length > 3 ? patient[3] : "";
            record.PatientMiddleName = patient.Length > 4 ? patient[4] : "";
            record.PatientLastName = patient.Length > 5 ? patient[5] : "";
            return record;
        }
    }

    public class ClientSession
    {
        // The user's language
        public int LanguageId { get; } = CultureInfo.CurrentUICulture.LCID;

        public Database Database { get; } = new Database();
    }

    public class Database
    {
        // The setting that points the audit log at a file; without it, a file beside the program
        public const string AuditLogSetting = "NOAH_AUDIT_LOG";

        internal static string AuditLogFile => Environment.GetEnvironmentVariable(AuditLogSetting) is string file && file.Length > 0
            ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AuditLog.txt");

        public string DBFileName => AuditLogFile;
    }
}

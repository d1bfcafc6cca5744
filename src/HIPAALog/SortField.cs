/*
 * Names sortable log fields, stored as byte values.
 */
namespace Privevex.Noah.HIPAALog
{
    public enum SortField : byte
    {
        /// <summary>
        /// Values run from zero in this order, so reordering changes them.
        /// </summary>
        DateTime, User, ComputerName, Patient, Activity, PatientFirstName, PatientMiddleName, PatientLastName, PatientNo, NoahVersion
    }
}

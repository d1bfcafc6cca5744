namespace Privevex.Noah.HIPAALog
{
    /// <summary>
    /// An archived activity log, as the archive list shows it
    /// </summary>
    public class ArchivedFile
    {
        public string ArchiveName { get; set; }
        public bool isDefault { get; set; }
        public bool isEnabled { get; set; }
    }
}

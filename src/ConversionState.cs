namespace PrinoVex.ExportImportMigration
{
    /// <summary>State shared by every mailbox of one export run.</summary>
    internal static class ConversionState
    {
        /// <summary>Set once the PST alert has been shown, so that it shows only once a run.</summary>
        public static bool AlertShown;
    }
}

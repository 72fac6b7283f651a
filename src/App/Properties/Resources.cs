namespace App.Properties
{
    /// <summary>
    /// The program's own texts: the names of the licence and notice files that ship beside it, and
    /// the status of a new queue entry.
    /// </summary>
    internal static class Resources
    {
        internal static string LicenseFile => "License.txt";

        internal static string NoticeFile => "Notice.txt";

        internal static string Ready => "Ready";
    }
}

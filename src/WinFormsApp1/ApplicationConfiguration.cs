namespace WinFormsApp1
{
    /// <summary>
    /// On .NET 6 and later a source generator writes this class; net48 has none, so it is written
    /// here with the settings that net48 offers.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}

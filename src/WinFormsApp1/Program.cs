/*
 * Starts the application with Form1 as its main window.
 */
namespace WinFormsApp1
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            // Application settings must be applied before any form is created.
            ApplicationConfiguration.Initialize();
            Application.Run(new Form1());
        }
    }
}

using WinFormsApp1;
using Xunit;

// Two tests building forms at once crash Mono's test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImportaRadar.Tests
{
    /// <summary>Drives Form1 as a user would: its controls by name, a message pump with bounded waits.</summary>
    internal static class Ui
    {
        public static Form1 Abrir()
        {
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Ctl<T>(this Form form, string nome) where T : Control => (T)form.Controls[nome];

        public static void Esperar(Func<bool> condicao, int ms = 5000)
        {
            var fim = DateTime.Now.AddMilliseconds(ms);
            while (!condicao())
            {
                Assert.True(DateTime.Now < fim, "tempo esgotado");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}

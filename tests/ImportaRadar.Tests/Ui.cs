using System.Reflection;
using WinFormsApp1;
using Xunit;

// Two tests building forms at once crash Mono's test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImportaRadar.Tests
{
    /// <summary>Drives Form1 as a user would: its controls by name, a message pump with bounded waits.</summary>
    internal static class Ui
    {
        /// <summary>The text of the last message box that the watchdog closed.</summary>
        private static string mensagem;

        /// <summary>What the watchdog does with a dialog that is not a message box, before closing it.</summary>
        public static Action<Form> Dialogo;

        /// <summary>
        /// Opens Form1 with the synchronization context that Application.Run gives the program, so
        /// that its awaits resume on the form's thread as they do there. Disposing the form gives
        /// the test runner its own context back: nothing pumps the form's messages after the test.
        /// A modal dialog must never hang a test: a watchdog timer closes each one that opens.
        /// </summary>
        public static Form1 Abrir()
        {
            SynchronizationContext anterior = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new Form1();
            var vigia = new System.Windows.Forms.Timer { Interval = 100 };
            vigia.Tick += (s, e) =>
            {
                foreach (Form dialogo in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                {
                    // Mono's message box form keeps its text in a private field.
                    FieldInfo texto = dialogo.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (texto != null) mensagem = (string)texto.GetValue(dialogo);
                    else Dialogo?.Invoke(dialogo);
                    if (dialogo.Visible) dialogo.Close();
                }
            };
            vigia.Start();
            form.Disposed += (s, e) =>
            {
                vigia.Dispose();
                Dialogo = null;
                SynchronizationContext.SetSynchronizationContext(anterior);
            };
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Ctl<T>(this Form form, string nome) where T : Control => (T)form.Controls[nome];

        public static string Texto(this Form form, string nome) => form.Controls[nome].Text;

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

        /// <summary>The text of the message box that the action shows, now or once its awaits resume.</summary>
        public static string Mensagem(Action acao)
        {
            mensagem = null;
            acao();
            Esperar(() => mensagem != null);
            return mensagem;
        }
    }
}

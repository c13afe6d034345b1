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
        /// <summary>
        /// Opens Form1 with the synchronization context that Application.Run gives the program, so
        /// that its awaits resume on the form's thread as they do there. Disposing the form gives
        /// the test runner its own context back: nothing pumps the form's messages after the test.
        /// </summary>
        public static Form1 Abrir()
        {
            SynchronizationContext anterior = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new Form1();
            form.Disposed += (s, e) => SynchronizationContext.SetSynchronizationContext(anterior);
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

        /// <summary>
        /// Runs an action that opens a modal form; a timer hands that form to the test's handler and
        /// closes it, so the test never hangs.
        /// </summary>
        public static void ComDialogo(Action acao, Action<Form> tratar)
        {
            var abertas = Application.OpenForms.Cast<Form>().ToList();
            Form dialogo = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                dialogo ??= Application.OpenForms.Cast<Form>().FirstOrDefault(f => !abertas.Contains(f) && f.Visible);
                if (dialogo == null) return;
                timer.Stop();
                try { tratar(dialogo); } finally { if (!dialogo.IsDisposed && dialogo.Visible) dialogo.Close(); }
            };
            timer.Start();
            acao();
            Esperar(() => dialogo != null && !dialogo.Visible);
            timer.Dispose();
        }

        /// <summary>The text of the message box that the action shows (Mono keeps it in msgbox_text).</summary>
        public static string Mensagem(Action acao)
        {
            string texto = null;
            ComDialogo(acao, caixa => texto = (string)caixa.GetType()
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(caixa));
            return texto;
        }
    }
}

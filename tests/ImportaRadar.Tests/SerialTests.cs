/*
 * Exercises the serial connection of Form1 with a pseudo-terminal standing in for the radar. Each
 * test gets a new instance, whose constructor opens the terminal's controlling end and links its
 * device under a fixed name before the form is opened, so the form's port list can include it.
 * Dispose removes the link and closes that end. Tests drive the form's buttons and read what the
 * program wrote from the controlling end. The read error tells whether the program still holds the
 * port open: EAGAIN while it does, EIO once it has closed it.
 */
using System.Runtime.InteropServices;
using System.Text;
using WinFormsApp1;
using Xunit;

namespace ImportaRadar.Tests
{
    /// <summary>
    /// The serial link, with the test's own pseudo-terminal as the radar, linked under a name that
    /// Mono lists before Form1 opens. Opening it needs stubs/modem.so in LD_PRELOAD (README).
    /// </summary>
    public class SerialTests : IDisposable
    {
        private const string Link = "/dev/ttyUSB8";
        /// <summary>
        /// Linux errno numbers, compared with what GetLastWin32Error returns after a read declared
        /// with SetLastError.
        /// </summary>
        private const int EIO = 5, EAGAIN = 11;
        private readonly int radar = posix_openpt(0x902); // O_RDWR | O_NOCTTY | O_NONBLOCK

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int symlink(string alvo, string link);
        [DllImport("libc", SetLastError = true)] private static extern int read(int fd, byte[] buffer, int bytes);
        [DllImport("libc")] private static extern int close(int fd);

        public SerialTests()
        {
            grantpt(radar);
            unlockpt(radar);
            // symlink returns 0 only if the link was created, so a link left at the same name
            // stops the test here.
            Assert.Equal(0, symlink(Marshal.PtrToStringAnsi(ptsname(radar)), Link));
        }

        public void Dispose()
        {
            File.Delete(Link);
            close(radar);
        }

        /// <summary>What the program wrote to the port, as read at the radar's end.</summary>
        private string Ler(int bytes)
        {
            var buffer = new byte[bytes];
            var lido = new StringBuilder();
            Ui.Esperar(() =>
            {
                // Asks only for the bytes still missing, so a read never takes more than the
                // expected count; on the non-blocking end it returns -1 while nothing is waiting,
                // which the n > 0 check skips.
                int n = read(radar, buffer, bytes - lido.Length);
                if (n > 0) lido.Append(Encoding.ASCII.GetString(buffer, 0, n));
                return lido.Length == bytes;
            });
            return lido.ToString();
        }

        /// <summary>EAGAIN while the program holds the port open with nothing written; EIO once no one does.</summary>
        private int ErroDeLeitura()
        {
            Assert.Equal(-1, read(radar, new byte[1], 1));
            return Marshal.GetLastWin32Error();
        }

        private static Form1 AbrirComAPorta()
        {
            Form1 form = Ui.Abrir();
            // The form builds its port list as it opens, so the link must exist by then.
            Assert.Contains(Link, form.Ctl<ComboBox>("cbPortas").Items.Cast<string>());
            form.Ctl<ComboBox>("cbPortas").SelectedItem = Link;
            return form;
        }

        [Fact]
        public void ConectarCom_abre_e_fecha_a_porta()
        {
            using Form1 form = AbrirComAPorta();
            Button btnConectar = form.Ctl<Button>("btnConectar");

            btnConectar.PerformClick();
            Assert.Equal("&Fechar", btnConectar.Text);
            // EAGAIN: the port is open and nothing has been written yet.
            Assert.Equal(EAGAIN, ErroDeLeitura());

            btnConectar.PerformClick();
            Assert.Equal("&Conectar", btnConectar.Text);
            Assert.Equal("Porta conectada com sucesso!\r\nPorta fechada!\r\n", form.Texto("txtTerminal2"));
            // EIO: the program no longer holds the port open.
            Assert.Equal(EIO, ErroDeLeitura());
        }

        [Fact]
        public void LerDados_envia_comandos_ou_bytes_de_loopback_e_fechar_a_janela_fecha_a_porta()
        {
            using Form1 form = AbrirComAPorta();
            form.Ctl<Button>("btnConectar").PerformClick();

            form.Ctl<Button>("btnLerDados").PerformClick();
            // Without loopback, Ler Dados writes two commands, each ending in CR LF: 12 bytes in
            // all.
            Assert.Equal("LDSIM\r\nLOG\r\n", Ler(12));

            form.Ctl<CheckBox>("ckTeste").Checked = true;
            form.Ctl<Button>("btnLerDados").PerformClick();
            // With ckTeste checked it writes two 15-byte records instead: 30 bytes.
            Assert.Equal("01/01 00:00:08,01/01 00:00:08,", Ler(30));

            form.Close();
            // Closing the window closes the port as well.
            Assert.Equal(EIO, ErroDeLeitura());
        }

        [Fact]
        public void Sem_porta_ou_porta_que_nao_abre_mostra_erro()
        {
            using Form1 form = AbrirComAPorta();
            Button btnConectar = form.Ctl<Button>("btnConectar");

            // Index -1 clears the selection, so no port is chosen.
            form.Ctl<ComboBox>("cbPortas").SelectedIndex = -1;
            Assert.Equal("Selecione uma Porta Serial!!", Ui.Mensagem(btnConectar.PerformClick));

            form.Ctl<ComboBox>("cbPortas").SelectedItem = Link;
            // The link is gone once the port is selected, so the open fails; only the message's
            // prefix is checked, since the rest is the error's own text.
            File.Delete(Link);
            Assert.StartsWith("Erro ao abrir a porta: ", Ui.Mensagem(btnConectar.PerformClick));
        }
    }
}

/*
 * Exercises the Wi-Fi connection of Form1 against a TcpListener on loopback that plays the radar.
 * Conectar starts an accept, fills in the IP and port and clicks Conectar, then waits for the
 * accepted socket and the success line in txtTerminal2. The radar sends each record as two decimal
 * digits per character, and the tests check how the form shows records that are whole, split
 * across reads, raw or short of fields. Closing the form or connecting again must close the
 * previous socket, which the radar side sees as a receive of 0 bytes.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using WinFormsApp1;
using Xunit;

namespace ImportaRadar.Tests
{
    /// <summary>The Wi-Fi link, with the test's own TcpListener as the radar.</summary>
    public class WifiTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, read back from LocalEndpoint once the listener
        /// has started.
        /// </summary>
        private readonly TcpListener radar = new TcpListener(IPAddress.Loopback, 0);

        public WifiTests() => radar.Start();

        public void Dispose() => radar.Stop();

        private static void ClicarConectarIp(Form1 form, string porta)
        {
            form.Ctl<TextBox>("txtIP").Text = "127.0.0.1";
            form.Ctl<TextBox>("txtPorta").Text = porta;
            form.Ctl<Button>("btnConectarIp").PerformClick();
        }

        private Socket Conectar(Form1 form)
        {
            int porta = ((IPEndPoint)radar.LocalEndpoint).Port;
            // The accept starts before the click, so the form's connection is taken as soon as it
            // arrives.
            Task<Socket> aceita = radar.AcceptSocketAsync();
            ClicarConectarIp(form, porta.ToString());
            Ui.Esperar(() => aceita.IsCompleted && form.Texto("txtTerminal2").Contains($"Conectado ao Socket 127.0.0.1:{porta} com sucesso!"));
            // Result does not block, because the wait above required the task to be complete.
            return aceita.Result;
        }

        /// <summary>The radar's wire format: each character as two decimal digits.</summary>
        private static string Codigos(string texto) => string.Concat(texto.Select(c => ((int)c).ToString("00")));

        private static void Enviar(Socket radarLado, string texto, string fim = "") =>
            radarLado.Send(Encoding.ASCII.GetBytes(Codigos(texto) + fim));

        [Fact]
        public void ConectarIp_conecta_e_esconde_a_imagem()
        {
            using Form1 form = Ui.Abrir();
            using Socket radarLado = Conectar(form);

            Assert.False(form.Ctl<PictureBox>("pbx1").Visible);

            // A second click closes the first connection, and the new one keeps carrying records.
            form.Ctl<Button>("btnLimpar").PerformClick();
            using Socket segundo = Conectar(form);
            radarLado.ReceiveTimeout = 5000;
            // A receive of 0 bytes means the form closed its first socket; the timeout turns a
            // hang into a failed test.
            Assert.Equal(0, radarLado.Receive(new byte[1]));
            Enviar(segundo, "01/04 00:02:05 42,");
            // This record has no trailing 255, yet the test waits only for something to show in
            // txtTerminal.
            Ui.Esperar(() => form.Texto("txtTerminal").Length > 0);
            Enviar(segundo, "01/04 00:03:10 57,", "255");
            Ui.Esperar(() => form.Texto("txtTerminal").Contains("57 km/h"));
        }

        [Fact]
        public void LerDados_envia_comandos_mostra_registros_e_fechar_encerra_o_socket()
        {
            using Form1 form = Ui.Abrir();
            using Socket radarLado = Conectar(form);
            radarLado.ReceiveTimeout = 5000;

            form.Ctl<Button>("btnLerDados").PerformClick();
            var recebido = new StringBuilder();
            var buffer = new byte[64];
            // TCP can split the commands across receives, so the loop gathers them until all eight
            // characters have arrived.
            while (recebido.Length < "LDSIMLOG".Length)
            {
                // The click's awaits resume on the form's thread, so its messages are pumped meanwhile.
                Ui.Esperar(() => radarLado.Available > 0);
                recebido.Append(Encoding.ASCII.GetString(buffer, 0, radarLado.Receive(buffer)));
            }
            // Over the socket the two commands arrive with no line ends.
            Assert.Equal("LDSIMLOG", recebido.ToString());

            Enviar(radarLado, "01/04 00:02:05 42,", "255");
            Ui.Esperar(() => form.Texto("txtTerminal").Length > 0);
            // With ckFormat checked, the record becomes date with the current year, time and speed
            // in km/h.
            Assert.Equal($"[Data: 01/04/{DateTime.Now.Year} Hora: 00:02:05  Medido: 42 km/h]\r\n", form.Texto("txtTerminal"));
            // txtTerminal2 shows the raw codes: for example '0' is 48, '1' 49 and '/' 47, and the
            // 255 follows the comma's code 44.
            Assert.Contains("484947485232484858485058485332525044255", form.Texto("txtTerminal2"));

            form.Close();
            // Closing the window closes the socket, which the radar sees as a receive of 0 bytes.
            Assert.Equal(0, radarLado.Receive(buffer));
        }

        [Fact]
        public void Registros_crus_partidos_e_sem_tres_campos()
        {
            using Form1 form = Ui.Abrir();
            using Socket radarLado = Conectar(form);

            form.Ctl<CheckBox>("ckFormat").Checked = false;
            // The first read ends inside the two-digit code of the '2', and a line break splits another code.
            string codigos = Codigos("01/04 00:02:05 42,") + "255";
            radarLado.Send(Encoding.ASCII.GetBytes(codigos.Substring(0, 21)));
            Ui.Esperar(() => form.Texto("txtTerminal2").Contains("484947485232484858485\r\n"));
            // While the record is incomplete, nothing appears in txtTerminal.
            Assert.Equal("", form.Texto("txtTerminal"));
            radarLado.Send(Encoding.ASCII.GetBytes(codigos.Substring(21, 4) + "\r\n" + codigos.Substring(25)));
            Ui.Esperar(() => form.Texto("txtTerminal").Length > 0);
            // With ckFormat cleared, the record keeps its raw fields inside brackets, followed by
            // a space.
            Assert.Equal("[01/04 00:02:05 42] \r\n", form.Texto("txtTerminal"));

            form.Ctl<CheckBox>("ckFormat").Checked = true;
            Enviar(radarLado, "01/04 42,", "255");
            // A record with only two fields is shown in brackets as it came, even with ckFormat
            // checked.
            Ui.Esperar(() => form.Texto("txtTerminal").Contains("[01/04 42]\r\n"));
        }

        [Fact]
        public void Porta_invalida_ou_sem_radar_mostra_erro()
        {
            using Form1 form = Ui.Abrir();
            // abc is not a port number, so the connection fails before any network call.
            Assert.StartsWith("Erro ao conectar no Socket: ", Ui.Mensagem(() => ClicarConectarIp(form, "abc")));

            // Once the listener stops, a connection to its port has nothing to accept it.
            radar.Stop();
            string porta = ((IPEndPoint)radar.LocalEndpoint).Port.ToString();
            Assert.StartsWith("Erro ao conectar no Socket: ", Ui.Mensagem(() => ClicarConectarIp(form, porta)));
        }
    }
}

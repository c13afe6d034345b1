using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace WinFormsApp1
{
    public partial class Form1 : Form
    {
        // Objetos para controle de conexão
        private SerialPort _portaSerial;
        private TcpClient _clienteSocket;
        private NetworkStream _streamSocket;
        private bool _escutandoSocket = false;
        /// <summary>
        /// Text after the last comma is kept here between reads, so a record split across two reads
        /// is joined before parsing. The serial and socket paths and both display modes share this
        /// one buffer.
        /// </summary>
        private string _bufferSerial = "";
        // The listen loop of the current socket, awaited before a new connection replaces it.
        private System.Threading.Tasks.Task _tarefaEscutaSocket;
        // The first digit of a two-digit code that a socket read cut off, put in front of the next read.
        private string _restoSocket = "";

        public Form1()
        {
            InitializeComponent();
            ListarPortasDisponiveis();
        }

        #region Métodos de Configuração e Inicialização
        /// <summary>
        /// The caller must ensure cbPortas has a selection. The port is set to 9600 baud, 8 data
        /// bits, no parity, one stop bit.
        /// </summary>
        private void ConfigurarPortaSerial() {
            _portaSerial = new SerialPort(cbPortas.SelectedItem.ToString(), 9600, Parity.None, 8, StopBits.One);
            _portaSerial.DataReceived += PortaSerial_DataReceived;
        }

        private void ListarPortasDisponiveis()
        {
            string[] portas = SerialPort.GetPortNames();
            // Entries are appended, not replaced, so this runs only once, from the constructor.
            // With no ports found nothing is selected, and btnConectar_Click then refuses to
            // connect.
            cbPortas.Items.AddRange(portas);

            if (cbPortas.Items.Count > 0)
            {
                cbPortas.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// SerialPort raises this on a worker thread, so every control update goes through BeginInvoke.
        /// It does not wait for the UI thread, which may itself be waiting in Close for this handler.
        /// </summary>
        private void PortaSerial_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int bytesDisponiveis = _portaSerial.BytesToRead;
            // The event can fire when the bytes were already consumed, so an empty read is
            // skipped.
            if (bytesDisponiveis == 0) return;

            byte[] buffer = new byte[bytesDisponiveis];
            _portaSerial.Read(buffer, 0, bytesDisponiveis);

            // Encoding.ASCII turns any byte above 127 into '?'. The exact values survive only in
            // the decimal log below.
            string textoAscii = Encoding.ASCII.GetString(buffer);

            // Loga os bytes em decimal na txtTerminal2 (de forma segura com BeginInvoke)
            this.BeginInvoke(new Action(() => {
                // Each byte is logged in decimal followed by '-', so bytes 65 and 66 show as
                // "65-66-".
                for (int i = 0; i < bytesDisponiveis; i++)
                {
                    txtTerminal2.AppendText(buffer[i] + "-");
                }
            }));

            // Both modes drain the same buffer, so toggling the checkbox affects only records
            // completed after the change.
            if (ckFormat.Checked == false)
            {
                // Aciona o processamento dos dados apenas UMA VEZ
                ProcessarDadosRecebidos(textoAscii);
            }
            else { ProcessarDadosRecebidosF(textoAscii); }
        }
        /// <summary>
        /// Estabelece a conexão assíncrona com um servidor TCP/Socket (como o MKR 1010).
        /// </summary>
        private async void ConectarSocket(string ip, string porta)
        {
            // This is async void, so every failure must be caught here. Nothing above can observe
            // it.
            try
            {
                // A second click closes the previous connection and waits for its listen loop to end,
                // so that only one loop reads the stream, and drops the digit that it left.
                _streamSocket?.Close();
                _clienteSocket?.Close();
                if (_tarefaEscutaSocket != null) await _tarefaEscutaSocket;
                _restoSocket = "";
                _clienteSocket = new TcpClient();

                // Conecta de forma assíncrona para não congelar a interface do usuário
                await _clienteSocket.ConnectAsync(ip, Convert.ToInt32(porta));
                _streamSocket = _clienteSocket.GetStream();
                // The read loop checks this flag on entry, so it has to be set before listening
                // starts.
                _escutandoSocket = true;

                this.Invoke(new Action(() => {
                    txtTerminal2.AppendText($"Conectado ao Socket {ip}:{porta} com sucesso!\r\n");
                }));

                // Inicia a escuta contínua dos dados de entrada na rede
                _tarefaEscutaSocket = EscutarSocketAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao conectar no Socket: " + ex.Message);
            }
        }
        /// <summary>
        /// Escuta continuamente os bytes enviados pelo Socket (MKR 1010).
        /// </summary>
        private async System.Threading.Tasks.Task EscutarSocketAsync()
        {
            // A record can straddle two reads; _bufferSerial keeps the incomplete tail.
            byte[] buffer = new byte[4096]; // Buffer maior para segurar os pacotes consolidados

            try
            {
                // The loop stops when the flag is cleared, on a zero-byte read or on form closing,
                // or when the client drops.
                while (_escutandoSocket && _clienteSocket != null && _clienteSocket.Connected)
                {
                    // Lê os bytes de forma assíncrona do Wi-Fi
                    int bytesLidos = await _streamSocket.ReadAsync(buffer, 0, buffer.Length);

                    // Zero bytes read means the remote side closed the connection.
                    if (bytesLidos > 0)
                    {
                        // Converte os bytes recebidos para texto ASCII que representa os códigos numéricos (ex: "554249...")
                        string dadosBrutos = Encoding.ASCII.GetString(buffer, 0, bytesLidos);

                        // Loga os dados brutos no terminal de status (txtTerminal2)
                        this.Invoke(new Action(() => {
                            txtTerminal2.AppendText(dadosBrutos + "\r\n");
                        }));

                        // Como os dados ASCII do Socket geralmente vêm em ondas e terminados com "255,", 
                        // precisamos desempacotá-los de forma idêntica à serial.
                        // Montamos um pseudo-buffer para reaproveitar a lógica de processamento serial:

                        string dadosProcessados = DecodificarDadosSocket(dadosBrutos);
                        // Aciona o processamento de dados
                        if (ckFormat.Checked == false)
                        {
                            // Aciona o processamento dos dados apenas UMA VEZ
                            ProcessarDadosRecebidos(dadosProcessados);
                        }
                        else { ProcessarDadosRecebidosF(dadosProcessados); }
                    }
                    else
                    {
                        // O servidor encerrou a conexão
                        _escutandoSocket = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Closing the stream on form close also ends up here, as an exception from the
                // pending read.
                _escutandoSocket = false;
                this.Invoke(new Action(() => {
                    txtTerminal2.AppendText("Conexão Socket encerrada ou perdida: " + ex.Message + "\r\n");
                }));
            }
        }
        #endregion

        #region Eventos da Interface
        private void btnConectar_Click(object sender, EventArgs e)
        {
            // pbx1 covers the same area as txtTerminal, so it is hidden to reveal the output.
            this.pbx1.Visible = false;
            if (cbPortas.SelectedItem == null || cbPortas.SelectedItem.ToString() == "")
            {
                MessageBox.Show("Selecione uma Porta Serial!!");
                return;
            }

            // After a close, a new SerialPort is built with its own subscription. A single
            // instance never has the handler attached twice.
            if (_portaSerial == null || !_portaSerial.IsOpen)
            {
                ConfigurarPortaSerial();
            }
            try
            {
                if (!_portaSerial.IsOpen)
                {
                    _portaSerial.Open();
                    this.Invoke(new Action(() => {
                        txtTerminal2.AppendText("Porta conectada com sucesso!\r\n");
                        this.btnConectar.Text = "&Fechar";
                    }));

                }
                else
                {
                    _portaSerial.Close();
                    this.btnConectar.Text = "&Conectar";
                    // Remove o manipulador de eventos para evitar múltiplas assinaturas acumuladas
                    _portaSerial.DataReceived -= PortaSerial_DataReceived;
                    txtTerminal2.AppendText("Porta fechada!\r\n");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao abrir a porta: " + ex.Message);
            }
        }

        private async void btnLerDados_Click(object sender, EventArgs e)
        {
            // Limpa o terminal em uma thread segura
            this.Invoke(new Action(() => {
                txtTerminal.Clear();
                txtTerminal2.Clear();
            }));

            // Se a porta serial estiver aberta, usa ela. Se não, tenta usar o Socket.
            if (_portaSerial != null && _portaSerial.IsOpen)
            {
                // The loopback test writes a fixed byte sequence instead of the commands. It comes
                // back through DataReceived only if TX is wired to RX.
                if (this.ckTeste.Checked)
                {
                    byte[] loopbackTestBytes = { 48, 49, 47, 48, 49, 32, 48, 48, 58, 48, 48, 58, 48, 56, 44, 48, 49, 47, 48, 49, 32, 48, 48, 58, 48, 48, 58, 48, 56, 44 };
                    _portaSerial.Write(loopbackTestBytes, 0, loopbackTestBytes.Length);
                }
                else
                {
                    // Serial commands end with CR LF; the socket path sends the same text without
                    // it. The 100 ms pause blocks the UI thread.
                    _portaSerial.Write(txtCmd.Text + "\r\n");
                    System.Threading.Thread.Sleep(100);
                    _portaSerial.Write(txtCmd2.Text + "\r\n");
                }
            }
            else if (_clienteSocket != null && _clienteSocket.Connected && _streamSocket != null)
            {
                try
                {
                    // Envia o comando de solicitação LDSIM pela rede Wi-Fi
                    byte[] bufferEnvio = Encoding.ASCII.GetBytes(txtCmd.Text);
                    await _streamSocket.WriteAsync(bufferEnvio, 0, bufferEnvio.Length);
                    await _streamSocket.FlushAsync();
                    System.Threading.Thread.Sleep(1000);
                    bufferEnvio = Encoding.ASCII.GetBytes(txtCmd2.Text);
                    await _streamSocket.WriteAsync(bufferEnvio, 0, bufferEnvio.Length);
                    await _streamSocket.FlushAsync();

                  
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erro ao enviar dados via Socket: " + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Nenhuma conexão ativa. Conecte-se à Porta Serial ou ao Socket primeiro.");
            }
        }

        /// <summary>
        /// Each comma ends a record. For example, "AB,CD" shows [AB] and keeps "CD"; a later "E,"
        /// then shows [CDE].
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ProcessarDadosRecebidos(string textoAscii)
        {
            // Acumula os dados no buffer global
            _bufferSerial += textoAscii;

            while (_bufferSerial.Contains(","))
            {
                int indiceVirgula = _bufferSerial.IndexOf(",");

                // Isola o texto ASCII puro até a vírgula (ex: "LpFB 3 49:01 ")
                string linhaCompleta = _bufferSerial.Substring(0, indiceVirgula);

                // Remove a linha e a vírgula do buffer global
                _bufferSerial = _bufferSerial.Substring(indiceVirgula + 1);

                // Empty segments, as in ",,", are dropped. Surrounding spaces are kept in this
                // mode.
                if (!string.IsNullOrWhiteSpace(linhaCompleta))
                {
                    // Exibe o dado puro ASCII isoladamente na txtTerminal
                    this.BeginInvoke(new Action(() => {
                        txtTerminal.AppendText("[" + linhaCompleta + "] " + "\r\n");
                    }));
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ProcessarDadosRecebidosF(string textoAscii)
        {
            // Acumula os dados no buffer global
            _bufferSerial += textoAscii;

            while (_bufferSerial.Contains(","))
            {
                int indiceVirgula = _bufferSerial.IndexOf(",");

                // Isola o texto ASCII da unidade (ex: "01/04 00:02:0 ")
                string linhaCompleta = _bufferSerial.Substring(0, indiceVirgula).Trim();

                // Remove a linha e a vírgula do buffer global
                _bufferSerial = _bufferSerial.Substring(indiceVirgula + 1);

                if (!string.IsNullOrWhiteSpace(linhaCompleta))
                {
                    string linhaFormatada = "";
                    try
                    {
                        // Dissecando a string: "MM/dd HH:mm:ss Valor"
                        string[] partes = linhaCompleta.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        // Only exactly three fields get formatted; anything else is shown as-is in
                        // brackets. For example, "01/04 00:02:05 42" shows the date followed by
                        // the current year.
                        if (partes.Length == 3)
                        {
                            string dataParte = partes[0];    // "MM/dd"
                            string horaParte = partes[1];    // "HH:mm:ss"
                            string medidoParte = partes[2];  // "Valor"

                            // Como o MKR não envia o ano, injetamos o ano atual
                            int anoAtual = DateTime.Now.Year;

                            // Monta a linha formatada
                            linhaFormatada = $"[Data: {dataParte}/{anoAtual} Hora: {horaParte}  Medido: {medidoParte} km/h]";
                        }
                        else
                        {
                            linhaFormatada = "[" + linhaCompleta + "]";
                        }
                    }
                    catch
                    {
                        linhaFormatada = "[" + linhaCompleta + "]";
                    }

                    // Exibe a linha formatada na txtTerminal
                    this.BeginInvoke(new Action(() => {
                        txtTerminal.AppendText(linhaFormatada + "\r\n");
                    }));
                }
            }
        }
        /// <summary>
        /// Converte os dados recebidos do Socket no formato ASCII decimal de volta para caracteres legíveis de texto,
        /// removendo o terminador de fim de bloco.
        /// </summary>
        private string DecodificarDadosSocket(string dadosBrutos)
        {
            // Line breaks can fall between the two digits of a code, so they are dropped, and the
            // digit that the previous read cut off goes in front.
            dadosBrutos = _restoSocket + dadosBrutos.Replace("\r", "").Replace("\n", "");
            // Remove o terminador de bloco final do MKR ('255') caso apareça no texto
            if (dadosBrutos.Length % 2 == 1 && dadosBrutos.EndsWith("255"))
            {
                // The terminator is stripped only at the very end of a chunk, after whole codes.
                // Elsewhere it is decoded like any other digits.
                dadosBrutos = dadosBrutos.Substring(0, dadosBrutos.Length - 3);
            }
            _restoSocket = dadosBrutos.Length % 2 == 1 ? dadosBrutos.Substring(dadosBrutos.Length - 1) : "";

            string resultadoFinal = "";
            // Converte a cadeia contínua de dígitos de 2 em 2 (ex: "55" vira 'U', "42" vira 'B')
            for (int i = 0; i < dadosBrutos.Length - 1; i += 2)
            {
                // Two decimal digits make one character, so only codes 0 to 99 fit and a trailing
                // odd digit waits in _restoSocket. For example, "6566" becomes "AB".
                string codigoStr = dadosBrutos.Substring(i, 2);
                // Pairs that are not digits are skipped.
                if (byte.TryParse(codigoStr, out byte valorByte))
                {
                    resultadoFinal += (char)valorByte;
                }
            }

            return resultadoFinal;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Fecha a porta serial se estiver aberta
                if (_portaSerial != null && _portaSerial.IsOpen)
                {
                    // Dispose runs only for an open port; a closed instance is left as is.
                    _portaSerial.Close();
                    _portaSerial.Dispose(); // Libera recursos nativos
                }

                // Fecha o socket com segurança
                _escutandoSocket = false;
                // The stream is closed before the client, which makes the pending ReadAsync fail
                // and ends the listen loop.
                if (_streamSocket != null) _streamSocket.Close();
                if (_clienteSocket != null) _clienteSocket.Close();
            }
            catch { /* Ignora exceções no fechamento do programa */ }
        }
        #endregion

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Cria a caixa de diálogo de salvamento
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Arquivo de Texto (*.txt)|*.txt|Todos os arquivos (*.*)|*.*";
                sfd.Title = "Salvar dados do Terminal";
                sfd.DefaultExt = "txt";
                sfd.FileName = "DadosRecebidos.txt";

                // Verifica se o usuário confirmou clicando em "Salvar"
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Extrai o texto inteiro do terminal
                        string conteudo = txtTerminal.Text;

                        // Grava o texto fisicamente no disco
                        System.IO.File.WriteAllText(sfd.FileName, conteudo);

                        MessageBox.Show("Arquivo salvo com sucesso!", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Ocorreu um erro ao salvar o arquivo: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            // Limpa o terminal em uma thread segura
            this.Invoke(new Action(() => {
                txtTerminal.Clear();
                txtTerminal2.Clear();
            }));
        }

        private void btnConectarIp_Click(object sender, EventArgs e)
        {
            // pbx1 covers the same area as txtTerminal, so it is hidden to reveal the output.
            this.pbx1.Visible = false;
            // The port text is parsed inside ConectarSocket, whose catch reports a port that is not
            // a number.
            this.ConectarSocket(txtIP.Text, txtPorta.Text);
        }
    }
}

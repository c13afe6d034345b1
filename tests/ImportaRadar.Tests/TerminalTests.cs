/*
 * Exercises saving, clearing and reading with no connection open, answering Mono's save dialog
 * through the watchdog that Ui sets up. Each test opens its own form; Ui.Dialogo is set before the
 * click that opens the dialog, and Ui.Mensagem returns the message box that the click shows.
 */
using WinFormsApp1;
using Xunit;

namespace ImportaRadar.Tests
{
    /// <summary>Salvar Dados, Limpar and Ler Dados with nothing connected.</summary>
    public class TerminalTests
    {
        /// <summary>Fills Mono's save dialog with a file name and clicks one of its buttons.</summary>
        private static Action<Form> Responder(string arquivo, string botao) => dialogo =>
        {
            Assert.Equal("Salvar dados do Terminal", dialogo.Text);
            // The file-name box starts out holding DadosRecebidos.txt; Single fails the test
            // unless exactly one box holds it.
            dialogo.Controls.OfType<ComboBox>().Single(c => c.Text == "DadosRecebidos.txt").Text = arquivo;
            dialogo.Controls.OfType<Button>().Single(b => b.Text == botao).PerformClick();
        };

        [Fact]
        public void Salvar_grava_o_terminal_no_arquivo_e_cancelar_nao_grava()
        {
            using Form1 form = Ui.Abrir();
            Button btnSalvar = form.Ctl<Button>("btnSalvar");
            form.Ctl<TextBox>("txtTerminal").Text = "[01/04 00:02:05 42] \r\n";
            // A new GUID gives a file name that does not exist yet, so File.Exists shows whether
            // the save wrote it.
            string arquivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

            Ui.Dialogo = Responder(arquivo, "Cancel");
            // No message box is awaited here, since cancelling writes nothing.
            btnSalvar.PerformClick();
            Assert.False(File.Exists(arquivo));

            Ui.Dialogo = Responder(arquivo, "Save");
            Assert.Equal("Arquivo salvo com sucesso!", Ui.Mensagem(btnSalvar.PerformClick));
            // The file holds the terminal's text exactly, line end included.
            Assert.Equal("[01/04 00:02:05 42] \r\n", File.ReadAllText(arquivo));
            File.Delete(arquivo);
        }

        [Fact]
        public void Salvar_onde_nao_se_pode_gravar_mostra_erro()
        {
            using Form1 form = Ui.Abrir();

            // The program cannot create a file under /proc, so the save fails and shows its error.
            Ui.Dialogo = Responder("/proc/" + Guid.NewGuid() + ".txt", "Save");
            Assert.StartsWith("Ocorreu um erro ao salvar o arquivo: ", Ui.Mensagem(form.Ctl<Button>("btnSalvar").PerformClick));
        }

        [Fact]
        public void Limpar_esvazia_os_dois_terminais()
        {
            using Form1 form = Ui.Abrir();
            form.Ctl<TextBox>("txtTerminal").Text = "[01/04 00:02:05 42] \r\n";
            form.Ctl<TextBox>("txtTerminal2").Text = "Porta fechada!\r\n";

            form.Ctl<Button>("btnLimpar").PerformClick();

            Assert.Equal("", form.Texto("txtTerminal"));
            Assert.Equal("", form.Texto("txtTerminal2"));
        }

        [Fact]
        public void LerDados_sem_conexao_pede_uma()
        {
            using Form1 form = Ui.Abrir();

            Assert.Equal("Nenhuma conexão ativa. Conecte-se à Porta Serial ou ao Socket primeiro.",
                Ui.Mensagem(form.Ctl<Button>("btnLerDados").PerformClick));
        }
    }
}

/*
 * Checks the title, icon, picture and port list that Form1 shows as soon as it opens.
 */
using WinFormsApp1;
using Xunit;

namespace ImportaRadar.Tests
{
    public class StartTests
    {
        [Fact]
        public void Form1_abre_com_titulo_imagem_e_icone()
        {
            using Form1 form = Ui.Abrir();

            Assert.Equal("Importador de Dados Radar V: 2.01", form.Text);
            Assert.NotNull(form.Icon);
            PictureBox pbx1 = form.Ctl<PictureBox>("pbx1");
            Assert.True(pbx1.Visible);
            Assert.Equal(new Size(540, 361), pbx1.Image.Size);
            // The list holds one item for each port the system reports.
            Assert.Equal(System.IO.Ports.SerialPort.GetPortNames().Length, form.Ctl<ComboBox>("cbPortas").Items.Count);
        }
    }
}

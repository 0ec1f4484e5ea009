/*
 * Tests the main window's manual romaneio printing by filling the contact and romaneio boxes,
 * selecting a printer row and firing the button's click handler through Ambiente. Each test builds
 * its own Ambiente and window in using blocks, so files written to the working directory and the
 * server data start fresh per test. The checks then read those files (COM1, the per-romaneio text
 * file, the spool file), the printer's last-access date, the history box and the messages Ambiente
 * collected.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ImprimeRomaneio.Tests
{
    /// <summary>"Imprimir romaneio manual" da janela principal, pelos dois caminhos de impressão.</summary>
    public class ImpressaoManualTests
    {
        /// <summary>
        /// Returns the output box text after the click, which the tests match by its ending or
        /// start because earlier lines may precede it.
        /// </summary>
        private static string Imprime(FormPrincipal janela, string contato, string romaneio, int? linhaImpressora)
        {
            var impressoras = Ambiente.Campo<DataGridView>(janela, "ImpressorasTable");
            // Clearing first means a null row leaves the grid with nothing selected, which the
            // no-printer warning case relies on.
            impressoras.ClearSelection();
            if (linhaImpressora.HasValue)
                impressoras.Rows[linhaImpressora.Value].Selected = true;
            Ambiente.Campo<TextBox>(janela, "textBoxContato").Text = contato;
            Ambiente.Campo<TextBox>(janela, "textBoxRomaneio").Text = romaneio;
            Ambiente.Clica(janela, "BtnGerarArquivosRomaneio_Click");
            return Ambiente.Campo<RichTextBox>(janela, "richTextBox1").Text;
        }

        [Fact]
        public void PeloDriver_PortaRecebeLinhasCodigoPorViaECortes()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                // Row 0 is the printer whose output lands in the COM1 file.
                string resultado = Imprime(janela, "501", "1001", 0);

                string[] via = { "ROMANEIO 1001 - VENDA", "REIMPRESSÃO", "Contato: 501 - Oficina Central", "  2 x Filtro de óleo", "  1 x Pastilha de freio" };
                // The same via is written twice: barcode 1001 plus via 01 with a partial cut, then
                // 1001 plus 02 with a full cut.
                Assert.Equal(new[] { via, new[] { "[CODE128] 100101", "[CORTE PARCIAL]" }, via, new[] { "[CODE128] 100102", "[CORTE TOTAL]" } }.SelectMany(l => l), File.ReadAllLines("COM1"));
                Assert.EndsWith("Texto impresso", resultado);
                // Printing stamps printer 0 with today's access date.
                Assert.Equal(DateTime.Today, ambiente.Servidor.Dados.Impressoras[0].UltimoAcesso?.Date);
                Assert.Contains("Impressão manual do romaneio 1001 do contato 501 solicitado por Expedição Peças", Ambiente.Campo<RichTextBox>(janela, "textHistory").Text);
            }
        }

        [Fact]
        public void PeloComando_GravaOArquivoERodaOComandoSobreEle()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                // Row 1 is the printer that writes a text file and runs a command on it.
                string resultado = Imprime(janela, "501", "1002", 1);

                string arquivo = File.ReadAllText("romaneio-1002-00.txt");
                Assert.StartsWith("ROMANEIO 1002 - VENDA\r\nREIMPRESSÃO\r\n", arquivo);
                // EsperaArquivo waits for the spool file, which must hold exactly the generated
                // file's text.
                Assert.Equal(arquivo, Ambiente.EsperaArquivo("spool-impressao.txt"));
                Assert.EndsWith("Arquivo impresso através do comando imprime-romaneio", resultado);
                Assert.Equal(DateTime.Today, ambiente.Servidor.Dados.Impressoras[1].UltimoAcesso?.Date);
            }
        }

        [Fact]
        public void RomaneioZero_ImprimeTodosOsRomaneiosDoContato()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                // Romaneio 0 sends 1001 to COM1 and 1002 to the spool even though only row 0 is
                // selected.
                string resultado = Imprime(janela, "501", "0", 0);

                Assert.Contains("ROMANEIO 1001", File.ReadAllText("COM1"));
                Assert.Contains("ROMANEIO 1002", Ambiente.EsperaArquivo("spool-impressao.txt"));
                Assert.Contains("Texto impresso", resultado);
                Assert.Contains("Impressão manual de todos os romaneios do contato 501", Ambiente.Campo<RichTextBox>(janela, "textHistory").Text);
            }
        }

        [Fact]
        public void Avisos_CamposNaoNumericosRomaneioDeOutroContatoESemImpressora()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                Imprime(janela, "quinhentos", "1001", 0);
                Imprime(janela, "501", "1001a", 0);
                // A romaneio of another contact is reported only in the output box, not as a
                // message.
                Assert.Equal("Romaneio 1003 não pertence ao contato 501/1.1" + Environment.NewLine, Imprime(janela, "501", "1003", 0));
                Imprime(janela, "501", "1001", null);

                // Exactly three messages in this order; the 1003 case adds none.
                Assert.Equal(new[] { "O código do contato deve possuir um valor numérico inteiro", "O código do romaneio deve possuir um valor numérico inteiro", "Selecione uma impressora na lista" }, ambiente.Mensagens);
                // No COM1 file means none of the four attempts printed.
                Assert.False(File.Exists("COM1"));
            }
        }

        [Fact]
        public void Falhas_PortaQueNaoAbreEComandoQueNaoInicia()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                // A directory named COM1 stops the port from opening, giving error 2499.
                Directory.CreateDirectory("COM1");
                Assert.EndsWith("[Erro 2499] Problemas ao abrir a Porta de Comunicação [COM1].", Imprime(janela, "501", "1001", 0));

                ambiente.Servidor.Dados.Impressoras[1].Comando = "comando-inexistente";
                Assert.StartsWith("Falha ao imprimir arquivo: ", Imprime(janela, "501", "1002", 1));
                // The failed command leaves the access date unset, so it is recorded only on
                // success.
                Assert.Null(ambiente.Servidor.Dados.Impressoras[1].UltimoAcesso);
            }
        }
    }
}

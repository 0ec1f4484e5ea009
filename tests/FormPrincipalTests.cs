/*
 * Tests the main window the way its timer and buttons would use it, by invoking its private
 * handlers through reflection against the in-memory API server. After each step it checks both the
 * window's state and the server's Dados. Most tests open the window with Ambiente.AbrePrincipal,
 * which writes config.cfg first. Some tests change Dados between steps (a password, DuracaoToken,
 * a TimerRomaneio) to act as changes made on the server; the server reads Dados on every request.
 * Printing is seen through files that appear in the test's working folder (spool-impressao.txt and
 * COM1), and Ambiente's timer answers and records the message boxes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ImprimeRomaneio.Tests
{
    public class FormPrincipalTests
    {
        private static int[] ImpressorasNaGrade(FormPrincipal janela)
        {
            // Column 2 holds the printer code; the cast to int throws if it holds anything else.
            return Ambiente.Campo<DataGridView>(janela, "ImpressorasTable").Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[2].Value).ToArray();
        }

        [Fact]
        public void PrimeiraExecucaoFechadaSemGravar_MostraMensagemEFecha()
        {
            using (var ambiente = new Ambiente(comServidor: false))
            {
                // No config.cfg and no server: the default NoDialogoDeAcesso closes the access
                // dialog without saving. Application.Run returns only when the main window closes,
                // and IsDisposed confirms it did. Ambiente closes every window after two minutes,
                // so the run cannot hang.
                var janela = new FormPrincipal();
                Application.Run(janela);

                Assert.Equal("Falha ao obter configuração de acesso!\r\nEste aplicativo não funciona se a configuração de acesso não for gravada", Assert.Single(ambiente.Mensagens));
                Assert.True(janela.IsDisposed);
            }
        }

        [Fact]
        public void Inicio_ListaAsImpressorasDaMaquinaEUsaOTimerDaPrimeira()
        {
            using (var ambiente = new Ambiente())
            {
                using (var janela = ambiente.AbrePrincipal())
                {
                    Assert.Equal(new[] { 1, 2 }, ImpressorasNaGrade(janela));
                    // The first printer's TimerRomaneio in seconds, times 1000; SalvarTempo shows
                    // the same factor with 20 giving 20000.
                    Assert.Equal(45000, Ambiente.Campo<Timer>(janela, "TimerRows").Interval);
                }

                // A second window, opened after the first printer loses its value, falls back to
                // 60000 ms.
                ambiente.Servidor.Dados.Impressoras[0].TimerRomaneio = null;
                using (var janela = ambiente.AbrePrincipal())
                    Assert.Equal(60000, Ambiente.Campo<Timer>(janela, "TimerRows").Interval);
                Assert.Empty(ambiente.Mensagens);
            }
        }

        [Fact]
        public void Consulta_ImprimeAsPendentesUmaVezEMarcaNoServidor()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                var solicitacoes = ambiente.Servidor.Dados.Solicitacoes;
                // Calls the poll handler directly instead of waiting for the timer's interval.
                Ambiente.Clica(janela, "TimerRows_Tick");

                Assert.Empty(ambiente.Mensagens);
                Assert.True(Ambiente.Campo<Timer>(janela, "TimerRows").Enabled);
                // Solicitations 3 and 5 must be stamped with today's date on the server, and 4
                // must stay pending.
                Assert.All(solicitacoes.Where(s => s.Id == 3 || s.Id == 5), s => Assert.Equal(DateTime.Today, s.DataImpressao?.Date));
                Assert.Null(solicitacoes.Single(s => s.Id == 4).DataImpressao);
                // Both printers on this machine also get today's UltimoAcesso from the keep-alive
                // route.
                Assert.All(ambiente.Servidor.Dados.Impressoras.Take(2), i => Assert.Equal(DateTime.Today, i.UltimoAcesso?.Date));
                Assert.All(Ambiente.Campo<DataGridView>(janela, "ImpressorasTable").Rows.Cast<DataGridViewRow>(), r => Assert.NotEqual("", r.Cells[6].Value));
                string log = Ambiente.Campo<RichTextBox>(janela, "textHistory").Text;
                Assert.Contains("Preparando para imprimir romaneio 1002 - solicitado por Expedição Peças", log);
                Assert.Contains("Preparando para imprimir romaneio 1001 - solicitado por Expedição Peças", log);
                // The print command runs in another process; EsperaArquivo polls up to 50 times
                // 100 ms, about 5 s, and then ReadAllText throws if the file is still absent.
                Assert.Contains("1002", Ambiente.EsperaArquivo("spool-impressao.txt"));
                // Kept to prove that the second pass below writes nothing new to COM1.
                string etiqueta = File.ReadAllText("COM1");

                Ambiente.Clica(janela, "BuscarRomaneiosParaImprimir_Click");
                // A second pass finds nothing pending, because the first pass marked what it
                // printed on the server.
                Assert.StartsWith("Não possui romaneios pendentes: ", Ambiente.Campo<RichTextBox>(janela, "textHistory").Text);
                Assert.Equal(etiqueta, File.ReadAllText("COM1"));
                // Each copy GeraArquivoEtiqueta builds starts with a "ROMANEIO <number>" line, so
                // a single such line means romaneio 1002 was sent to the spool once.
                Assert.Equal(1, File.ReadAllLines("spool-impressao.txt").Count(l => l.StartsWith("ROMANEIO 1002")));
            }
        }

        [Fact]
        public void Procurar_MostraAsImpressasNoPeriodoEAsPendentesSemImprimirESelecaoCopiaParaImpressaoManual()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                // Under the server's ListaPorImpressoras filter, a solicitation dated 2026-08-04
                // passes (on or after 08-03 and no later than 08-05 23:59), and one with no
                // DataImpressao passes whatever the period.
                Ambiente.Campo<DateTimePicker>(janela, "dataInicial").Value = new DateTime(2026, 8, 3);
                Ambiente.Campo<DateTimePicker>(janela, "dataFinal").Value = new DateTime(2026, 8, 5, 23, 59, 0);
                Ambiente.Clica(janela, "ProcurarRomaneiosImpressos_Click");

                var historico = Ambiente.Campo<DataGridView>(janela, "RomaneiosImpressos");
                Assert.Equal(new[] { 1, 2, 3, 5 }, historico.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));
                // Searching only lists: nothing is marked as printed and no label is written.
                Assert.All(ambiente.Servidor.Dados.Solicitacoes.Where(s => s.Id >= 3), s => Assert.Null(s.DataImpressao));
                Assert.False(File.Exists("COM1"));

                // Selecting the second row copies its contact and romaneio number into the boxes
                // used for manual printing.
                historico.CurrentCell = historico.Rows[1].Cells[0];
                Assert.Equal("502", Ambiente.Campo<TextBox>(janela, "textBoxContato").Text);
                Assert.Equal("1003", Ambiente.Campo<TextBox>(janela, "textBoxRomaneio").Text);

                // Servidor fora do ar: a busca avisa e limpa a grade.
                ambiente.Servidor.Dispose();
                // After Dispose the server's HttpListener is closed, so the request fails; one
                // message box is expected and the grid is cleared.
                Ambiente.Clica(janela, "ProcurarRomaneiosImpressos_Click");
                Assert.Equal(0, historico.Rows.Count);
                Assert.StartsWith("Falha ao consultar serviço: ", Assert.Single(ambiente.Mensagens));
            }
        }

        [Fact]
        public void SenhaTrocadaNoServidor_ConsultaDeixaPendenteERecargaEsvaziaAGrade()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                // ObtemUsuario reads Dados on every token request, so the change takes effect on
                // the next login.
                ambiente.Servidor.Dados.Usuarios[0].Senha = "outra-senha";
                Ambiente.Clica(janela, "TimerRows_Tick");
                Assert.All(ambiente.Servidor.Dados.Solicitacoes.Where(s => s.Id >= 3), s => Assert.Null(s.DataImpressao));
                Assert.False(File.Exists("COM1"));
                // Contains rather than Single: other message boxes may appear along with this one.
                Assert.Contains("Falha ao buscar token de autenticação: verifique suas configurações de acesso", ambiente.Mensagens);

                // The default NoDialogoDeAcesso closes the access dialog without saving, and the
                // reload that follows leaves the grid and the Impressoras list empty.
                Ambiente.Clica(janela, "btnReconfigura_Click");
                Assert.Empty(ImpressorasNaGrade(janela));
                Assert.Equal("", Ambiente.Campo<string>(janela, "Impressoras"));
            }
        }

        [Fact]
        public void TokenVencido_RenovaAntesDeGravarEFalhaSemExcecaoQuandoARenovacaoFalha()
        {
            using (var ambiente = new Ambiente())
            {
                // Set before the window opens, so even the startup token lasts 1 s; the server
                // answers 401 to any token whose expiry is not later than now.
                ambiente.Servidor.DuracaoToken = 1;
                using (var janela = ambiente.AbrePrincipal())
                {
                    var impressora = ambiente.Servidor.Dados.Impressoras[0];
                    // 1200 ms is past the 1 s life, so the stored token is already refused and the
                    // save can succeed only by fetching a new one.
                    System.Threading.Thread.Sleep(1200);
                    Ambiente.Campo<TextBox>(janela, "intervaloImpressao").Text = "20";
                    Ambiente.Clica(janela, "ButtonGravarTempoRequisicao_Click");
                    Assert.Equal("Tempo de atualização gravado em 2 impressora(s)", Assert.Single(ambiente.Mensagens));
                    Assert.Equal(20, impressora.TimerRomaneio);

                    ambiente.Servidor.Dados.Usuarios[0].Senha = "outra-senha";
                    // Renewal now fails as well. Clica invokes through reflection, so an escaping
                    // exception would fail the test as a TargetInvocationException; getting to the
                    // asserts shows the failure was handled.
                    System.Threading.Thread.Sleep(1200);
                    Ambiente.Campo<TextBox>(janela, "intervaloImpressao").Text = "30";
                    Ambiente.Clica(janela, "ButtonGravarTempoRequisicao_Click");
                    Assert.Contains("Falha ao obter a autenticação solicitada", ambiente.Mensagens);
                    // The failed save leaves the server value from the first save.
                    Assert.Equal(20, impressora.TimerRomaneio);
                }
            }
        }

        [Fact]
        public void SalvarTempo_MudaOTimerEGravaNoServidorSoComDezSegundosOuMais()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                var timer = Ambiente.Campo<Timer>(janela, "TimerRows");
                var impressoras = ambiente.Servidor.Dados.Impressoras;
                // "9" is below the minimum and "dez" is not a number; both must give the same
                // message and change nothing.
                foreach (string invalido in new[] { "9", "dez" })
                {
                    Ambiente.Campo<TextBox>(janela, "intervaloImpressao").Text = invalido;
                    Ambiente.Clica(janela, "ButtonGravarTempoRequisicao_Click");
                }
                Assert.Equal(new[] { "Tempo mínimo de atualização dos romaneios é de 10 segundos!", "Tempo mínimo de atualização dos romaneios é de 10 segundos!" }, ambiente.Mensagens);
                Assert.Equal(45000, timer.Interval);

                ambiente.Mensagens.Clear();
                Ambiente.Campo<TextBox>(janela, "intervaloImpressao").Text = "20";
                Ambiente.Clica(janela, "ButtonGravarTempoRequisicao_Click");
                // 20 s becomes 20000 ms.
                Assert.Equal(20000, timer.Interval);
                Assert.Equal("Tempo de atualização gravado em 2 impressora(s)", Assert.Single(ambiente.Mensagens));
                // The server updates every printer whose IpAplicativo equals the IP sent: printers
                // 1 and 2 become 20, 3 (no IP) stays null, and 4 (another IP) keeps 30.
                Assert.Equal(new int?[] { 20, 20, null, 30 }, impressoras.Select(i => i.TimerRomaneio));
            }
        }

        [Fact]
        public void LimparLogs_EsvaziaOLog()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                // Produces some log text first, so that the clear has something to remove.
                Ambiente.Clica(janela, "BuscarRomaneiosParaImprimir_Click");
                Assert.NotEqual("", Ambiente.Campo<RichTextBox>(janela, "textHistory").Text);

                Ambiente.Clica(janela, "BtnLimparLogs");
                Assert.Equal("", Ambiente.Campo<RichTextBox>(janela, "textHistory").Text);
            }
        }

        [Fact]
        public void RedefinirConfiguracao_RecarregaGradeEListaDaConsulta()
        {
            using (var ambiente = new Ambiente())
            using (var janela = ambiente.AbrePrincipal())
            {
                // The handler captures marcadas and reads it when the dialog opens, so each
                // assignment below sets the ticks for the next reconfiguration. Rows are addressed
                // by index 0 to 3, which relies on the 1-to-4 order the listing test checks.
                bool[] marcadas = null;
                ambiente.NoDialogoDeAcesso = dialogo =>
                {
                    Ambiente.Clica(dialogo, "buttonVerifyPrinter_Click");
                    for (int linha = 0; linha < marcadas.Length; linha++)
                        dialogo.ImpressorasTable.Rows[linha].Cells["Cadastrada"].Value = marcadas[linha];
                    Ambiente.Campo<Button>(dialogo, "btnGravar").PerformClick();
                };

                marcadas = new[] { false, true, true, false };
                Ambiente.Clica(janela, "btnReconfigura_Click");
                Assert.Equal(new[] { 2, 3 }, ImpressorasNaGrade(janela));
                // Each bound code is followed by a comma, so printers 2 and 3 give "2,3,".
                Assert.Equal("2,3,", Ambiente.Campo<string>(janela, "Impressoras"));

                marcadas = new[] { false, false, false, false };
                Ambiente.Clica(janela, "btnReconfigura_Click");
                Assert.Empty(ImpressorasNaGrade(janela));
                Assert.Equal("", Ambiente.Campo<string>(janela, "Impressoras"));
                // No replacement question comes up: printer 4, bound elsewhere, is never ticked.
                Assert.Empty(ambiente.Mensagens);
            }
        }
    }
}

/*
 * Tests the access-configuration window through its private controls and handlers, which
 * Ambiente.Campo and Ambiente.Clica reach by reflection, against the in-memory API server that
 * Ambiente starts on a free loopback port. Each test builds its own Ambiente. That gives it a
 * fresh working folder for config.cfg and a timer that answers message boxes and modal copies of
 * this window. Tests steer those answers through Resposta and NoDialogoDeAcesso and read the texts
 * shown from Mensagens. What the window sent is checked by reading the server's Dados directly.
 */
using ImprimeRomaneio.Modulo;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ImprimeRomaneio.Tests
{
    public class ConfiguraAcessoViewTests
    {
        /// <summary>
        /// Writes the three text boxes straight through their private fields; senha defaults to
        /// Ambiente.Senha, the same password GravaConfiguracao writes.
        /// </summary>
        private static void Preenche(ConfiguraAcessoView dialogo, string url, string senha = Ambiente.Senha)
        {
            Ambiente.Campo<TextBox>(dialogo, "edtUrl").Text = url;
            Ambiente.Campo<TextBox>(dialogo, "edtLogin").Text = Ambiente.Usuario;
            Ambiente.Campo<TextBox>(dialogo, "edtSenha").Text = senha;
        }

        [Fact]
        public void PrimeiraExecucao_GravaConfigCfgQueOProximoInicioLe()
        {
            using (var ambiente = new Ambiente(comServidor: false))
            {
                // With no server, Ambiente.Url picks a new free port on every read, so it is read
                // once here and the same string is used both for filling the box and for the later
                // assertion.
                string url = ambiente.Url;
                // Ambiente's timer runs this on any modal ConfiguraAcessoView. The test expects
                // VerificaDadosDeAcesso, with no config.cfg yet in the fresh folder, to open one
                // and return non-null once Gravar has been pressed in it.
                ambiente.NoDialogoDeAcesso = dialogo =>
                {
                    Preenche(dialogo, url);
                    Ambiente.Campo<Button>(dialogo, "btnGravar").PerformClick();
                };
                Assert.NotNull(new ConfiguraAcessoView().VerificaDadosDeAcesso());
                Assert.True(File.Exists("config.cfg"));

                // A separate instance stands for the next start: it must fill its boxes from
                // config.cfg and show the password in plain text, while the returned data keeps it
                // encoded (the NotEqual check).
                var proximoInicio = new ConfiguraAcessoView();
                var dados = proximoInicio.VerificaDadosDeAcesso();
                Assert.Equal(url, Ambiente.Campo<TextBox>(proximoInicio, "edtUrl").Text);
                Assert.Equal(Ambiente.Usuario, Ambiente.Campo<TextBox>(proximoInicio, "edtLogin").Text);
                Assert.Equal(Ambiente.Senha, Ambiente.Campo<TextBox>(proximoInicio, "edtSenha").Text);
                Assert.NotEqual(Ambiente.Senha, dados.Senha);
            }
        }

        [Fact]
        public void PastaComEspaco_RecusadaComMensagem()
        {
            using (var ambiente = new Ambiente(comServidor: false))
            {
                // A subfolder with a space, under a Pasta that has none; it becomes the current
                // directory, and Ambiente.Dispose later moves the current directory back to the
                // temp folder.
                string pasta = Path.Combine(ambiente.Pasta, "com espaco");
                Directory.CreateDirectory(pasta);
                Environment.CurrentDirectory = pasta;

                Assert.Null(new ConfiguraAcessoView().VerificaDadosDeAcesso());
                // Assert.Single also requires that this was the only message box shown before the
                // null return.
                Assert.StartsWith("Esse aplicativo não executará corretamente se instalado em " + pasta, Assert.Single(ambiente.Mensagens));
            }
        }

        /// <summary>A janela como "Redefinir configuração" a mostra: carregada do config.cfg gravado.</summary>
        private static ConfiguraAcessoView Abre(Ambiente ambiente)
        {
            ambiente.GravaConfiguracao();
            var janela = new ConfiguraAcessoView();
            janela.VerificaDadosDeAcesso();
            // Show, not ShowDialog: the window is not modal, so Ambiente's timer leaves it open
            // instead of running NoDialogoDeAcesso on it, which by default closes it.
            janela.Show();
            return janela;
        }

        private static DataGridViewRow Linha(ConfiguraAcessoView janela, int impressora)
        {
            // Single throws when no row, or more than one row, carries that printer code.
            return janela.ImpressorasTable.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["Impressora"].Value == impressora);
        }

        [Fact]
        public void TestarServidor_MostraOStandInOuAFalhaDeAutenticacao()
        {
            using (var ambiente = new Ambiente())
            using (var janela = Abre(ambiente))
            {
                Ambiente.Clica(janela, "btnTestar_Click");
                string pasta = Path.GetDirectoryName(typeof(ApiServidor.ServidorApi).Assembly.Location);
                Assert.Equal($"Aplicação acessada: {pasta} - 1.0.0.0 @ {Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "semente.json")}", Assert.Single(ambiente.Mensagens));

                ambiente.Mensagens.Clear();
                // Only the password box changes, so the server's Token route answers 400
                // invalid_grant; the test pins all four messages in order, including the repeated
                // one.
                Ambiente.Campo<TextBox>(janela, "edtSenha").Text = "errada";
                Ambiente.Clica(janela, "btnTestar_Click");
                Assert.Equal(new[] { "Falha ao obter a autenticação solicitada", "Falha ao obter a autenticação solicitada", "Falha ao validar os dados de configuração da conexão", "Impossível obter dados de conexão do servidor" }, ambiente.Mensagens);
            }
        }

        [Fact]
        public void AtualizarLista_MarcaCadastradaSoNasVinculadasAEstaMaquina()
        {
            using (var ambiente = new Ambiente())
            using (var janela = Abre(ambiente))
            {
                Ambiente.Clica(janela, "buttonVerifyPrinter_Click");

                // Keys and values are compared as sequences, so the grid must list printers 1 to 4
                // in that order.
                var marcadas = janela.ImpressorasTable.Rows.Cast<DataGridViewRow>().ToDictionary(r => (int)r.Cells["Impressora"].Value, r => (bool)r.Cells["Cadastrada"].Value);
                Assert.Equal(new[] { 1, 2, 3, 4 }, marcadas.Keys);
                Assert.Equal(new[] { true, true, false, false }, marcadas.Values);
            }
        }

        [Fact]
        public void Gravar_VinculaLivreConfirmaTrocaDeIpEDesvincula()
        {
            using (var ambiente = new Ambiente())
            using (var janela = Abre(ambiente))
            {
                var impressoras = ambiente.Servidor.Dados.Impressoras;
                var resposta = DialogResult.No;
                // The lambda captures resposta, so changing it later changes the answer to the
                // replacement question for printer 4; every other box gets OK.
                ambiente.Resposta = texto => texto == "A impressora 4 está cadastrada em outro IP. Confirma substituição?" ? resposta : DialogResult.OK;
                Ambiente.Clica(janela, "buttonVerifyPrinter_Click");
                Linha(janela, 2).Cells["Cadastrada"].Value = false;
                Linha(janela, 3).Cells["Cadastrada"].Value = true;
                Linha(janela, 4).Cells["Cadastrada"].Value = true;

                Ambiente.Clica(janela, "btnGravarClick");
                // After answering No, printer 1 keeps this machine and 2 is unbound (the server
                // stores the null IP it receives). Printer 3 is bound, while 4 keeps its other
                // address and has its box unticked again.
                Assert.Equal(new[] { "127.0.0.1", null, "127.0.0.1", "192.0.2.15" }, impressoras.Select(i => i.IpAplicativo));
                Assert.False((bool)Linha(janela, 4).Cells["Cadastrada"].Value);

                resposta = DialogResult.Yes;
                Linha(janela, 4).Cells["Cadastrada"].Value = true;
                Ambiente.Clica(janela, "btnGravarClick");
                Assert.Equal("127.0.0.1", impressoras[3].IpAplicativo);
                // Every message box over both saves is counted, so any box beyond two fails the
                // test.
                Assert.Equal(2, ambiente.Mensagens.Count);
            }
        }

        [Fact]
        public void CelulaTestar_MostraConfiguracaoDoDriverDaImpressora()
        {
            using (var ambiente = new Ambiente())
            using (var janela = Abre(ambiente))
            {
                Ambiente.Clica(janela, "buttonVerifyPrinter_Click");
                // CurrentCell is set as well as being passed in the event args, so the handler
                // finds printer 1's row through either one.
                janela.ImpressorasTable.CurrentCell = Linha(janela, 1).Cells[1];
                Ambiente.Clica(janela, "ImpressorasTable_CellClick", new DataGridViewCellEventArgs(1, janela.ImpressorasTable.CurrentRow.Index));

                string mensagem = Assert.Single(ambiente.Mensagens);
                Assert.StartsWith("Parâmetros de configuração da impressora: {", mensagem);
                // The text comes from the server's ConfiguracaoDriverImpressora route, which
                // returns the whole printer record; the fragments expect JSON with a space after
                // each colon.
                Assert.Contains("\"DesImpressora\": \"Etiquetas Balcão\"", mensagem);
                Assert.Contains("\"PortaComunicacao\": \"COM1\"", mensagem);
            }
        }
    }
}

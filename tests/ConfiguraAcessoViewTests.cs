using ImprimeRomaneio.Modulo;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ImprimeRomaneio.Tests
{
    public class ConfiguraAcessoViewTests
    {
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
                string url = ambiente.Url;
                ambiente.NoDialogoDeAcesso = dialogo =>
                {
                    Preenche(dialogo, url);
                    Ambiente.Campo<Button>(dialogo, "btnGravar").PerformClick();
                };
                Assert.NotNull(new ConfiguraAcessoView().VerificaDadosDeAcesso());
                Assert.True(File.Exists("config.cfg"));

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
                string pasta = Path.Combine(ambiente.Pasta, "com espaco");
                Directory.CreateDirectory(pasta);
                Environment.CurrentDirectory = pasta;

                Assert.Null(new ConfiguraAcessoView().VerificaDadosDeAcesso());
                Assert.StartsWith("Esse aplicativo não executará corretamente se instalado em " + pasta, Assert.Single(ambiente.Mensagens));
            }
        }
    }
}

using System.Windows.Forms;
using Xunit;

namespace ImprimeRomaneio.Tests
{
    public class FormPrincipalTests
    {
        [Fact]
        public void PrimeiraExecucaoFechadaSemGravar_MostraMensagemEFecha()
        {
            using (var ambiente = new Ambiente(comServidor: false))
            {
                var janela = new FormPrincipal();
                Application.Run(janela);

                Assert.Equal("Falha ao obter configuração de acesso!\r\nEste aplicativo não funciona se a configuração de acesso não for gravada", Assert.Single(ambiente.Mensagens));
                Assert.True(janela.IsDisposed);
            }
        }
    }
}

using ApiServidor;
using ImprimeRomaneio.Model;
using ImprimeRomaneio.Modulo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImprimeRomaneio.Tests
{
    /// <summary>
    /// Uma pasta de trabalho nova (sem espaços) como pasta atual, o stand-in da API numa porta livre
    /// de 127.0.0.1 e um timer que responde às caixas de mensagem e aos diálogos que aparecem (o
    /// diálogo é tratado fora do Tick: sob Mono o timer não dispara de novo enquanto seu Tick roda).
    /// </summary>
    public sealed class Ambiente : IDisposable
    {
        public const string Usuario = "expedicao";
        public const string Senha = "romaneio123";

        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "romaneio-" + Guid.NewGuid().ToString("N"));
        public readonly ServidorApi Servidor;
        public readonly List<string> Mensagens = new List<string>();
        public Func<string, DialogResult> Resposta = texto => DialogResult.OK;
        public Action<ConfiguraAcessoView> NoDialogoDeAcesso = dialogo => dialogo.Close();

        private readonly Timer Relogio = new Timer { Interval = 50 };
        private readonly HashSet<Form> Tratados = new HashSet<Form>();
        private readonly DateTime Limite = DateTime.Now.AddMinutes(2);

        static Ambiente()
        {
            // O stand-in do comando de impressão (stubs/imprime-romaneio), como o README o põe no PATH.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public Ambiente(bool comServidor = true)
        {
            Properties.Settings.Default["EnderecoReferenciaIP"] = "127.0.0.1";
            Directory.CreateDirectory(Pasta);
            Environment.CurrentDirectory = Pasta;
            if (comServidor)
            {
                Servidor = new ServidorApi(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "semente.json"), PortaLivre());
                Servidor.Inicia();
            }
            Relogio.Tick += Responde;
            Relogio.Start();
        }

        public string Url => Servidor?.Url ?? $"http://127.0.0.1:{PortaLivre()}/";

        /// <summary>Grava config.cfg como o programa grava: Base64 do JSON, senha codificada.</summary>
        public void GravaConfiguracao()
        {
            var dados = new ConfiguraAcessoModel { ApiUrl = Url, Login = Usuario, Senha = CriptografaModulo.Criptografa(Senha) };
            File.WriteAllText("config.cfg", Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dados))));
        }

        /// <summary>FormPrincipal como Program o cria, com a configuração gravada.</summary>
        public FormPrincipal AbrePrincipal()
        {
            GravaConfiguracao();
            var janela = new FormPrincipal();
            janela.Show();
            return janela;
        }

        /// <summary>O comando de impressão roda em outro processo: espera o arquivo que ele escreve.</summary>
        public static string EsperaArquivo(string arquivo)
        {
            for (int tentativa = 0; tentativa < 50 && !File.Exists(arquivo); tentativa++)
                System.Threading.Thread.Sleep(100);
            return File.ReadAllText(arquivo);
        }

        private static int PortaLivre()
        {
            var ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            int porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            return porta;
        }

        private void Responde(object sender, EventArgs e)
        {
            Tratados.RemoveWhere(f => !f.Visible);
            foreach (Form janela in Application.OpenForms.Cast<Form>().ToList())
            {
                if (DateTime.Now > Limite)
                    janela.Close();
                if (!janela.Visible || !Tratados.Add(janela))
                    continue;
                if (janela is ConfiguraAcessoView dialogo && dialogo.Modal)
                    dialogo.BeginInvoke(new Action(() => { NoDialogoDeAcesso(dialogo); Tratados.Remove(dialogo); }));
                else if (janela.GetType().Name == "MessageBoxForm")
                {
                    string texto = Campo<string>(janela, "msgbox_text");
                    Mensagens.Add(texto);
                    janela.DialogResult = Resposta(texto);
                }
            }
        }

        public void Dispose()
        {
            Relogio.Dispose();
            Servidor?.Dispose();
            Environment.CurrentDirectory = Path.GetTempPath();
        }

        public static T Campo<T>(object objeto, string nome)
        {
            for (Type tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                var campo = tipo.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (campo != null)
                    return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nome);
        }

        /// <summary>Chama um handler do formulário como o evento o chamaria.</summary>
        public static void Clica(object formulario, string handler, EventArgs argumentos = null)
        {
            formulario.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(formulario, new object[] { null, argumentos ?? EventArgs.Empty });
        }
    }
}

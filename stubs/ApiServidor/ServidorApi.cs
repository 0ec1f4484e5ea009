// Stand-in do servidor da API do ERP (ver README): um servidor HTTP pequeno, só em 127.0.0.1, com as
// rotas que AcessaApiModulo chama e nenhuma outra. Os dados ficam em memória, carregados de
// semente.json ao iniciar; cada requisição é registrada em stdout.
using ImprimeRomaneio.Model;
using ImprimeRomaneio.Request;
using MelveLin.DTO.Models.Geral;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ApiServidor
{
    public class UsuarioSemente : UserInfoModel
    {
        public string Login { get; set; }
        public string Senha { get; set; }
    }

    public class ImpressoraSemente : GerImpressoraModel
    {
        public string IpAplicativo { get; set; }
        public DateTime? UltimoAcesso { get; set; }
        public int? TimerRomaneio { get; set; }
    }

    public class ItemSemente
    {
        public string Descricao { get; set; }
        public int Quantidade { get; set; }
    }

    public class RomaneioSemente
    {
        public int Empresa { get; set; }
        public int Revenda { get; set; }
        public long Romaneio { get; set; }
        public long Contato { get; set; }
        public string NomeContato { get; set; }
        public int Impressora { get; set; }
        public string TipoRomaneio { get; set; }
        public List<ItemSemente> Itens { get; set; }
    }

    public class Semente
    {
        public int IntervaloImpressao { get; set; }
        public List<UsuarioSemente> Usuarios { get; set; }
        public List<ImpressoraSemente> Impressoras { get; set; }
        public List<RomaneioSemente> Romaneios { get; set; }
        public List<GerImpressaoRomaneioModel> Solicitacoes { get; set; }
    }

    public class ServidorApi : IDisposable
    {
        private static readonly JsonSerializerSettings Configuracao = new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local };

        private readonly HttpListener Ouvinte = new HttpListener();
        // Token emitido -> instante em que vence (DuracaoToken segundos depois, o expires_in anunciado).
        private readonly Dictionary<string, DateTime> Tokens = new Dictionary<string, DateTime>();
        public int DuracaoToken = 86399;
        private readonly string ArquivoSemente;
        public readonly Semente Dados;
        public readonly string Url;

        public ServidorApi(string arquivoSemente, int porta)
        {
            ArquivoSemente = Path.GetFullPath(arquivoSemente);
            Dados = JsonConvert.DeserializeObject<Semente>(File.ReadAllText(ArquivoSemente), Configuracao);
            Url = $"http://127.0.0.1:{porta}/";
            Ouvinte.Prefixes.Add(Url);
        }

        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? Convert.ToInt32(args[0]) : 5000;
            string semente = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "semente.json");
            using (var servidor = new ServidorApi(semente, porta))
            {
                servidor.Inicia();
                Console.WriteLine($"Stand-in da API ouvindo em {servidor.Url} (dados de {semente})");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Inicia()
        {
            Ouvinte.Start();
            new Thread(Atende) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            Ouvinte.Close();
        }

        private void Atende()
        {
            while (Ouvinte.IsListening)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = Ouvinte.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                string corpo = new StreamReader(contexto.Request.InputStream, Encoding.UTF8).ReadToEnd();
                int status = Responde(contexto.Request, corpo, out object resposta);
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {contexto.Request.HttpMethod} {contexto.Request.Url.PathAndQuery} -> {status}");

                byte[] saida = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resposta));
                contexto.Response.StatusCode = status;
                contexto.Response.ContentType = "application/json; charset=utf-8";
                contexto.Response.OutputStream.Write(saida, 0, saida.Length);
                contexto.Response.Close();
            }
        }

        private static T Le<T>(string corpo)
        {
            return JsonConvert.DeserializeObject<T>(corpo, Configuracao);
        }

        private int Responde(HttpListenerRequest requisicao, string corpo, out object resposta)
        {
            string rota = requisicao.HttpMethod + " " + requisicao.Url.AbsolutePath.Trim('/');
            resposta = null;

            if (rota == "POST Token")
            {
                var campos = corpo.Split('&').Select(c => c.Split('=')).ToDictionary(c => c[0], c => Uri.UnescapeDataString(c.Length > 1 ? c[1].Replace('+', ' ') : ""));
                campos.TryGetValue("username", out string login);
                campos.TryGetValue("password", out string senha);
                if (ObtemUsuario(login, senha) == null)
                {
                    resposta = new { error = "invalid_grant" };
                    return 400;
                }
                string token = Guid.NewGuid().ToString("N");
                Tokens[token] = DateTime.Now.AddSeconds(DuracaoToken);
                resposta = new TTokenModel { TokenAcesso = token, TipoDeToken = "bearer", ExpiraEm = DuracaoToken };
                return 200;
            }

            string[] autorizacao = (requisicao.Headers["Authorization"] ?? "").Split(' ');
            if (autorizacao.Length != 2 || !Tokens.TryGetValue(autorizacao[1], out DateTime validade) || validade <= DateTime.Now)
            {
                resposta = "Authorization has been denied for this request.";
                return 401;
            }

            switch (rota)
            {
                case "GET Geral/InfoAplicacao/Obter":
                    resposta = new InfoAplicacaoModel
                    {
                        versaoBuildAplicacao = GetType().Assembly.GetName().Version.ToString(),
                        diretorioAplicacao = Path.GetDirectoryName(GetType().Assembly.Location),
                        bancoDados = new InfoBancoDadosModel { endereco = ArquivoSemente }
                    };
                    return 200;

                case "POST Geral/Cadastros/Usuarios/EfetuarLogin":
                    var dadosLogin = Le<LoginModel>(corpo);
                    var usuario = ObtemUsuario(dadosLogin.login, dadosLogin.senha);
                    if (usuario == null)
                        return 401;
                    resposta = new ResultadoLoginModel { Usuario = new UserInfoModel { CodigoUsuario = usuario.CodigoUsuario, NomeUsuario = usuario.NomeUsuario, Status = usuario.Status } };
                    return 200;

                case "GET ImpressaoRomaneio/ObterImpressoras":
                    string ipOrigem = requisicao.QueryString["ipOrigem"];
                    resposta = Dados.Impressoras.Where(i => string.IsNullOrEmpty(ipOrigem) || i.IpAplicativo == ipOrigem).Select(i => new GerImpressoraConfigAppRomaneioModel
                    {
                        Empresa = i.Empresa,
                        Revenda = i.Revenda,
                        Impressora = i.Impressora,
                        UltimoAcesso = i.UltimoAcesso,
                        Cadastrada = !string.IsNullOrEmpty(i.IpAplicativo),
                        TipoImpressora = i.ImpressoraEtiqueta,
                        DesImpressora = i.DesImpressora,
                        IpAplicativo = i.IpAplicativo,
                        TimerRomaneio = i.TimerRomaneio
                    }).ToList();
                    return 200;

                case "PUT ImpressaoRomaneio/AtualizaIpAplicativo":
                    var configuracaoApp = Le<GerImpressoraConfigAppRomaneioModel>(corpo);
                    var impressoraApp = ObtemImpressora(configuracaoApp.Empresa, configuracaoApp.Revenda, configuracaoApp.Impressora);
                    if (impressoraApp == null)
                        return 404;
                    impressoraApp.IpAplicativo = configuracaoApp.IpAplicativo;
                    impressoraApp.UltimoAcesso = configuracaoApp.UltimoAcesso;
                    resposta = $"Impressora {impressoraApp.Impressora} atualizada";
                    return 200;

                case "PUT ImpressaoRomaneio/AtualizaTimerRomaneio":
                    var timer = Le<GerImpressoraTimerRomaneioModel>(corpo);
                    var impressorasDoIp = Dados.Impressoras.Where(i => i.IpAplicativo == timer.IpAplicativo).ToList();
                    impressorasDoIp.ForEach(i => i.TimerRomaneio = timer.TimerRomaneio);
                    resposta = $"Tempo de atualização gravado em {impressorasDoIp.Count} impressora(s)";
                    return 200;

                case "PUT ImpressaoRomaneio/AtualizaDataKeepAlive":
                    var acesso = Le<GerImpressoraConfiggAppBaseModel>(corpo);
                    var impressoraAcesso = ObtemImpressora(acesso.Empresa, acesso.Revenda, acesso.Impressora);
                    if (impressoraAcesso == null)
                        return 404;
                    impressoraAcesso.UltimoAcesso = acesso.UltimoAcesso;
                    resposta = $"Último acesso da impressora {impressoraAcesso.Impressora} gravado";
                    return 200;

                case "POST GerImpressaoRomaneio/ListaPorImpressoras":
                    var filtro = Le<GerImpressaoRomaneioRequest>(corpo);
                    var impressoras = filtro.Impressoras.Split(',').Select(i => Convert.ToInt32(i)).ToList();
                    resposta = Dados.Solicitacoes.Where(s => impressoras.Contains(s.Impressora)
                        && (s.DataImpressao == null || (s.DataImpressao >= filtro.DataInicio && (filtro.DataFim == null || s.DataImpressao <= filtro.DataFim)))).ToList();
                    return 200;

                case "PUT GerImpressaoRomaneio/AlteraRegistro":
                    var registro = Le<GerImpressaoRomaneioModel>(corpo);
                    int posicao = Dados.Solicitacoes.FindIndex(s => s.Id == registro.Id);
                    if (posicao < 0)
                        return 404;
                    Dados.Solicitacoes[posicao] = registro;
                    resposta = $"Registro {registro.Id} alterado";
                    return 200;

                case "POST Pecas/ManutencaoRomaneio/PecRomaneio/ObtemRegistrosParaImpressao":
                    var baseRomaneio = Le<PecRomaneioBaseModel>(corpo);
                    resposta = Dados.Romaneios.Where(r => r.Empresa == baseRomaneio.Empresa && r.Revenda == baseRomaneio.Revenda && r.Contato == baseRomaneio.Contato)
                        .Select(r => new PecIdentificadorRomaneioModel { Empresa = r.Empresa, Revenda = r.Revenda, Romaneio = r.Romaneio, TipoOrigem = r.TipoRomaneio, Usuario = baseRomaneio.Usuario }).ToList();
                    return 200;

                case "POST Pecas/ManutencaoRomaneio/PecRomaneio/ConfiguracaoDriverImpressora":
                    var baseImpressora = Le<PecRomaneioBaseModel>(corpo);
                    var configuracaoDriver = ObtemImpressora(baseImpressora.Empresa, baseImpressora.Revenda, baseImpressora.Impressora ?? 0);
                    if (configuracaoDriver == null)
                        return 404;
                    resposta = configuracaoDriver;
                    return 200;
            }

            string[] partes = rota.Split('/');
            string parametro = partes.Last();
            rota = string.Join("/", partes.Take(partes.Length - 1));

            if (rota == "DELETE GerImpressaoRomaneio/ExcluiRegistroGerImpressaoRomaneio")
            {
                if (Dados.Solicitacoes.RemoveAll(s => s.Id.ToString() == parametro) == 0)
                    return 404;
                resposta = $"Registro {parametro} excluído";
                return 200;
            }

            if (rota == "POST Pecas/ManutencaoRomaneio/PecRomaneio/GeraArquivoEtiqueta")
            {
                var identificador = Le<PecIdentificadorRomaneioModel>(corpo);
                var romaneio = Dados.Romaneios.FirstOrDefault(r => r.Empresa == identificador.Empresa && r.Revenda == identificador.Revenda && r.Romaneio == identificador.Romaneio);
                if (romaneio == null)
                    return 404;
                var impressora = ObtemImpressora(romaneio.Empresa, romaneio.Revenda, romaneio.Impressora);
                resposta = GeraArquivoEtiqueta(romaneio, impressora, bool.Parse(parametro));
                return 200;
            }

            resposta = "Rota não encontrada: " + rota;
            return 404;
        }

        private PecRomaneioArquivoModel GeraArquivoEtiqueta(RomaneioSemente romaneio, ImpressoraSemente impressora, bool reimpressao)
        {
            var texto = new StringBuilder();
            int vias = impressora.NroViasRomaneio ?? 1;
            for (int via = 1; via <= vias; via++)
            {
                texto.Append($"ROMANEIO {romaneio.Romaneio} - {(romaneio.TipoRomaneio == "D" ? "DEVOLUÇÃO" : "VENDA")}\r\n");
                if (reimpressao)
                    texto.Append("REIMPRESSÃO\r\n");
                texto.Append($"Contato: {romaneio.Contato} - {romaneio.NomeContato}\r\n");
                foreach (var item in romaneio.Itens)
                    texto.Append($"{item.Quantidade,3} x {item.Descricao}\r\n");
                texto.Append($"***{romaneio.Romaneio}{via:00}\r\n");
            }

            var arquivo = new PecRomaneioArquivoModel
            {
                ConteudoArquivoBase64 = new List<string> { Convert.ToBase64String(Encoding.UTF8.GetBytes(texto.ToString())) },
                NomeArquivo = $"romaneio-{romaneio.Romaneio}.txt",
                IntervaloImpressao = Dados.IntervaloImpressao
            };
            if (impressora.ImpressoraEtiqueta == "B")
                arquivo.CodigoImpressoraDriverProprietario = impressora.Impressora;
            else
                arquivo.ComandoDeImpressao = impressora.Comando + " " + arquivo.NomeArquivo;
            return arquivo;
        }

        private UsuarioSemente ObtemUsuario(string login, string senha)
        {
            return Dados.Usuarios.FirstOrDefault(u => u.Login == login && u.Senha == senha);
        }

        private ImpressoraSemente ObtemImpressora(int empresa, int revenda, int impressora)
        {
            return Dados.Impressoras.FirstOrDefault(i => i.Empresa == empresa && i.Revenda == revenda && i.Impressora == impressora);
        }
    }
}

/*
 * Wraps the REST API calls behind a bearer token obtained with the stored login and decrypted
 * password. The constructor requests a token right away. Post, Put and Delete reuse that token
 * until ValidadeToken passes, while Get and TestaConexao always request a new one. Every call
 * reports failures in a MessageBox and returns null or default(T) instead of throwing, so callers
 * must check the result. Token is public state that the other modules read to decide whether to
 * call at all.
 */
using ImprimeRomaneio.Model;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net;
using System.Windows.Forms;

namespace ImprimeRomaneio.Modulo
{
    public class AcessaApiModulo
    {
        /// <summary>
        /// Holds ApiUrl, Login and the encrypted Senha; GetToken dereferences it, so every method
        /// except the constructor needs it non-null.
        /// </summary>
        public ConfiguraAcessoModel DadosConexao;

        /// <summary>
        /// Null when the last token request failed; callers test it before calling, and the request
        /// methods replace it.
        /// </summary>
        public TTokenModel Token;

        // Instante em que o Token deixa de valer (ExpiraEm segundos depois de emitido).
        private DateTime ValidadeToken;


        public AcessaApiModulo(ConfiguraAcessoModel dadosConexao)
        {
            DadosConexao = dadosConexao;
            // Sem configuração de acesso (primeiro início fechado sem gravar) nenhum servidor é chamado.
            Token = dadosConexao != null ? GetToken() : null;
        }

        /// <summary>
        /// Posts a client_credentials form to ApiUrl + "Token", decrypting Senha with
        /// CriptografaModulo.Decriptografa first. On a non-200 reply it shows an error and returns
        /// null without touching ValidadeToken.
        /// </summary>
        internal TTokenModel GetToken()
        {
            var client = new RestClient(DadosConexao.ApiUrl + "Token");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("cache-control", "no-cache");
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("grant_type", "client_credentials");
            request.AddParameter("username", DadosConexao.Login);
            request.AddParameter("password", CriptografaModulo.Decriptografa(DadosConexao.Senha));
            var query = client.Execute(request);

            if (query.StatusCode != HttpStatusCode.OK)
            {
                MessageBox.Show("Falha ao obter a autenticação solicitada", "Configuração inválida", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            var _return = JsonConvert.DeserializeObject<TTokenModel>(query.Content);
            if (_return == null)
            {
                MessageBox.Show("Falha ao gerar token de autorização", "Configuração inválida", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // ExpiraEm = 3600 sets the expiry one hour from now; a null result falls back to 0,
            // which marks it as already expired.
            ValidadeToken = DateTime.Now.AddSeconds(_return?.ExpiraEm ?? 0);
            return _return;

        }

        /// <summary>
        /// Serializes dados as JSON in a POST to the full urlBase and deserializes a 200 reply into
        /// T; any other status shows the response body and returns default(T).
        /// </summary>
        internal T Post<T, T2>(string urlBase, T2 dados)
        {
            // Requests a new token only when none is held or the current one has reached
            // ValidadeToken; a failed refresh leaves Token null and skips the call.
            Token = Token == null || DateTime.Now >= ValidadeToken ? GetToken() : Token;
            if (Token == null)
            {
                return default(T);
            }
            var client = new RestClient(urlBase);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("cache-control", "no-cache");
            // The header value is the token type and the access token joined by a space.
            request.AddHeader("Authorization", Token.TipoDeToken + " " + Token.TokenAcesso);
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(dados);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                MessageBox.Show("Falha ao consultar serviço: " + response.Content, "Falha no serviço: " + urlBase, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(response.Content);
        }

        /// <summary>
        /// Same token handling and error flow as Post, with the PUT verb.
        /// </summary>
        internal T Put<T, T2>(string urlBase, T2 dados)
        {
            Token = Token == null || DateTime.Now >= ValidadeToken ? GetToken() : Token;
            if (Token == null)
            {
                return default(T);
            }
            var client = new RestClient(urlBase);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            request.AddHeader("cache-control", "no-cache");
            request.AddHeader("Authorization", Token.TipoDeToken + " " + Token.TokenAcesso);
            request.AddHeader("Content-Type", "application/json");
            request.AddJsonBody(dados);
            var response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                MessageBox.Show("Falha ao consultar serviço: " + response.Content, "Falha no serviço: " + urlBase, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(response.Content);
        }

        /// <summary>
        /// Unlike Post, Put and Delete, this fetches a fresh token on every call regardless of
        /// ValidadeToken.
        /// </summary>
        internal T Get<T>(string urlBase)
        {
            Token = GetToken();
            if (Token == null)
            {
                return default(T);
            }
            var client = new RestClient(urlBase);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("cache-control", "no-cache");
            request.AddHeader("Authorization", Token.TipoDeToken + " " + Token.TokenAcesso);
            request.AddHeader("Content-Type", "application/json");
            IRestResponse response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                MessageBox.Show("Falha ao consultar serviço: " + response.Content, "Falha no serviço: " + urlBase, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(response.Content);
        }

        /// <summary>
        /// Same token reuse as Post, but sends no body.
        /// </summary>
        internal T Delete<T>(string urlBase)
        {
            Token = Token == null || DateTime.Now >= ValidadeToken ? GetToken() : Token;
            if (Token == null)
            {
                return default(T);
            }
            var client = new RestClient(urlBase);
            client.Timeout = -1;
            var request = new RestRequest(Method.DELETE);
            request.AddHeader("cache-control", "no-cache");
            request.AddHeader("Authorization", Token.TipoDeToken + " " + Token.TokenAcesso);
            request.AddHeader("Content-Type", "application/json");
            IRestResponse response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                MessageBox.Show("Falha ao consultar serviço: " + response.Content, "Falha no serviço: " + urlBase, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(response.Content);
        }

        /// <summary>
        /// Fetches a fresh token but calls Geral/InfoAplicacao/Obter even when that token is null,
        /// in which case the Authorization header is just a space.
        /// </summary>
        internal InfoAplicacaoModel TestaConexao(string urlBase)
        {
            Token = GetToken();

            var client = new RestClient(urlBase + "Geral/InfoAplicacao/Obter");
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("cache-control", "no-cache");
            request.AddHeader("Authorization", Token?.TipoDeToken + " " + Token?.TokenAcesso);
            request.AddHeader("Content-Type", "application/json");
            IRestResponse response = client.Execute(request);

            // A 404 counts as reachable, so its body is passed to the deserializer the same way as
            // a 200 reply.
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NotFound)
            {
                MessageBox.Show("Falha ao validar os dados de configuração da conexão", "Configuração inválida", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return JsonConvert.DeserializeObject<InfoAplicacaoModel>(response.Content);
        }
    }
}

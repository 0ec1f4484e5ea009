/*
 * Logs a user in by creating a fresh AcessaApiModulo, which requests a token immediately, then
 * posting the login and plain password to the EfetuarLogin endpoint. It returns the Usuario of the
 * result, or null.
 */
using ImprimeRomaneio.Model;
using System.Windows.Forms;

namespace ImprimeRomaneio.Modulo
{
    public class LoginModulo
    {
        public static UserInfoModel EfetuarLogin(ConfiguraAcessoModel dadosConexao, string _login, string _senha)
        {
            var dadosLogin = new LoginModel();
            dadosLogin.login = _login;
            dadosLogin.senha = _senha;

            var Api = new AcessaApiModulo(dadosConexao);

            if (Api.Token != null)
            {
                var userInfo = Api.Post<ResultadoLoginModel, LoginModel>(dadosConexao.ApiUrl + "Geral/Cadastros/Usuarios/EfetuarLogin", dadosLogin);
                if (userInfo == null)
                {
                    return null;
                }

                return userInfo.Usuario;
            }
            else
            {
                // Shown after GetToken's own error message when the token request failed, and on
                // its own when dadosConexao is null.
                MessageBox.Show("Falha ao buscar token de autenticação: verifique suas configurações de acesso", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

        }
    }
}

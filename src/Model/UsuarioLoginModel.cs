/*
 * Credential pair for logging in, and the login result that wraps the user's code, name and
 * status, all kept as strings.
 */
using System.ComponentModel.DataAnnotations;

namespace ImprimeRomaneio.Model
{
    public class LoginModel
    {
        public string login { get; set; }
        public string senha { get; set; }
    }

    public class UserInfoModel
    {
        public string CodigoUsuario { get; set; }
        public string NomeUsuario { get; set; }
        public string Status { get; set; }
    }

    public class ResultadoLoginModel
    {        
        public UserInfoModel Usuario { get; set; }
    }
}

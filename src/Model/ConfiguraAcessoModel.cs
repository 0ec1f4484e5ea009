/*
 * Connection settings for the print flow: ApiUrl prefixes every endpoint path, and Empresa,
 * Revenda and Impressora seed the request bodies.
 */
namespace ImprimeRomaneio.Model
{
    public class ConfiguraAcessoModel
    {
        public int Empresa { get; set; }
        public int Revenda { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string ApiUrl { get; set; }
        public int Impressora { get; set; }
    }
}

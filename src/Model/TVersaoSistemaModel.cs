/*
 * Application build version and directory plus a nested database address; the lowercase property
 * names serialize exactly as written.
 */
namespace ImprimeRomaneio.Model
{
    public class InfoAplicacaoModel
    {
        public string versaoBuildAplicacao { get; set; }
        public string diretorioAplicacao { get; set; }

        public InfoBancoDadosModel bancoDados { get; set; }

    }

    public class InfoBancoDadosModel
    {
        public string endereco { get; set; }
    }
}

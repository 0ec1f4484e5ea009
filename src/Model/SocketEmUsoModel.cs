/*
 * Records a socket port and whether its configuration was saved.
 */
namespace ImprimeRomaneio.Model
{
    public class SocketEmUsoModel
    {
        public int Porta { get; set; }
        public bool ConfiguracaoSalva { get; set; }
    }
}

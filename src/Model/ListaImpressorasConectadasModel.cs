/*
 * Describes a connected printer by Empresa, Revenda, numeric id, display name and HostEndPoint
 * string.
 */
namespace ImprimeRomaneio.Model
{
    public class ListaImpressorasConectadasModel
    {
        public int Empresa { get; set; }
        public int Revenda { get; set; }
        public int IdImpressora { get; set; }
        public string NomeImpressora { get; set; }
        public string HostEndPoint { get; set; }
    }
}

/*
 * Request and response shapes for the romaneio print endpoints: PecRomaneioBaseModel is posted to
 * list pending records and to fetch printer configuration, and each PecIdentificadorRomaneioModel
 * returned is posted back to obtain a PecRomaneioArquivoModel with the files to print.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ImprimeRomaneio.Model
{
    public class PecRomaneioModel
    {
        public long Contato { get; set; }
        public long Romaneio { get; set; }
        public int Usuario { get; set; }
        public bool Reimpressao { get; set; }
    }

    public class PecRomaneioBaseModel
    {
        [Required]
        public int Empresa { get; set; }
        [Required]
        public int Revenda { get; set; }
        [Required]
        public long Contato { get; set; }
        /// <summary>
        /// Nullable in the type, but the print flow sets it from the settings and later replaces it
        /// with a driver code.
        /// </summary>
        public int? Impressora { get; set; }
        [Required]
        public int Usuario { get; set; }
    }

    public class PecIdentificadorRomaneioModel
    {
        [Required]
        public int Empresa { get; set; }
        [Required]
        public int Revenda { get; set; }
        [Required]
        public long Romaneio { get; set; }
        public string Origem { get; set; }
        public string TipoOrigem { get; set; }
        [Required]
        public int Usuario { get; set; }
    }

    public class PecRomaneioArquivoModel
    {
        /// <summary>
        /// One Base64 string per output file; the print flow numbers them -00, -01 and so on inside
        /// NomeArquivo.
        /// </summary>
        public List<string> ConteudoArquivoBase64 { get; set; }
        public string NomeArquivo { get; set; }
        public string ComandoDeImpressao { get; set; }
        public int? CodigoImpressoraDriverProprietario { get; set; }
        /// <summary>
        /// Seconds to pause after each command-based print; zero or less means no pause.
        /// </summary>
        public int IntervaloImpressao { get; set; }
    }
}

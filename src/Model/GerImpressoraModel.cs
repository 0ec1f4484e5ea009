/*
 * Printer configuration returned by the ConfiguracaoDriverImpressora endpoint, with data
 * annotations bounding each field: Empresa up to six digits, Revenda two, Impressora three, and
 * DesImpressora required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ImprimeRomaneio.Model
{
    public class GerImpressoraModel
    {
        [Required]
        [Range(0, 999999, ErrorMessage = "Identificador de empresa pode ter um máximo de 6 digitos")]
        public int Empresa { get; set; }

        [Required]
        [Range(0, 99, ErrorMessage = "Identificador de revenda pode ter um máximo de 2 digitos")]
        public int Revenda { get; set; }

        [Required]
        [Range(0, 999, ErrorMessage = "Identificador de impressora pode ter um máximo de 3 digitos")]
        public int Impressora { get; set; }

        [Required]
        [MaxLength(30)]
        public string DesImpressora { get; set; }
        [MaxLength(50)]
        public string Comando { get; set; }
        /// <summary>
        /// The print flow sends output to BematechMp2032Modulo only when this is "B"; any other
        /// value gets a not-available message.
        /// </summary>
        public string ImpressoraEtiqueta { get; set; }
        [MaxLength(1)]
        public string ComandoCorte { get; set; }
        /// <summary>
        /// Nullable, and a null passes the Range check, so the 1–9 limit applies only when a value
        /// is present; the same holds for QualidadeImpressao.
        /// </summary>
        [Range(1, 9, ErrorMessage = "Máximo de 9 vias para impressão")]
        public int? NroViasRomaneio { get; set; }
        [MaxLength(50)]
        public string PortaComunicacao { get; set; }
        [Range(0, 5, ErrorMessage = "Qualidade de impressão em valores de 0 até 5")]
        public int? QualidadeImpressao { get; set; }
    }
}

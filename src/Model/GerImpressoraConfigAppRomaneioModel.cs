/*
 * Extends the base printer-app record with registration state, TestarImpressao, type, description,
 * app IP and timer fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ImprimeRomaneio.Model
{
    public class GerImpressoraConfigAppRomaneioModel : GerImpressoraConfiggAppBaseModel
    {
        public bool Cadastrada { get; set; }
        public string TestarImpressao { get; set; }

        public string TipoImpressora { get; set; }

        [Required]
        [MaxLength(30)]
        public string DesImpressora { get; set; }

        public string IpAplicativo { get; set; }

        /// <summary>
        /// Nullable, so an unset timer stays distinct from zero; DesImpressora is the only
        /// validated field here, required and at most 30 characters.
        /// </summary>
        public int? TimerRomaneio { get; set; }
    }
}

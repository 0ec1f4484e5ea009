/*
 * Identifies a printer by Empresa, Revenda and Impressora and carries a last access time; the
 * print flow fills one with DateTime.Now and hands it to
 * GerImpressoraModulo.GravaUltimoAcessoImpressora after printing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ImprimeRomaneio.Model
{
    public class GerImpressoraConfiggAppBaseModel
    {
        public int Empresa { get; set; }
        public int Revenda { get; set; }

        [Required]
        [Range(0, 999, ErrorMessage = "Identificador de impressora pode ter um máximo de 3 digitos")]
        public int Impressora { get; set; }
        public DateTime? UltimoAcesso { get; set; }
    }
}
